/*
 * Checks the program's start. GetAppPath must be the assembly's folder, and the main form's job
 * list must take captions from the labels table and show only the jobs the logged-on user's
 * privileges allow. A local logon must match both the logon and the encrypted password. Tests that
 * touch the database first build a fresh one with TestDatabase.Create.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// The start: the program's folder, the local logon against the device database and the main
    /// screen's job list.
    /// </summary>
    public class StartTests
    {

        [Fact]
        public void AppPathIsTheFolderOfTheProgram()
        {
            string sFolder = Path.GetDirectoryName(typeof(MainEntry).Assembly.Location);
            // GetAppPath ends with a backslash, which Path.GetDirectoryName leaves off.
            Assert.Equal(sFolder + "\\", MainEntry.GetAppPath());
        }

        [Fact]
        public void MaintenanceEntryTakesItsCaptionFromTheLabels()
        {
            TestDatabase.Create();
            JobForms.Sql("INSERT INTO labels (form_id, field, label) VALUES (10200, 'maintenance', 'Service Log')");
            // CanMaintenance makes the maintenance entry appear, and its text then comes from the
            // label inserted above.
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { CanMaintenance = true };
            using (MainForm main = new MainForm())
                Assert.Contains("Service Log", main.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(item => item.Text));
        }

        [Fact]
        public void LocalLogonGivesTheMainScreenTheJobsOfTheUsersPrivilegesAndTheNextIDs()
        {
            TestDatabase.Create();
            WtUser clerk = new WtUser();
            clerk.UserId = 2;
            clerk.UserLogon = "clerk";
            clerk.Password = PelmeviaCrypt.Encrypt("secret");
            clerk.Insert(WtPpcUtility.cn);
            foreach (string sCode in new[] { "move", "checkin" })
            {
                WtUserPrivilege privilege = new WtUserPrivilege();
                privilege.UserId = 2;
                privilege.SecurityCode = sCode;
                privilege.Insert(WtPpcUtility.cn);
            }

            // As Logon does it: the user row whose password is the encrypted typed one.
            WtUser user = new WtUser();
            user.AddKeyField("user_logon");
            // The logon is typed in capitals against the stored "clerk", and the retrieve still
            // succeeds.
            user.UserLogon = "CLERK";
            user.AddKeyField("password");
            user.Password = PelmeviaCrypt.Encrypt("wrong");
            // A wrong password finds no row, which is how the logon fails.
            Assert.False(user.Retrieve(WtPpcUtility.cn, null));
            user.Password = PelmeviaCrypt.Encrypt("secret");
            Assert.True(user.Retrieve(WtPpcUtility.cn, null));
            // Loads the move and checkin privileges inserted above for the matched user.
            Assert.True(WtPpcUtility.GetUserSecurityPrivileges(user.UserId, user.UserLogon));

            // A customer made on the device before the restart is still waiting to upload.
            WtCustomer customer = new WtCustomer();
            // A negative id marks a record made on the device.
            customer.CustomerId = -3;
            customer.CustomerNumber = "C-3";
            customer.Insert(WtPpcUtility.cn);

            using (MainForm main = new MainForm())
            {
                // What the main screen's Load does to seed the counters of new records.
                WtPpcUtility.cn.Open();
                typeof(MainForm).GetMethod("RetrieveNextIDs", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
                // With -3 as the lowest customer id present, the next new customer is expected to
                // get -4.
                Assert.Equal(-4, WtPpcUtility.NextCustomerID);
                ListView jobs = main.Controls.OfType<ListView>().Single();
                string[] asJobs = jobs.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                Assert.Contains("Move", asJobs);
                Assert.Contains("Check In", asJobs);
                // New Asset and Dispose stay hidden because the clerk holds privileges only for
                // move and checkin.
                Assert.DoesNotContain("New Asset", asJobs);
                Assert.DoesNotContain("Dispose", asJobs);
            }
        }
    }
}
