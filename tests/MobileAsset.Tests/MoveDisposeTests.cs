/*
 * Drives the move and dispose screens through their private handlers on a fresh database and
 * checks the rows written to trans and assets. The Move helper fills the move form box by box in
 * site, location, tag order, calling each lost-focus handler as the user would, and one test calls
 * WtMoveRules directly inside a transaction. JobForms holds the shared helpers: reflection into
 * private fields and methods, timers that answer message boxes and modal dialogs, and plain SQL
 * reads and writes on WtPpcUtility.cn.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Moving (MoveAsset, WtMoveRules) and disposing of assets (DisposeAsset) on a fresh database:
    /// site North with STORE and LAB; A1 at STORE; the kit K1 (transacted as a whole) at STORE with
    /// its child K2.
    /// </summary>
    public class MoveDisposeTests : IDisposable
    {
        private readonly List<Form> m_forms = new List<Form>();

        public MoveDisposeTests()
        {
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            // Rights for both moving and disposing, with access to every site so the site check
            // does not refuse North.
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 5, CanMove = true, CanDispose = true, CanAccessAllSite = true };
            WtPpcUtility.LinkingOn = true;
            // No default site is set at the start; parms holds default_site_id 0, so the move test
            // can see it become 1.
            WtPpcUtility.DefaultToSite = "";
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (2, 'LAB', 1)",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, guid) VALUES (1, 'A1', 1, NULL, 'F', 'g1')",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, guid) VALUES (2, 'K1', 1, NULL, 'T', 'g2')",
                "INSERT INTO assets (asset_id, asset_tag, location_id, parent_id, transact_as_whole, guid) VALUES (3, 'K2', 1, 2, 'F', 'g3')",
                "INSERT INTO dispose_reason (dispose_reason_id, reason_text) VALUES (4, 'Lost')",
                "INSERT INTO parms (default_site_id, linking_on) VALUES (0, 'T')");
        }

        public void Dispose()
        {
            foreach (Form form in m_forms)
                form.Dispose();
        }

        [Fact]
        public void MoveFromTheFormWritesAMoveRowAndKeepsTheSiteAsDefault()
        {
            Move("A1", "LAB");

            // Asset 1 moved to LAB (2) from STORE (1), no other_id, user 5, sync_status 1.
            Assert.Equal(new[] { "1 250 2 1  5 1" }, JobForms.Rows("SELECT asset_id, trans_type, location_id, other_location_id, other_id, user_id, sync_status FROM trans"));
            Assert.Equal(new[] { "2 1" }, JobForms.Rows("SELECT location_id, sync_status FROM assets WHERE asset_id = 1"));
            // After the move, North (1) is kept as the default site and linking stays on.
            Assert.Equal(new[] { "1 T" }, JobForms.Rows("SELECT default_site_id, linking_on FROM parms"));
        }

        [Fact]
        public void LocationOfTheOldSiteIsRefusedAfterAnotherSiteIsPicked()
        {
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (2, 'South')");
            // South is picked after LAB was accepted for North, so the OK press is refused and its
            // message answered OK.
            MoveAsset form = Move("A1", "LAB", DialogResult.OK, "South");

            Assert.Empty(JobForms.Rows("SELECT asset_id FROM trans"));
            Assert.Equal(new[] { "1" }, JobForms.Rows("SELECT location_id FROM assets WHERE asset_id = 1"));
            // Leaving the refused location box says that this user may not add it there.
            JobForms.Answer(DialogResult.OK, form.Dispose);
        }

        [Fact]
        public void MovingAKitMovesItsChildLinkedToTheParent()
        {
            // Bypasses the form: the kit is moved to location 2 inside a transaction that has to
            // be committed before the rows are read.
            SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
            Assert.True(new WtMoveRules(WtAssetRules.GetAsset("K1"), 2).CommitMove(trans));
            trans.Commit();

            // K1 has no other_id, shown as a trailing space; its child K2 carries 2, the kit's ID.
            Assert.Equal(new[] { "2 250 2 1 ", "3 250 2 1 2" }, JobForms.Rows("SELECT asset_id, trans_type, location_id, other_location_id, other_id FROM trans ORDER BY asset_id"));
            Assert.Equal(new[] { "2", "2" }, JobForms.Rows("SELECT location_id FROM assets WHERE asset_id > 1"));
        }

        [Fact]
        public void MovingAChildOfAKitTurnsTheKitOffFirstWhenTheUserAgrees()
        {
            Move("K2", "LAB", DialogResult.Yes);

            // The kit gets a 999 row and the child a 250 move row; both are marked for sync.
            Assert.Equal(new[] { "2 999 1", "3 250 1" }, JobForms.Rows("SELECT asset_id, trans_type, sync_status FROM trans ORDER BY asset_id"));
            // The kit is no longer transacted as a whole, and the change is kept in
            // asset_edit_history.
            Assert.Equal(new[] { "F 1" }, JobForms.Rows("SELECT transact_as_whole, sync_status FROM assets WHERE asset_id = 2"));
            Assert.Equal(new[] { "2 F" }, JobForms.Rows("SELECT asset_id, transact_as_whole FROM asset_edit_history"));
            // Only the child moved to LAB; the kit stays at STORE.
            Assert.Equal(new[] { "1", "2" }, JobForms.Rows("SELECT location_id FROM assets WHERE asset_id > 1 ORDER BY asset_id"));
        }

        [Fact]
        public void DisposingAKitWritesARowPerAssetAndDeletesTheKit()
        {
            DisposeAsset form = Open(new DisposeAsset("K1"));
            // Lost is dispose reason 4.
            JobForms.Field<ComboBox>(form, "TypeCombo").Text = "Lost";
            JobForms.Answer(DialogResult.OK, () => JobForms.Call(form, "ClickOKButton"));

            // One row per asset of the kit, each with its own asset ID as other_id: 2 for K1, 3
            // for K2.
            Assert.Equal(new[] { "2 150 1 4 2 1", "3 150 1 4 3 1" }, JobForms.Rows("SELECT asset_id, trans_type, location_id, dispose_reason_id, other_id, sync_status FROM trans ORDER BY asset_id"));
            // K1 (2) is deleted while its child K2 (3) stays.
            Assert.Equal(new[] { "1", "3" }, JobForms.Rows("SELECT asset_id FROM assets ORDER BY asset_id"));
        }

        /// <summary>
        /// Fills the move screen as the user does (each box validated as it loses focus, and the
        /// site picked again from the site search before the tag when sPickedSite is given) and
        /// presses OK, answering any question with the given result.
        /// </summary>
        private MoveAsset Move(string sTag, string sLocation, DialogResult answer = DialogResult.OK, string sPickedSite = null)
        {
            MoveAsset form = Open(new MoveAsset());
            // Order matters: the location is checked against the site, and the tag against both.
            foreach (string[] asBox in new[] { new[] { "ToSiteEdit", "North" }, new[] { "ToLocationEdit", sLocation }, new[] { "AssetEdit", sTag } })
            {
                // The site is picked again only after the location was accepted, so the tag is
                // checked against the new site.
                if (asBox[0] == "AssetEdit" && sPickedSite != null)
                {
                    // Set up before the label click that opens the site search modally.
                    JobForms.WhenShown<SearchForm>(search => { search.SelectedValue = sPickedSite; search.DialogResult = DialogResult.OK; });
                    JobForms.Call(form, "ToSiteInfoLabel_Click", null, EventArgs.Empty);
                }
                JobForms.Field<TextBox>(form, asBox[0]).Text = asBox[1];
                // Each box's handler name is its field name plus "_LostFocus".
                JobForms.Call(form, asBox[0] + "_LostFocus", null, EventArgs.Empty);
            }
            JobForms.Answer(answer, () => JobForms.Call(form, "ClickOKButton"));
            return form;
        }

        private T Open<T>(T form) where T : Form
        {
            m_forms.Add(form);
            form.Show();
            return form;
        }
    }

    /// <summary>
    /// Drives the job screens through their own handlers and reads the device database.
    /// </summary>
    internal static class JobForms
    {
        /// <summary>
        /// Runs the action, closing every message box it shows with the given result, and returns
        /// how many it showed.
        /// </summary>
        public static int Answer(DialogResult answer, Action action)
        {
            // A set, because the same box can still be open on the next tick and would otherwise
            // be counted twice.
            HashSet<Form> boxes = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, here while the action waits in a
            // message box's modal loop; disposing it on leaving stops any further answers.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(form);
                        // Setting DialogResult on a modal form closes it with that result.
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return boxes.Count;
        }

        /// <summary>
        /// Runs the action once a modal form of type T is up (a dialog the code under test opens).
        /// </summary>
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            // Not in a using block: the method returns at once, and the timer disposes itself on
            // the tick that finds the form, so the action runs only once.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Only modal forms count, so a form of the same type opened with Show is ignored.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (form != null)
                {
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }

        public static T Field<T>(object form, string sName)
        {
            // Reaches private instance fields too; a wrong name makes GetField return null and the
            // GetValue call fail.
            return (T)form.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static object Call(object form, string sName, params object[] args)
        {
            // Only non-public instance methods are found, so a public handler name returns null
            // and the Invoke call fails.
            return form.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        public static void Sql(params string[] asSql)
        {
            // Each statement runs as its own command on the shared connection.
            foreach (string sSql in asSql)
                using (SqlCeCommand cmd = new SqlCeCommand(sSql, WtPpcUtility.cn))
                    cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The rows of the query, each as its values joined by single spaces (null as empty).
        /// </summary>
        public static List<string> Rows(string sSql)
        {
            List<string> rows = new List<string>();
            using (SqlCeCommand cmd = new SqlCeCommand(sSql, WtPpcUtility.cn))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(String.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "" : Convert.ToString(reader[i]))));
            }
            return rows;
        }
    }
}
