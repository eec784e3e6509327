/*
 * Runs MASync's upload and download as the main screen would, against an in-process SoapHost over
 * a copy of the seed data. The constructor starts the host and points the program's service URLs,
 * company and device name at it. It then calls MASync.Init and leaves two dirty rows: a
 * device-made location with id -1 and a move to it. A 100 ms timer clicks Close on any progress
 * dialog once that button shows, so MASync calls waiting on the dialog can return. Tests read
 * those two rows' sync_status through SyncStatuses and inspect the host's files under demo.
 */
extern alias server;

using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using Pelmevia.IPSyncMobile;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;
using SoapHost = server::Pelmevia.ServerStandIn.SoapHost;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Upload and download as the main screen runs them: MASync.Init, then MASync.Upload or
    /// MASync.GetData with their progress dialog, against the back-office stand-in in this process.
    /// The dialog is closed as a user would once its Close button shows.
    /// </summary>
    public class SyncTests : IDisposable
    {
        private readonly string m_sDataFolder = Path.Combine(Path.GetTempPath(), "SyncTests_" + Guid.NewGuid().ToString("N"));
        private readonly SoapHost m_host;
        /// <summary>
        /// A WinForms timer, so its Tick runs on the UI thread while a modal progress dialog pumps
        /// messages.
        /// </summary>
        private readonly Timer m_closer = new Timer { Interval = 100 };
        /// <summary>
        /// Path of the program's settings file, deleted in Dispose because one test writes it.
        /// </summary>
        private readonly string m_sConfigFile = Path.Combine(WtConfigData.AppPath, WtConfigData.SERVICE_CONFIG_FILE);

        public SyncTests()
        {
            string sSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData");
            foreach (string sFile in Directory.GetFiles(sSeed, "*", SearchOption.AllDirectories))
            {
                // Keeps the path below the seed folder, so each seed file keeps its place under
                // the new data folder.
                Directory.CreateDirectory(Path.GetDirectoryName(m_sDataFolder + sFile.Substring(sSeed.Length)));
                File.Copy(sFile, m_sDataFolder + sFile.Substring(sSeed.Length));
            }
            // Port 0 lets the system pick a free loopback port; the probe is stopped so SoapHost
            // can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_host = new SoapHost(nPort, m_sDataFolder);

            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            WtPpcUtility.IPSyncServiceUrl = WtPpcUtility.MAServiceUrl = m_host.Url;
            WtPpcUtility.COMPANY_NAME = "Demo Company";
            WtPpcUtility.DEVICE_NAME = "HH-11";
            MASync.Init("admin", "admin");

            // a new location made on the device, and a move to it
            Execute("INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (-1, 'N-NEW', 1, 1, 'a1b2c3d4-0000-4000-8000-00000000000e')");
            // Its location_id of -1 refers to the new location, so the upload has to carry that id
            // together with the location's guid.
            Execute("INSERT INTO trans (asset_id, trans_date, trans_type, location_id, other_location_id, user_id, sync_status, guid) " +
                "VALUES (1, '2025-03-04 10:11:12', 250, -1, 1, 1, 1, 'a1b2c3d4-0000-4000-8000-00000000001f')");

            m_closer.Tick += delegate
            {
                // ToList copies the open dialogs first, since a click closes a form and changes
                // Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.OfType<IPSyncMobileProgress>().ToList())
                {
                    Button btnClose = (Button)form.Controls.Find("btnClose", true)[0];
                    // Clicking only when the button is visible closes the dialog as a user could,
                    // after it has offered Close.
                    if (btnClose.Visible)
                        btnClose.PerformClick();
                }
            };
            m_closer.Start();
        }

        public void Dispose()
        {
            // The timer goes first, then MASync and the host, and the data folder is deleted only
            // after the host is gone.
            m_closer.Dispose();
            MASync.ShutDown();
            m_host.Dispose();
            Directory.Delete(m_sDataFolder, true);
            File.Delete(m_sConfigFile);
        }

        [Fact]
        public void UploadSendsTheDirtyRowsWithTheGuidOfTheirNewIdsAndMarksThemUploaded()
        {
            MASync.UploadResult result = MASync.Upload();

            XElement xSnapshot = XElement.Load(Directory.GetFiles(Path.Combine(m_sDataFolder, "demo", "uploads"), "UP*.xml").Single());
            // the stand-in's only error is its device-licence refusal: uploaded, and the device is to be validated again
            Assert.Equal(MASync.UploadResult.DeviceLicenseFail, result);
            Assert.True(WtPpcUtility.NeedToValidateDevice);
            // The trans row still carries the device id -1, and the mapping checked below links -1
            // to the location's guid.
            Assert.Equal("-1", (string)xSnapshot.Element("NewDataSet").Element("sdf_trans").Element("location_id"));
            Assert.Equal("a1b2c3d4-0000-4000-8000-00000000000e",
                (string)xSnapshot.Element("MappingGuids").Element("locations").Elements("mapping").Single(x => (string)x.Element("id") == "-1").Element("guid"));
            // Status 3 on both rows marks them uploaded; since both values are equal, the order
            // SyncStatuses returns them in does not matter.
            Assert.Equal(new[] { 3, 3 }, SyncStatuses());
        }

        [Fact]
        public void UploadTheServerFailsToApplyLeavesTheRowsToUploadAgain()
        {
            // the server takes the file but cannot apply it: an error besides the licence code
            File.WriteAllText(Path.Combine(m_sDataFolder, "demo", "master.db"), "not a database");

            Assert.Equal(MASync.UploadResult.Fail, MASync.Upload());
            // Status 1 left on both rows keeps them waiting for the next upload.
            Assert.Equal(new[] { 1, 1 }, SyncStatuses());
        }

        [Fact]
        public void DownloadReplacesTheDatabaseAndStoresWhereItCameFrom()
        {
            WtPpcUtility.DATABASE_FILTER = new WtDualObject { Name = "North Site" };

            // Passing true allows the local rows to be overwritten, so the device-made -1 location
            // does not survive.
            Assert.True(MASync.GetData(true));

            using (SqlCeCommand cmd = new SqlCeCommand("SELECT (SELECT count(*) FROM assets), (SELECT count(*) FROM locations WHERE location_id < 0), db_name, db_filter FROM parms", WtPpcUtility.cn))
            using (SqlCeDataReader dr = cmd.ExecuteReader())
            {
                Assert.True(dr.Read());
                // Expected: 2 assets, no negative location id since the -1 row is gone, and parms
                // holding the company name and the filter name.
                Assert.Equal(new object[] { 2, 0, "Demo Company", "North Site" }, new object[] { dr.GetInt32(0), dr.GetInt32(1), dr[2], dr[3] });
            }
        }

        [Fact]
        public void DownloadWithoutOverwriteIsRefusedWhileRowsWaitToUpload()
        {
            WtPpcUtility.DATABASE_FILTER = new WtDualObject { Name = "North Site" };

            // OK answers the dialog GetData shows; with dirty rows and no overwrite, GetData
            // returns false.
            JobForms.Answer(DialogResult.OK, () => Assert.False(MASync.GetData(false)));
            // Both rows keep status 1, so nothing waiting to upload was lost.
            Assert.Equal(new[] { 1, 1 }, SyncStatuses());
        }

        [Theory]
        [InlineData("mnuSwitchFilter_Click")] // Repick Filter
        [InlineData("mnuSwitchDb_Click")] // Switch Database
        public void RepickFilterOrSwitchDatabaseWhoseUploadIsRefusedLeadsToTheLogonNotThePicker(string sMenuClick)
        {
            // the program's settings file, which keeps the flag that rows wait to upload
            File.WriteAllText(m_sConfigFile, "<config><IsSdfDirty>True</IsSdfDirty></config>");
            // A bare current user is enough for the form to be built.
            WtPpcUtility.UserLoggedOn = new WtCurrentUser();
            using (MainForm main = new MainForm())
            {
                // OK answers the dialog the menu handler shows; the refused upload then ends the
                // form with CheckDeviceLicense.
                JobForms.Answer(DialogResult.OK, () => JobForms.Call(main, sMenuClick, null, EventArgs.Empty));
                Assert.Equal(MainForm.MainFormResult.CheckDeviceLicense, main.Result);
            }
        }

        [Fact]
        public void NewerVersionOnTheServerIsOfferedAndItsCabDownloaded()
        {
            Directory.CreateDirectory(Path.Combine(m_sDataFolder, "cab"));
            // A cab named 7.2.0 in the host's cab folder; its text identifies the downloaded copy.
            File.WriteAllText(Path.Combine(m_sDataFolder, "cab", "7.2.0.cab"), "CAB 7.2.0");
            WtPpcUtility.UserLoggedOn = new WtCurrentUser();
            using (MainForm main = new MainForm())
            {
                // OK accepts the upgrade offer; CheckVersionAndTime then returns false and the
                // form's result becomes UpgradeApp.
                JobForms.Answer(DialogResult.OK, () => Assert.False((bool)JobForms.Call(main, "CheckVersionAndTime")));
                Assert.Equal(MainForm.MainFormResult.UpgradeApp, main.Result);
                Assert.Equal("CAB 7.2.0", File.ReadAllText(WtPpcUtility.PPC_CAB_FILE_PATH));
            }
            // Deleted here because Dispose removes only the data folder and the settings file.
            File.Delete(WtPpcUtility.PPC_CAB_FILE_PATH);
        }

        private static void Execute(string sSql)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(sSql, WtPpcUtility.cn))
                cmd.ExecuteNonQuery();
        }

        private static int[] SyncStatuses()
        {
            // UNION ALL returns one status for each row of both tables.
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT sync_status FROM locations UNION ALL SELECT sync_status FROM trans", WtPpcUtility.cn))
            using (SqlCeDataReader dr = cmd.ExecuteReader())
            {
                // Sized for the one location and one trans row that the constructor inserts.
                int[] aStatuses = new int[2];
                for (int i = 0; dr.Read(); i++)
                    aStatuses[i] = dr.GetInt32(0);
                return aStatuses;
            }
        }
    }
}
