/*
 * Drives the audit screens through their own private handlers on a fresh database and checks the
 * rows they write. OpenAudit and Scan stand in for the user: they set a box's text and then call
 * its lost-focus handler, in the order site, location, tag. Message boxes and modal dialogs are
 * answered from JobForms timers that tick while the code under test waits on them. Each answer or
 * dialog action has to be set up before the handler call that shows it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;
using static MobileAsset.Tests.JobForms;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Auditing a location (Audit) and the funding audit (GrantAudit opening Audit in grant mode),
    /// driven through the forms' own handlers on a fresh database. At the North site's STORE: the
    /// kit T1 (transacted as a whole) with its child T2, and T4, the only asset on grant 1; T3 sits
    /// at LAB. Every asset was last audited in 2020.
    /// </summary>
    public class AuditTests : IDisposable
    {
        /// <summary>
        /// Every form opened through Open, kept so that Dispose can release it after the test.
        /// </summary>
        private readonly List<Form> m_forms = new List<Form>();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database and
        /// resets the shared static user and linking settings before seeding rows.
        /// </summary>
        public AuditTests()
        {
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 5, CanAudit = true, CanAccessAllSite = true };
            WtPpcUtility.LinkingOn = true;
            Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (2, 'LAB', 1)",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, audit_ind, last_audit_date, guid) VALUES (1, 'T1', 1, NULL, 'T', '0', '2020-01-01', 'g1')",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, audit_ind, last_audit_date, guid) VALUES (2, 'T2', 1, 1, 'F', '0', '2020-01-01', 'g2')",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, audit_ind, last_audit_date, guid) VALUES (3, 'T3', 2, NULL, 'F', '0', '2020-01-01', 'g3')",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, audit_ind, last_audit_date, guid) VALUES (4, 'T4', 1, NULL, 'F', '0', '2020-01-01', 'g4')",
                "INSERT INTO grants (grant_id, name) VALUES (1, 'Tech Fund')",
                "INSERT INTO grant_assets (grant_id, asset_id) VALUES (1, 4)");
        }

        public void Dispose()
        {
            foreach (Form form in m_forms)
                form.Dispose();
        }

        [Fact]
        public void AuditScanWritesARowForTheKitAndItsChildAndCountsThemAsAudited()
        {
            // One second back, so a stored audit time kept only to whole seconds still compares
            // later than this.
            DateTime dtBefore = DateTime.Now.AddSeconds(-1);
            Audit audit = OpenAudit("STORE");
            // T3 is not listed because it sits at LAB; only the STORE assets appear.
            Assert.Equal(new[] { "T1", "T2", "T4" }, Listed(audit));

            Scan(audit, "T1");

            // Rows joins values with single spaces and null as empty: "1 550 1 1  1" is asset 1,
            // type 550, location 1, other location 1, no other_id, sync_status 1. The child T2
            // gets other_id 1, its kit.
            Assert.Equal(new[] { "1 550 1 1  1", "2 550 1 1 1 1" }, Rows("SELECT asset_id, trans_type, location_id, other_location_id, other_id, sync_status FROM trans ORDER BY asset_id"));
            Assert.Equal(new[] { "1 1 1", "2 1 1" }, Rows("SELECT asset_id, audit_ind, sync_status FROM assets WHERE asset_id < 3"));
            // Both scanned assets got a new audit time later than dtBefore, replacing the 2020
            // date.
            Assert.All(Rows("SELECT last_audit_date FROM assets WHERE asset_id < 3"), s => Assert.True(DateTime.Parse(s) > dtBefore));
            // The editable location was cleared by the scan; entered again, it lists what is left.
            EnterLocation(audit, "STORE");
            // Only T4 is still listed, and the header counts the two assets of the kit as audited.
            Assert.Equal(new[] { "T4" }, Listed(audit));
            Assert.StartsWith("2 audited", Field<Label>(audit, "ListHeaderLabel").Text);
        }

        [Fact]
        public void FundingAuditAuditsOnlyGrantAssetsAndAddsTheGrantAudit()
        {
            GrantAudit grantAudit = Open(new GrantAudit());
            DateTime dtAudit = DateTime.Today;
            Field<DateTimePicker>(grantAudit, "AuditDateDateTimePicker").Value = dtAudit;
            Field<TextBox>(grantAudit, "GrantNameTextBox").Text = "Tech Fund";
            ListView locations = Field<ListView>(grantAudit, "GrantLocationsListView");
            // Only STORE shows up, the location of T4, the single asset on grant 1.
            Assert.Equal(new[] { "North STORE 1" }, locations.Items.Cast<ListViewItem>().Select(Line));

            // The selected row is the location the audit opens for.
            locations.Items[0].Selected = true;
            List<string> listed = null;
            // Set up before the click because the Audit opens modally; its handlers run on a timer
            // tick inside that modal loop, and Close ends the loop so the click call returns.
            WhenShown<Audit>(audit =>
            {
                listed = Listed(audit);
                Scan(audit, "T1", DialogResult.OK);  // not on the grant: refused
                Scan(audit, "T4");
                audit.Close();
            });
            // Opens Audit in grant mode; it returns only after the audit callback above closes it.
            Call(grantAudit, "StartAuditButton_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "T4" }, listed);
            // A single row, of type 551 and not the plain audit's 550, for T4 only; the refused T1
            // wrote nothing.
            Assert.Equal(new[] { "4 551 1" }, Rows("SELECT asset_id, trans_type, sync_status FROM trans"));
            Assert.Equal(new[] { "1 1" }, Rows("SELECT grant_id, sync_status FROM grant_audit"));
            // The grant audit keeps the date picked on the form.
            Assert.Equal(dtAudit, DateTime.Parse(Rows("SELECT audit_date FROM grant_audit")[0]));
            // The location list is emptied once the audit is done.
            Assert.Empty(locations.Items);
        }

        [Theory]
        [InlineData(DialogResult.Yes, "1", new[] { "3 250 1 2  0", "3 550 1 2 1 1" })]
        [InlineData(DialogResult.No, "2", new[] { "3 550 1 2  1" })]
        public void AssetFoundElsewhereMovesOnlyWhenTheUserAgrees(DialogResult answer, string sLocationAfter, string[] asTrans)
        {
            // Yes writes a move row (250, from LAB to STORE) before the audit row; No writes only
            // the audit row and leaves T3 at LAB.
            Scan(OpenAudit("STORE"), "T3", answer);

            // The move row is local only (sync_status 0); customer_id 1 on the audit row flags the move.
            Assert.Equal(asTrans, Rows("SELECT asset_id, trans_type, location_id, other_location_id, customer_id, sync_status FROM trans ORDER BY trans_type"));
            Assert.Equal(new[] { sLocationAfter + " 1" }, Rows("SELECT location_id, audit_ind FROM assets WHERE asset_id = 3"));
        }

        [Fact]
        public void KitFoundElsewhereMovesWithItsChildWhenTheUserAgrees()
        {
            Scan(OpenAudit("LAB"), "T1", DialogResult.Yes);

            // Both kit rows move from STORE (1) to LAB (2), each naming STORE as the other
            // location.
            Assert.Equal(new[] { "1 250 2 1", "2 250 2 1" }, Rows("SELECT asset_id, trans_type, location_id, other_location_id FROM trans WHERE trans_type = 250 ORDER BY asset_id"));
            Assert.Equal(new[] { "2", "2" }, Rows("SELECT location_id FROM assets WHERE asset_id < 3"));
        }

        [Fact]
        public void LocationOfTheOldSiteIsRefusedAfterAnotherSiteIsPicked()
        {
            Sql("INSERT INTO sites (site_id, site_name) VALUES (2, 'South')");
            Audit audit = OpenAudit("STORE");
            // Set up before the label click, which opens the site search modally and picks South.
            WhenShown<SearchForm>(search => { search.SelectedValue = "South"; search.DialogResult = DialogResult.OK; });
            Call(audit, "SiteInfoLabel_Click", null, EventArgs.Empty);
            // STORE belongs to North, so the scan is refused and the OK answer closes the message.
            Scan(audit, "T4", DialogResult.OK);

            Assert.Empty(Rows("SELECT asset_id FROM trans"));
            // Leaving the refused location box says that this user may not add it there.
            Answer(DialogResult.OK, audit.Dispose);
        }

        [Fact]
        public void ChildOfAKitIsNotAuditedAlone()
        {
            Scan(OpenAudit("STORE"), "T2", DialogResult.OK);

            Assert.Empty(Rows("SELECT asset_id FROM trans"));
            // The child keeps audit_ind 0, so refusing it left the asset untouched.
            Assert.Equal(new[] { "0" }, Rows("SELECT audit_ind FROM assets WHERE asset_id = 2"));
        }

        [Fact]
        public void FutureCutOffIsTakenOnlyWhenConfirmed()
        {
            AuditStartTime form = Open(new AuditStartTime());
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            Field<DateTimePicker>(form, "dtpAuditStartDate").Value = dtTomorrow;
            // Tomorrow at 09:30:15 is a future cut-off.
            Field<DateTimePicker>(form, "dtpAuditStartTime").Value = dtTomorrow.AddHours(9).AddMinutes(30).AddSeconds(15);

            // No leaves the dialog open, shown by DialogResult still being None.
            Answer(DialogResult.No, () => Call(form, "OKButton_Click", null, EventArgs.Empty));
            Assert.Equal(DialogResult.None, form.DialogResult);

            Answer(DialogResult.Yes, () => Call(form, "OKButton_Click", null, EventArgs.Empty));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The seconds are dropped: 09:30:15 is taken as 09:30.
            Assert.Equal(dtTomorrow.AddHours(9).AddMinutes(30), form.AuditStartDate);
        }

        [Fact]
        public void CutOffReopenedAndTakenKeepsItsTimeSoAssetsAuditedSinceStayOff()
        {
            // The audit's cut-off starts at midnight today; T4 was audited then, so it is not listed.
            Sql("UPDATE assets SET last_audit_date = '" + DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE asset_id = 4");
            Audit audit = OpenAudit("STORE");
            // T4's audit time equals the cut-off, so it counts as already audited and is left out.
            Assert.Equal(new[] { "T1", "T2" }, Listed(audit));

            // Presses OK on the reopened dialog without changing anything, so the same cut-off is
            // confirmed.
            WhenShown<AuditStartTime>(dialog => Call(dialog, "OKButton_Click", null, EventArgs.Empty));
            Call(audit, "button1_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "T1", "T2" }, Listed(audit));
        }

        /// <summary>
        /// The site has to be set before the location so that the location is looked up within
        /// North.
        /// </summary>
        private Audit OpenAudit(string sLocation)
        {
            Audit audit = Open(new Audit());
            Field<TextBox>(audit, "SiteEdit").Text = "North";
            Call(audit, "SiteEdit_LostFocus", null, EventArgs.Empty);
            EnterLocation(audit, sLocation);
            return audit;
        }

        private static void EnterLocation(Audit audit, string sLocation)
        {
            // Handlers are called directly because no real focus change takes place in the test.
            Field<TextBox>(audit, "LocationEdit").Text = sLocation;
            Call(audit, "LocationEdit_LostFocus", null, EventArgs.Empty);
        }

        /// <summary>
        /// Enters the tag and presses OK, answering any message box that comes up with the given
        /// result.
        /// </summary>
        private static void Scan(Audit audit, string sTag, DialogResult answer = DialogResult.None)
        {
            Field<TextBox>(audit, "AssetEdit").Text = sTag;
            Call(audit, "AssetEdit_LostFocus", null, EventArgs.Empty);
            // OK is pressed inside Answer, so any question or refusal it raises is closed with the
            // given result.
            Answer(answer, () => Call(audit, "ClickOKButton"));
        }

        private static List<string> Listed(Audit audit)
        {
            // The item texts only, i.e. the first column, which holds the tag.
            return Field<ListView>(audit, "AssetListView").Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
        }

        private static string Line(ListViewItem item)
        {
            // SubItems[0] is the item itself, so the line starts with the first column.
            return String.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text));
        }

        private T Open<T>(T form) where T : Form
        {
            // Show runs the form's Load handler, which fills its lists before the test reads them.
            m_forms.Add(form);
            form.Show();
            return form;
        }
    }
}
