/*
 * Drives the maintenance screens through their private handlers on a fresh database and checks the
 * notes, transaction, picture and type rows they save. Static ID counters are reset to 0 before
 * each test, so the first new note, maintenance type and picture each get ID -1. Maint is opened
 * for asset M1 and checked valid before any field is set. MaintList opens MaintNew modally, so
 * that dialog is filled from a WhenShown callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Recording maintenance (Maint, with MaintList/MaintNew for the maintenance types and
    /// ScheduleForm for a schedule's details) on a fresh database: asset M1 with the schedule 3
    /// "Filter change" and its note 9, the condition Good and the maintenance type Inspection.
    /// </summary>
    public class MaintenanceTests : IDisposable
    {
        private readonly List<Form> m_forms = new List<Form>();

        public MaintenanceTests()
        {
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 5, CanMaintenance = true, CanAccessAllSite = true };
            // Starting the counters at 0 makes the first saved ID -1, which the asserts below
            // expect.
            WtPpcUtility.NextNoteID = 0;
            WtPpcUtility.NextMaintenanceID = 0;
            WtPpcUtility.NextPictureID = 0;
            WtPpcUtility.MaxPictures = 3;
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO assets (asset_id, asset_tag, location_id, transact_as_whole, guid) VALUES (7, 'M1', 1, 'F', 'g7')",
                "INSERT INTO schedule (schedule_id, maint_description, asset_id, schedule_date, schedule_note_id) VALUES (3, 'Filter change', 7, '2030-05-01', 9)",
                "INSERT INTO notes (note_id, table_name, note_text, sync_status) VALUES (9, 'schedule', 'Use the blue filter.', 0)",
                "INSERT INTO condition (condition_id, description) VALUES (2, 'Good')",
                "INSERT INTO maintenance_types (maintenance_id, maint_shortname_desc, sync_status) VALUES (1, 'Inspection', 0)");
        }

        public void Dispose()
        {
            foreach (Form form in m_forms)
                form.Dispose();
        }

        [Fact]
        public void MaintenanceIsSavedWithItsNoteInChunksAndItsPicture()
        {
            Maint form = OpenMaint();
            // Index 1 picks schedule 3, which the trans row carries as schedule_id.
            JobForms.Field<ComboBox>(form, "cboSchedule").SelectedIndex = 1;
            JobForms.Field<CheckBox>(form, "chkComplete").Checked = true;
            JobForms.Field<ComboBox>(form, "cboCondition").Text = "Good";
            // 254 characters, then a line break and more text, so the note does not fit in one
            // row.
            JobForms.Field<TextBox>(form, "txtNotes").Text = new string('a', 254) + "\r\nFilter replaced";
            string sPicture = Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), "filter.png");
            // A three-byte file, so the stored picture's length(picture) is 3.
            File.WriteAllBytes(sPicture, new byte[] { 1, 2, 3 });
            // Marked as new, so the save copies it into asset_picture.
            form.capPic.ListPictures.Add(new CapturePicture.PictureProperties { FileName = sPicture, IsNewPicture = true });
            JobForms.Answer(DialogResult.OK, () => JobForms.Call(form, "ClickOKButton"));

            // Both chunks share note_id -1 and keep their order by rowid: the first ends in "_"
            // after the 254 letters, the second starts with "._" before "Filter replaced".
            Assert.Equal(new[] { "-1 asset_transactions " + new string('a', 254) + "_ 5 1", "-1 asset_transactions ._Filter replaced 5 1" },
                JobForms.Rows("SELECT note_id, table_name, note_text, note_user_id, sync_status FROM notes WHERE note_id < 0 ORDER BY rowid"));
            // Asset 7, type 600, note -1, complete 1, condition 2 (Good), schedule 3, user 5,
            // sync_status 1.
            Assert.Equal(new[] { "7 600 -1 1 2 3 5 1" }, JobForms.Rows("SELECT asset_id, trans_type, maint_note_id, maint_complete, condition_id, schedule_id, user_id, sync_status FROM trans"));
            // The expected picture row is built from the trans guid in SQL, because that guid is
            // only made at save time.
            Assert.Equal(JobForms.Rows("SELECT '-1 ' || guid || ' maint filter.png 3 1' FROM trans"),
                JobForms.Rows("SELECT picture_id, trans_guid, form_type, file_name, length(picture), sync_status FROM asset_picture"));
        }

        [Fact]
        public void MaintenanceWithoutANoteIsRefused()
        {
            Maint form = OpenMaint();
            JobForms.Field<ComboBox>(form, "cboSchedule").SelectedIndex = 0;
            // No note was typed, so saving is refused and the OK answer closes the message.
            JobForms.Answer(DialogResult.OK, () => JobForms.Call(form, "ClickOKButton"));

            Assert.Empty(JobForms.Rows("SELECT asset_id FROM trans"));
            Assert.Empty(JobForms.Rows("SELECT note_id FROM notes WHERE note_id < 0"));
        }

        [Fact]
        public void NewMaintenanceTypeIsSavedAndReturnedCheckedWithTheOthers()
        {
            // Shown so its Load fills listMaintenanceTypes; item 0 is Inspection, the only type in
            // the database.
            MaintList list = Open(new MaintList());
            JobForms.Field<ListView>(list, "listMaintenanceTypes").Items[0].Checked = true;
            // Set up before btnNew_Click, which opens MaintNew modally and returns after its OK.
            JobForms.WhenShown<MaintNew>(dlg =>
            {
                JobForms.Field<TextBox>(dlg, "txtShort").Text = "Lens clean";
                JobForms.Field<TextBox>(dlg, "txtNotes").Text = "Use a dry cloth.";
                JobForms.Call(dlg, "btnOK_Click", null, EventArgs.Empty);
            });
            JobForms.Call(list, "btnNew_Click", null, EventArgs.Empty);
            JobForms.Call(list, "btnOK_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Inspection", "Lens clean" }, list.SelectedMaintenance.ToArray());
            // The new type and its note both get ID -1, each from its own counter starting at 0.
            Assert.Equal(new[] { "-1 Lens clean -1 1" }, JobForms.Rows("SELECT maintenance_id, maint_shortname_desc, maint_note_id, sync_status FROM maintenance_types WHERE maintenance_id < 0"));
            Assert.Equal(new[] { "maintenance_types Use a dry cloth. 1" }, JobForms.Rows("SELECT table_name, note_text, sync_status FROM notes WHERE note_id = -1"));
        }

        [Fact]
        public void ScheduleDetailsShowTheScheduleAndItsNotes()
        {
            ScheduleForm form = Open(new ScheduleForm { AssetTag = "M1", ScheduleID = 3 });

            Assert.Equal("Filter change", JobForms.Field<TextBox>(form, "editSchedule").Text);
            // Compared through ToShortDateString so the test holds under any culture.
            Assert.Equal(new DateTime(2030, 5, 1).ToShortDateString(), JobForms.Field<TextBox>(form, "txtScheduleDate").Text);
            Assert.Equal("Use the blue filter.", JobForms.Field<TextBox>(form, "txtNotes").Text);
            // Without a tag from the caller, the tag is that of the schedule's asset.
            Assert.Equal("M1", JobForms.Field<TextBox>(Open(new ScheduleForm { AssetTag = "", ScheduleID = 3 }), "editAssetTag").Text);
        }

        private Maint OpenMaint()
        {
            // Looked up by tag; m_bAssetValid is checked so later failures point to the save, not
            // the lookup.
            Maint form = Open(new Maint("M1"));
            Assert.True(form.m_bAssetValid);
            return form;
        }

        private T Open<T>(T form) where T : Form
        {
            // Kept for Dispose; Show runs Load, which fills the combo boxes from the database.
            m_forms.Add(form);
            form.Show();
            return form;
        }
    }
}
