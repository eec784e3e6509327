/*
 * Drives the check-out and check-in rules and forms against a newly created device database, then
 * checks the rows they leave in trans, assets and asset_availability. Each test gets a new
 * instance, so the constructor rebuilds the database, resets the static WtPpcUtility settings the
 * forms read, and seeds the rows before any test body runs. The form tests reach private handlers
 * and fields by name through JobForms. They answer the message boxes the code raises with a preset
 * DialogResult, and use WhenShown to react to dialogs that open modally in the middle of a call.
 * Sign plays the user's part in the signature box, and Printer sends receipt output to a file that
 * the print test reads back.
 */
using System;
using System.Collections;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Check-out (WtCheckOutRules, CheckOutSummary) and check-in (WtCheckInRules, CheckIn) on a fresh
    /// database: site North with STORE and LAB; the drills A1 and A2 at STORE; customer C-1.
    /// </summary>
    public class CheckOutInTests
    {
        /// <summary>
        /// Fixed due moment for the rule-level check-outs. Its date and its short time string are
        /// passed separately, and the asserts expect the stored due_date to equal the whole value.
        /// </summary>
        private static readonly DateTime Due = new DateTime(2031, 3, 4, 14, 30, 0);

        public CheckOutInTests()
        {
            // Each test instance starts from a new database file, whose path is stored in the
            // static field the program reads, before any seed row is written.
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 5, CanAccessAllSite = true };
            WtPpcUtility.ReservationOn = true;
            WtPpcUtility.RequireSignature = "yes";
            // Statics outlive a single test, so they are reset here. With NextSignatureID back at
            // 0, the first signature a test stores gets id -1, the id the signature asserts
            // expect.
            WtPpcUtility.NextSignatureID = 0;
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (2, 'LAB', 1)",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, asset_description, location_id, customer_id, transact_as_whole, guid) VALUES (1, 'A1', 'S1', 'Drill', 1, 0, 'F', 'g1')",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, asset_description, location_id, customer_id, transact_as_whole, guid) VALUES (2, 'A2', 'S2', 'Drill', 1, 0, 'F', 'g2')",
                "INSERT INTO customers (customer_id, customer_number, customer_name) VALUES (1, 'C-1', 'Library')",
                "INSERT INTO parms (print_text, reservation_on, require_signature) VALUES ('T', 'T', 'yes')");
        }

        [Fact]
        public void QuickCheckOutMovesFirstAndCheckInClearsTheCustomer()
        {
            // The test opens the transaction, passes it in, and commits it only after
            // CommitCheckOut returns true. The rows are read after that commit.
            SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
            Assert.True(new WtCheckOutRules(WtAssetRules.GetAsset("A1"), Due.Date, Due.ToShortTimeString(), 1, true, 2, true, 0).CommitCheckOut(trans));
            trans.Commit();

            // Ordered by trans_date, the check-out writes a 250 row from location 1 to 2 whose
            // customer column is empty (the trailing space). That row comes before the 350 row,
            // which carries customer 1.
            Assert.Equal(new[] { "250 2 1 ", "350 2 2 1" }, JobForms.Rows("SELECT trans_type, location_id, other_location_id, customer_id FROM trans ORDER BY trans_date"));
            Assert.Equal(new[] { Due.ToString() }, JobForms.Rows("SELECT due_date FROM trans WHERE trans_type = 350"));
            // The asset row keeps the location the move gave it.
            Assert.Equal(new[] { "1 2" }, JobForms.Rows("SELECT customer_id, location_id FROM assets WHERE asset_id = 1"));

            trans = WtPpcUtility.cn.BeginTransaction();
            Assert.True(new WtCheckInRules(WtAssetRules.GetAsset("A1"), 1).CommitCheckIn(trans));
            trans.Commit();

            // Check-in appends a 300 row and a 250 row, both pointing from location 2 back to 1.
            // The asset returns to location 1 with customer 0.
            Assert.Equal(new[] { "250 2 1", "350 2 2", "300 1 2", "250 1 2" }, JobForms.Rows("SELECT trans_type, location_id, other_location_id FROM trans ORDER BY trans_date"));
            Assert.Equal(new[] { "0 1" }, JobForms.Rows("SELECT customer_id, location_id FROM assets WHERE asset_id = 1"));
        }

        [Fact]
        public void CheckOutOverAnOverlappingLoanAsksAndNoStopsIt()
        {
            // Asset 1's blocked window contains Due. Asset 2's window only starts after Due.
            JobForms.Sql("INSERT INTO asset_availability (rec_id, asset_id, start_date, end_date, customer_id, employee_id, na_reason_id) VALUES (4, 1, '2024-02-01 09:00:00', '2099-12-31 00:00:00', 1, 0, 1)",
                "INSERT INTO asset_availability (rec_id, asset_id, start_date, end_date, customer_id, employee_id, na_reason_id) VALUES (5, 2, '2032-01-10 08:00:00', '2032-01-12 17:00:00', 1, 0, 2)");
            CheckOut form = new CheckOut();
            // Each flag starts at the opposite of its expected value, so the asserts also show
            // that both calls ran and assigned it.
            bool bOverlapGoesAhead = true, bLaterReservationGoesAhead = false;
            // Every question the form asks is answered No. For asset 1 that declines going ahead
            // over the overlap, so CheckConflict returns false. Asset 2 gets true because its
            // window lies after Due.
            JobForms.Answer(DialogResult.No, () =>
            {
                bOverlapGoesAhead = (bool)JobForms.Call(form, "CheckConflict", 1, 2, Due);
                bLaterReservationGoesAhead = (bool)JobForms.Call(form, "CheckConflict", 2, 2, Due);
            });

            Assert.False(bOverlapGoesAhead);
            Assert.True(bLaterReservationGoesAhead);
        }

        [Fact]
        public void SummaryCommitsTheTickedItemsThenStoresTheSignatureAndPrintsTheReceipt()
        {
            // Ties asset 1 to reservation 7 for customer 1 with na_reason_id 2. The template's
            // marker comments delimit the header, the per-asset block and the customer and
            // employee blocks, and {y} marks where a line position is filled in.
            JobForms.Sql("INSERT INTO asset_availability (rec_id, asset_id, customer_id, na_reason_id, reservation_id, reservation_number) VALUES (4, 1, 1, 2, 7, 'R-7')",
                "INSERT INTO print_template (print_template_id, print_template) VALUES (501, '^XA^FDOut^FS^FX *** END HEADER *** ^FS"
                + "^FX *** START EACH ASSET *** ^FS^FO0,{y}^FD#ASSETTAG# #SERIALNUMBER# #DATEDUE#^FS"
                + "^FX *** IF CUSTOMER *** ^FS^FO0,{y}^FD#CUSTOMERNAME#^FS^FX *** END IF CUSTOMER *** ^FS"
                + "^FX *** IF EMPLOYEE *** ^FS^FO0,{y}^FD#EMPLOYEENAME#^FS^FX *** END IF EMPLOYEE *** ^FS^FX *** END EACH ASSET *** ^FS^XZ')");
            // Printing is redirected before the summary opens, so the receipt written on commit
            // lands in a file this test can read.
            string sPrinted = Printer();
            ArrayList pending = new ArrayList();
            foreach (string sTag in new[] { "A1", "A2" })
                pending.Add(new WtCheckOutRules(WtAssetRules.GetAsset(sTag), Due.Date, Due.ToShortTimeString(), 1, true, 1, false, sTag == "A1" ? 7 : 0));
            CheckOutSummary summary = new CheckOutSummary(DateTime.Now.AddSeconds(-1), true, pending) { PrintValue = true };
            JobForms.WhenShown<SignatureCapture>(Sign);
            // Shown fires once the modal summary is up. The handler unticks the second row (A2)
            // and presses Commit, which stores A1, opens the signature box that Sign completes,
            // and prints. ShowDialog returns after that.
            summary.Shown += (sender, e) =>
            {
                JobForms.Field<ListView>(summary, "AssetListView").Items[1].Checked = false;
                summary.CommitButton_Click(null, EventArgs.Empty);
            };
            summary.ShowDialog();

            Assert.True(summary.NewSession);
            // Only the ticked A1 reached trans, carrying reservation 7 and signature id -1.
            Assert.Equal(new[] { "1 1 7 -1" }, JobForms.Rows("SELECT asset_id, customer_id, reservation_id, signature_id FROM trans"));
            // The honoured reservation gave way to the check-out.
            Assert.Equal(new[] { "1 1 1" }, JobForms.Rows("SELECT asset_id, customer_id, na_reason_id FROM asset_availability"));
            // The stored signature is read back as an image, and pixels with brightness under 0.5
            // count as dark. More than 50 dark pixels prove strokes were drawn. With a height of
            // 200, for example, a column with 101 or more dark pixels would fail the column check
            // below.
            using (Bitmap signature = new Bitmap(new MemoryStream(new WtSignatureRules(1).GetSignature(-1))))
            {
                bool[,] dark = new bool[signature.Width, signature.Height];
                for (int x = 0; x < signature.Width; x++)
                    for (int y = 0; y < signature.Height; y++)
                        dark[x, y] = signature.GetPixel(x, y).GetBrightness() < 0.5;
                Assert.True(dark.Cast<bool>().Count(b => b) > 50);
                // No baseline left: no row or column is mostly dark.
                Assert.DoesNotContain(Enumerable.Range(0, signature.Width), x => Enumerable.Range(0, signature.Height).Count(y => dark[x, y]) > signature.Height / 2);
                Assert.DoesNotContain(Enumerable.Range(0, signature.Height), y => Enumerable.Range(0, signature.Width).Count(x => dark[x, y]) > signature.Width / 2);
            }
            // Expected receipt: the header, then the customer block at y 0, then the single A1
            // line at y 20. The END markers, the employee block and the unticked A2 do not appear,
            // and #DATEDUE# becomes Due's default string.
            Assert.Equal("^XA^FDOut^FS^FX *** IF CUSTOMER *** ^FS^FO0,0^FDLibrary^FS^FX *** START EACH ASSET *** ^FS^FO0,20^FDA1 S1 " + Due + "^FS^XZ",
                File.ReadAllText(sPrinted));
        }

        [Fact]
        public void SessionKeptOnCloseAndCommittedFromItsSummaryValidatesTheNextParty()
        {
            // No signature is asked for in this flow, so committing from the summary needs no Sign
            // handler.
            WtPpcUtility.RequireSignature = "no";
            using (CheckOut form = new CheckOut())
            {
                form.Show();
                TextBox customer = JobForms.Field<TextBox>(form, "CustomerEdit");
                customer.Text = "C-1";
                // The validation handlers are called directly by name: C-1 is accepted, A1 is
                // entered, and the OK answer clears whatever box ClickOKButton shows.
                JobForms.Call(form, "CustomerEdit_Validating", null, new System.ComponentModel.CancelEventArgs());
                JobForms.Field<TextBox>(form, "AssetEdit").Text = "A1";
                JobForms.Call(form, "AssetEdit_Validating", null, EventArgs.Empty);
                JobForms.Answer(DialogResult.OK, () => JobForms.Call(form, "ClickOKButton"));

                // Close, keep the pending check-out, and commit it from the summary: a new session.
                JobForms.WhenShown<CheckOutSummary>(summary => summary.CommitButton_Click(null, EventArgs.Empty));
                JobForms.Answer(DialogResult.No, () => JobForms.Call(form, "CloseButton_Click", null, EventArgs.Empty));
                // One row only: asset 1 with type 350 and customer 1.
                Assert.Equal(new[] { "1 350 1" }, JobForms.Rows("SELECT asset_id, trans_type, customer_id FROM trans"));

                // The next party is looked up again: an unknown customer is refused.
                customer.Text = "C-9";
                // Answer's result counts the boxes it answered, here one refusal for C-9.
                // CustEmpValid is then read by reflection and must be false.
                Assert.Equal(1, JobForms.Answer(DialogResult.OK, () => JobForms.Call(form, "CustomerEdit_Validating", null, new System.ComponentModel.CancelEventArgs())));
                object dataValid = JobForms.Field<object>(form, "m_DataValid");
                Assert.False((bool)dataValid.GetType().GetField("CustEmpValid").GetValue(dataValid));
            }
        }

        [Fact]
        public void AdvancedCheckInCommitsTheListThenStoresTheSignature()
        {
            JobForms.Sql("UPDATE assets SET customer_id = 1",
                "INSERT INTO asset_availability (rec_id, asset_id, customer_id, na_reason_id) VALUES (4, 2, 1, 1)");
            // Every asset starts out with customer 1. Asset 2 also has an availability row, which
            // the check-in must remove.
            CheckIn form = new CheckIn { Quick = false };
            form.Show();
            JobForms.WhenShown<SignatureCapture>(Sign);
            // Each pass enters a tag, validates it, sets the return location and adds it to the
            // list with OK.
            foreach (string sTag in new[] { "A1", "A2" })
            {
                JobForms.Field<TextBox>(form, "AssetEdit").Text = sTag;
                JobForms.Call(form, "AssetEdit_Validating", null, null);
                JobForms.Field<TextBox>(form, "LocationEdit").Text = sTag == "A2" ? "LAB" : "STORE";
                JobForms.Call(form, "ClickOKButton");
            }
            form.CommitButton_Click(null, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            // Both 300 rows share signature -1, so one signature covers the whole list. A2,
            // returned to LAB from STORE, also gets a 250 row without a signature. A1, returned to
            // STORE where it already was, gets no 250 row.
            Assert.Equal(new[] { "1 300 1 1 -1", "2 300 2 1 -1", "2 250 2 1 " }, JobForms.Rows("SELECT asset_id, trans_type, location_id, other_location_id, signature_id FROM trans ORDER BY asset_id, trans_type DESC"));
            Assert.Equal(new[] { "0 1", "0 2" }, JobForms.Rows("SELECT customer_id, location_id FROM assets"));
            Assert.Empty(JobForms.Rows("SELECT rec_id FROM asset_availability"));
        }

        [Fact]
        public void CheckInWarnsOfAnAssetThatIsNotCheckedOut()
        {
            JobForms.Sql("UPDATE assets SET customer_id = 1 WHERE asset_id = 1");
            CheckIn form = new CheckIn { Quick = false };
            form.Show();

            // Answer returns how many boxes it answered. A1, held by customer 1, raises none; A2,
            // with customer 0, raises one warning.
            int[] anWarnings = new[] { "A1", "A2" }.Select(sTag => JobForms.Answer(DialogResult.OK, () =>
            {
                JobForms.Field<TextBox>(form, "AssetEdit").Text = sTag;
                JobForms.Call(form, "AssetEdit_Validating", null, null);
            })).ToArray();

            Assert.Equal(new[] { 0, 1 }, anWarnings);
        }

        [Fact]
        public void QuickCheckInByScanAndEnterCommits()
        {
            // A1 is out to customer 1 and sits at LAB (location 2).
            JobForms.Sql("UPDATE assets SET customer_id = 1, location_id = 2 WHERE asset_id = 1");
            CheckIn form = new CheckIn { Quick = true };
            form.Show();
            TextBox assetEdit = JobForms.Field<TextBox>(form, "AssetEdit");
            assetEdit.Focus();
            assetEdit.Text = "A1";
            // Enter in the asset box commits the quick check-in at once. It writes one 300 row at
            // location 2, the asset's current place, and clears the customer.
            form.ProcessKeyPress(assetEdit, new KeyPressEventArgs('\r'));

            Assert.Equal(new[] { "300 2" }, JobForms.Rows("SELECT trans_type, location_id FROM trans"));
            Assert.Equal(new[] { "0" }, JobForms.Rows("SELECT customer_id FROM assets WHERE asset_id = 1"));
        }

        [Fact]
        public void CheckInSiteWithoutAccessIsNotValid()
        {
            // Without all-site access, user 5 may use site 1 only, so South (site 2) must be
            // refused.
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 5, CanAccessAllSite = false };
            JobForms.Sql("INSERT INTO user_site (user_id, site_id) VALUES (5, 1)", "INSERT INTO sites (site_id, site_name) VALUES (2, 'South')");
            CheckIn form = new CheckIn { Quick = false };
            form.Show();
            TextBox siteEdit = JobForms.Field<TextBox>(form, "SiteEdit");
            siteEdit.Focus();
            siteEdit.Text = "South";
            // The other fields' events that run while the error shows must not find the site valid.
            bool bValidWhileTheErrorShows = true;
            // The handler runs while the error box is up, reads SiteValid there and then closes
            // the box. The flag starts true, so only that read can make the assert pass.
            JobForms.WhenShown<Form>(box =>
            {
                object dataValid = JobForms.Field<object>(form, "m_DataValid");
                bValidWhileTheErrorShows = (bool)dataValid.GetType().GetField("SiteValid").GetValue(dataValid);
                box.DialogResult = DialogResult.OK;
            });
            JobForms.Call(form, "ValidateSite");

            Assert.False(bValidWhileTheErrorShows);
        }

        /// <summary>
        /// Makes WtPrinterCommand print into a new file (the printer stand-in's file) and returns
        /// its path.
        /// </summary>
        private static string Printer()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets its own file
            // name in the temp folder.
            string sFile = Path.Combine(Path.GetTempPath(), "receipt_" + Guid.NewGuid().ToString("N") + ".txt");
            // The variable is set before InitPrinting, so the printing setup picks up this file.
            Environment.SetEnvironmentVariable("PELMEVIA_PRINTER_FILE", sFile);
            WtPrinterCommand.InitPrinting();
            return sFile;
        }

        /// <summary>
        /// Draws two strokes with the pointer on the signature box and presses its OK button.
        /// </summary>
        private static void Sign(SignatureCapture capture)
        {
            // Let the box paint itself and its baseline first.
            for (int i = 0; i < 10; i++)
            {
                // About 200 ms (10 × 20) of pumped messages pass before any stroke is drawn.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            PictureBox box = JobForms.Field<PictureBox>(capture, "pictureBoxSignature");
            // The first stroke is a V through (40,40), (90,120) and (140,40); the second is a line
            // from (60,150) to (180,170). Both are slanted, so no single row or column collects
            // many of their pixels.
            foreach (Point[] stroke in new[] { new[] { new Point(40, 40), new Point(90, 120), new Point(140, 40) }, new[] { new Point(60, 150), new Point(180, 170) } })
            {
                // Each point is a left-button move, and MouseUp ends the stroke before the next
                // one begins.
                foreach (Point point in stroke)
                    JobForms.Call(capture, "pictureBox_MouseMove", box, new MouseEventArgs(MouseButtons.Left, 0, point.X, point.Y, 0));
                JobForms.Call(capture, "pictureBoxSignature_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            JobForms.Call(capture, "btnOk_Click", null, EventArgs.Empty);
        }
    }
}
