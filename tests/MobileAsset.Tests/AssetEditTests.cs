/*
 * These are xUnit tests that drive the EditAsset and AddSummary screens as a user would, then
 * check what they wrote to the device database. Before each test, the constructor gives it a new
 * database file, resets the WtPpcUtility settings and seeds the shared sites, items and assets.
 * Each test fills the form's text boxes and calls its event handlers through the JobForms helpers.
 * It lets Answer close any message boxes, then compares rows read back as space-joined column
 * values. Forms are opened only through Open, which records them so Dispose can free them after
 * the test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;
using static MobileAsset.Tests.JobForms;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Creating, editing and printing an asset through EditAsset (and AddSummary) as the main
    /// screen and AssetList open them. Sites North (1, STORE) and South (2, DEPOT); the laptop A1 at
    /// STORE holds A2; every laptop has the dynamic field Colour.
    /// </summary>
    public class AssetEditTests : IDisposable
    {
        /// <summary>
        /// Every form shown by Open, kept so that Dispose frees it when the test ends.
        /// </summary>
        private readonly List<Form> m_forms = new List<Form>();

        /// <summary>
        /// xUnit builds a new instance for every test, so the database and the static settings
        /// below start over each time.
        /// </summary>
        public AssetEditTests()
        {
            // The picture test also puts its picture file in this database's folder.
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 1, CanAccessAllSite = true, CanNewAsset = true, CanEditAsset = true, CanMove = true };
            WtPpcUtility.LinkingOn = true;
            WtPpcUtility.EditAssetTypeFields = false;
            WtPpcUtility.AllowDuplicateSerialNumber = false;
            // With the counter at 0, the first asset made on the device is expected as asset_id
            // -1, which is why the tests look for new assets with asset_id < 0.
            WtPpcUtility.NextAssetID = 0;
            // The LAPTOP values (description, model BL-14, 1440, 60) are the ones a new asset is
            // expected to copy. Colour is dynamic field 1, tied to item 1. Print template 1 has
            // the placeholders that the print test expects to be filled from A1.
            Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO sites (site_id, site_name) VALUES (2, 'South')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (2, 'DEPOT', 2)",
                "INSERT INTO items (item_id, item_number, item_description, model_no, check_out_duration, lead_time) VALUES (1, 'LAPTOP', 'Laptop computer', 'BL-14', 1440, 60)",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, asset_description, location_id, parent_id, transact_as_whole, guid) VALUES (1, 'A1', 'SN-1', 1, 'LAPTOP', 'Laptop 14', 1, 0, 'F', 'g1')",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, parent_id, transact_as_whole, guid) VALUES (2, 'A2', 'SN-2', 1, 'LAPTOP', 1, 1, 'F', 'g2')",
                "INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, data_type, DCF_id, user_editable) VALUES ('DCF', 'colour', '1', 'TextBox', 'Colour', 1, 1, 'true')",
                "INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (1, 1, 1)",
                "INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (1, 1, 1)",
                "INSERT INTO parms (print_labels) VALUES ('T')",
                "INSERT INTO print_template (print_template_id, print_template) VALUES (1, '^XA#ASSETTAG#|#DESC#|#ITEMID#|#SITE#|#LOCATION#|#SERIALNO#^XZ')");
        }

        public void Dispose()
        {
            foreach (Form form in m_forms)
                form.Dispose();
        }

        /// <summary>
        /// Checks the expected row in each table: the model, durations and description come from
        /// LAPTOP, the location is STORE (1), and the dynamic text Red is stored against field 1.
        /// </summary>
        [Fact]
        public void NewAssetIsSavedWithHistoryTransAndDynamicFieldThenListedInTheSummary()
        {
            EditAsset form = NewAsset("T1", "SN-9");
            Field<TextBox>(form, "DynamicText").Text = "Red";

            Ok(form);

            Assert.Equal(new[] { "-1 T1 SN-9 1 LAPTOP Laptop computer BL-14 1 1440 60 0 1" },
                Rows("SELECT asset_id, asset_tag, serial_number, item_id, item_number, asset_description, model, location_id, checkout_duration, lead_time, audit_ind, sync_status FROM assets WHERE asset_id < 0"));
            Assert.Equal(new[] { "-1 T1 1" }, Rows("SELECT asset_id, asset_tag, sync_status FROM asset_edit_history"));
            // The asset trans points at the history row it belongs to.
            Assert.Equal(Rows("SELECT '-1 999 1 1 ' || transaction_id FROM asset_edit_history"), Rows("SELECT asset_id, trans_type, user_id, sync_status, other_id FROM trans"));
            Assert.Equal(new[] { "-1 1 Red 1" }, Rows("SELECT asset_id, DCF_id, DCF_text_value, sync_status FROM DCF_value"));
            // After a save, the tag box is empty, so the same form is ready for the next asset.
            Assert.Equal("", Field<TextBox>(form, "AssetEdit").Text);

            // The summary is built from the list of assets this form has saved. Its line is tag,
            // description, item, site, location and serial.
            AddSummary summary = Open(new AddSummary(Field<ArrayList>(form, "m_AssetLists")));
            Assert.Equal(new[] { "T1 Laptop computer LAPTOP North STORE SN-9" }, Lines(Field<ListView>(summary, "AssetListView")));
        }

        /// <summary>
        /// Moving A1 from STORE (1) to DEPOT (2) should give a 250 trans with location 2 and
        /// other_location 1. It should also give a 999 trans for each edit history row.
        /// </summary>
        [Fact]
        public void EditThatMovesTheAssetSavesItWithHistoryTransAndAMove()
        {
            EditAsset form = OpenEdit("A1");
            Field<TextBox>(form, "SiteEdit").Text = "South";
            Field<TextBox>(form, "LocationEdit").Text = "DEPOT";

            Ok(form);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new[] { "2 1" }, Rows("SELECT location_id, sync_status FROM assets WHERE asset_id = 1"));
            Assert.Equal(new[] { "1 250 2 1" }, Rows("SELECT asset_id, trans_type, location_id, other_location_id FROM trans WHERE trans_type = 250"));
            // Both id lists are sorted, so they match only if each history row has exactly one 999
            // trans pointing at it.
            Assert.Equal(Rows("SELECT transaction_id FROM asset_edit_history ORDER BY transaction_id"),
                Rows("SELECT other_id FROM trans WHERE trans_type = 999 ORDER BY other_id"));
        }

        [Fact]
        public void UnlinkedChildIsSavedWithoutItsParent()
        {
            EditAsset form = OpenEdit("A1");
            // The Linking tab is made current first, as a user would do before picking a contained
            // asset.
            Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tpLinking");
            // A2 is the only asset A1 holds, so it is the first line of the contains list.
            Field<ListView>(form, "listviewContains").Items[0].Selected = true;
            Call(form, "btnUnlink_Click", null, EventArgs.Empty);

            Ok(form);

            Assert.Equal(new[] { "0 1" }, Rows("SELECT parent_id, sync_status FROM assets WHERE asset_id = 2"));
        }

        /// <summary>
        /// The label must be the asset's own description, Laptop 14, and not the item's
        /// description.
        /// </summary>
        [Fact]
        public void PrintSendsTheLabelFromTemplate1ToThePrinter()
        {
            string sPrinterFile = Path.GetTempFileName();
            // The variable is set before InitPrinting is called, and the label is then read back
            // from this temporary file.
            Environment.SetEnvironmentVariable("PELMEVIA_PRINTER_FILE", sPrinterFile);
            WtPrinterCommand.InitPrinting();

            EditAsset form = OpenEdit("A1");
            Answer(DialogResult.OK, () => Call(form, "PrintButton_Click", null, EventArgs.Empty));

            Assert.Equal("^XAA1|Laptop 14|LAPTOP|North|STORE|SN-1^XZ", File.ReadAllText(sPrinterFile));
        }

        /// <summary>
        /// " a1 " differs from A1 only in case and the spaces around it, yet it must still be
        /// refused, so no asset with a negative id may appear.
        /// </summary>
        [Fact]
        public void TagOfAnotherAssetIsRefusedAlsoWithSpacesAround()
        {
            Ok(NewAsset(" a1 ", "SN-9"));

            Assert.Empty(Rows("SELECT asset_id FROM assets WHERE asset_id < 0"));
        }

        /// <summary>
        /// A save refused for an empty location must not let a duplicate serial through later. SN-1
        /// belongs to A1 and is refused, while SN-8 is saved.
        /// </summary>
        [Fact]
        public void DuplicateSerialIsRefusedAlsoAfterARefusedOkAndSavedOnceChanged()
        {
            EditAsset form = NewAsset("T1", "SN-9");
            Field<TextBox>(form, "LocationEdit").Text = "";
            Ok(form);
            Field<TextBox>(form, "LocationEdit").Text = "STORE";

            LeaveSerial(form, "SN-1");
            Ok(form);
            Assert.Empty(Rows("SELECT asset_id FROM assets WHERE asset_id < 0"));

            LeaveSerial(form, "SN-8");
            Ok(form);
            Assert.Equal(new[] { "T1 SN-8" }, Rows("SELECT asset_tag, serial_number FROM assets WHERE asset_id < 0"));
        }

        /// <summary>
        /// DESK has the negative id -1 and the dynamic field Drawers, so the form must show Drawers
        /// and not LAPTOP's Colour. SN-5 is already D1's serial.
        /// </summary>
        [Fact]
        public void AssetOfATypeMadeOnTheDeviceShowsItsOwnFieldAndIsSavedOnceADuplicateSerialIsCleared()
        {
            Sql("INSERT INTO items (item_id, item_number, item_description) VALUES (-1, 'DESK', 'Desk')",
                "INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, data_type, DCF_id, user_editable) VALUES ('DCF', 'drawers', '1', 'TextBox', 'Drawers', 1, 2, 'true')",
                "INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (2, 1, 1)",
                "INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (2, -1, 1)",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, parent_id, transact_as_whole, guid) VALUES (3, 'D1', 'SN-5', -1, 'DESK', 1, 0, 'F', 'g3')");
            EditAsset form = NewAsset("T1", "SN-5", "DESK");
            // The labels are read before the serial is cleared, so they show the fields as they
            // were for the DESK type.
            List<string> fields = Field<TabPage>(form, "tpDynamicField").Controls.OfType<Label>().Select(label => label.Text).ToList();

            LeaveSerial(form, "");
            Ok(form);
            Assert.Equal(new[] { "Drawers" }, fields);
            // The trailing space in "T1 -1 " is the empty serial.
            Assert.Equal(new[] { "T1 -1 " }, Rows("SELECT asset_tag, item_id, serial_number FROM assets WHERE asset_id < 0"));
        }

        /// <summary>
        /// A1 already shows two red pictures and up to three are allowed. The blue one added
        /// through the file dialog must become the picture that is shown.
        /// </summary>
        [Fact]
        public void NewPictureIsShownAlsoWhenAnEarlierPictureWasShown()
        {
            WtPpcUtility.MaxPictures = 3;
            // BitConverter gives hex pairs with dashes between them, so the dashes are removed to
            // form SQLite's X'..' blob literal.
            string sRed = BitConverter.ToString(Png(Color.Red)).Replace("-", "");
            Sql("INSERT INTO asset_picture (picture_id, asset_id, file_name, picture, picture_position, record_status) VALUES (1, 1, 'a.png', X'" + sRed + "', 1, 1)",
                "INSERT INTO asset_picture (picture_id, asset_id, file_name, picture, picture_position, record_status) VALUES (2, 1, 'b.png', X'" + sRed + "', 2, 1)");
            string sNewPicture = Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), "new.png");
            File.WriteAllBytes(sNewPicture, Png(Color.Blue));
            CapturePicture pictures = Field<CapturePicture>(OpenEdit("A1"), "ctrlCapPict");

            // Mono's file dialog, opened in the picture's folder (not in the folder it remembers from
            // an earlier run, which may be gone): the new picture's path typed in its file name box,
            // then Open.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(sNewPicture) });
            // When the file dialog appears, its file name box gets the new picture's path and its
            // accept button is pressed.
            WhenShown<Form>(dialog =>
            {
                FileDialog fileDialog = Field<FileDialog>(dialog, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileDialog)).Text = sNewPicture;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Call(pictures, "btnAddPicture_Click", null, EventArgs.Empty);

            Bitmap shown = (Bitmap)Field<PictureBox>(pictures, "pictureBox").Image;
            // A blue centre pixel shows that the new picture replaced the earlier red one.
            Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(shown.Width / 2, shown.Height / 2).ToArgb());
        }

        /// <summary>
        /// The first OK must be refused while Cost code is empty. After CC-7 is typed, the same
        /// form saves it into usrdeftext2.
        /// </summary>
        [Fact]
        public void RequiredCustomFieldMustBeFilledBeforeTheAssetIsSaved()
        {
            Sql("INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, data_type) VALUES ('assets', 'usrdeftext2', '1', 'Label', 'Cost code', 1)",
                "INSERT INTO labels (form_id, field, label, required, usrdef_allow_user_key_in_value) VALUES (10202, 'usrdeftext2', 'Cost code', 'T', 'T')");
            EditAsset form = NewAsset("T1", "SN-9");

            Ok(form);
            Assert.Empty(Rows("SELECT asset_id FROM assets WHERE asset_id < 0"));

            Field<TextBox>(form, "usrdeftext2").Text = "CC-7";
            Ok(form);
            Assert.Equal(new[] { "T1 CC-7" }, Rows("SELECT asset_tag, usrdeftext2 FROM assets WHERE asset_id < 0"));
        }

        /// <summary>
        /// The new-asset screen filled in as a user does: tag, asset type (LAPTOP unless given; it
        /// brings its description, model and dynamic fields), North / STORE and the serial.
        /// </summary>
        private EditAsset NewAsset(string sTag, string sSerial, string sItem = "LAPTOP")
        {
            // The serial is entered last, through LeaveSerial, so its lost-focus check runs after
            // the item, site and location are set.
            EditAsset form = Open(new EditAsset());
            Field<TextBox>(form, "AssetEdit").Text = sTag;
            Field<TextBox>(form, "ItemEdit").Text = sItem;
            Field<TextBox>(form, "SiteEdit").Text = "North";
            Field<TextBox>(form, "LocationEdit").Text = "STORE";
            LeaveSerial(form, sSerial);
            return form;
        }

        private EditAsset OpenEdit(string sTag)
        {
            // Opens the edit screen on the asset that WtAssetRules finds by this tag.
            return Open(new EditAsset(WtAssetRules.GetAsset(sTag)));
        }

        /// <summary>
        /// Presses OK, closing the messages it shows.
        /// </summary>
        private static void Ok(EditAsset form)
        {
            // A refused save leaves the form open, so a test can change a field and press OK
            // again.
            Answer(DialogResult.OK, () => Call(form, "ClickOKButton"));
        }

        private static void LeaveSerial(EditAsset form, string sSerial)
        {
            // The text is set first, then the lost-focus handler runs as if the user had left the
            // box. Any message it shows, such as a duplicate serial, is answered with OK.
            Field<TextBox>(form, "SNEdit").Text = sSerial;
            Answer(DialogResult.OK, () => Call(form, "SNEdit_LostFocus", null, EventArgs.Empty));
        }

        /// <summary>
        /// A small picture of one colour, as PNG bytes.
        /// </summary>
        private static byte[] Png(Color colour)
        {
            // An 8 by 8 bitmap cleared to the one colour, so every pixel has that colour.
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(colour);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private static List<string> Lines(ListView list)
        {
            // Each row is its sub items' texts joined by spaces. The first sub item is the row's
            // own text.
            return list.Items.Cast<ListViewItem>().Select(item => String.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToList();
        }

        /// <summary>
        /// Shows the form without blocking, so the test can keep filling it, and records it for
        /// Dispose.
        /// </summary>
        private T Open<T>(T form) where T : Form
        {
            m_forms.Add(form);
            form.Show();
            return form;
        }
    }
}
