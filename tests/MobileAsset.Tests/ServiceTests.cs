/*
 * Drives the client's web-service proxy and its IPSyncMobile queue against an in-process SoapHost,
 * then checks what comes back. Each test instance gets its own copy of the seed ServerData folder
 * and a host on a loopback port found free just before. StartEngine builds the engine with two
 * callbacks: one records each finished operation in m_completed, the other signals m_queueEmpty.
 * Run queues operations and blocks on that signal, so assertions read m_completed only after the
 * queue has drained. Dispose shuts the engine down before the host and deletes the copied folder
 * last.
 */
extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MobileAsset.AssetTrackingService;
using Pelmevia.Generated;
using Pelmevia.IPSyncMobile;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Xunit;
using Direction = Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperationIPSyncDataTransferDirection;
using IPSyncOperation = Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperation;
using SoapHost = server::Pelmevia.ServerStandIn.SoapHost;

namespace MobileAsset.Tests
{
    /// <summary>
    /// The program's web-service proxy and sync engine against the back-office stand-in, which runs
    /// in this process on a free 127.0.0.1 port over a copy of its data folder.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// A GUID suffix keeps each test instance's folder apart, since xUnit builds a new instance
        /// for every test.
        /// </summary>
        private readonly string m_sDataFolder = Path.Combine(Path.GetTempPath(), "ServiceTests_" + Guid.NewGuid().ToString("N"));
        private readonly SoapHost m_host;
        /// <summary>
        /// Filled by the engine's completion callback; tests index it in queue order, so the
        /// CONNECT queued first is read at index 0.
        /// </summary>
        private readonly List<IPSyncOperation> m_completed = new List<IPSyncOperation>();
        /// <summary>
        /// An AutoResetEvent clears itself after releasing one wait, so each Run waits for a fresh
        /// queue-empty signal.
        /// </summary>
        private readonly AutoResetEvent m_queueEmpty = new AutoResetEvent(false);
        /// <summary>
        /// Kept so Dispose can shut down the engine the test last started.
        /// </summary>
        private IPSyncMobile m_engine;

        public ServiceTests()
        {
            string sSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData");
            foreach (string sFile in Directory.GetFiles(sSeed, "*", SearchOption.AllDirectories))
            {
                // Substring keeps the path below the seed folder, leading separator included, so a
                // seed file ServerData\demo\master.db lands at the new folder plus
                // \demo\master.db.
                string sCopy = m_sDataFolder + sFile.Substring(sSeed.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(sCopy));
                File.Copy(sFile, sCopy);
            }

            // Binding port 0 lets the operating system pick a free loopback port; the listener is
            // stopped at once so the host can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_host = new SoapHost(nPort, m_sDataFolder);
        }

        public void Dispose()
        {
            // Null when a test never called StartEngine.
            if (m_engine != null)
                m_engine.Shutdown();
            // The host is disposed before its data folder is deleted, because it serves from that
            // folder.
            m_host.Dispose();
            Directory.Delete(m_sDataFolder, true);
        }

        [Fact]
        public void LogonCallsAcceptTheUserAndConnectTheEnginesToken()
        {
            MobileAssetService ws = new MobileAssetService { Url = m_host.Url };
            bool bInstalled, bUrlSet, bResultSpecified;
            int nDatabaseId;
            PelmeviaError error, loginError;

            ws.TestServiceConnection(out bInstalled, out bUrlSet);
            Company[] companies = ws.GetUserDatabases("admin", "admin", false, false, out error);
            Company[] wrongPassword = ws.GetUserDatabases("admin", "nimda", false, false, out error);
            // Passes the token of a freshly started engine; no CONNECT operation is queued in this
            // test.
            ws.LoginToDatabase(StartEngine(m_host.Url).ConnectionToken, "admin", "admin", "HH-01", "uuid-1", "WindowsMobile", "",
                "Demo Company", out nDatabaseId, out bResultSpecified, out loginError);

            Assert.True(bInstalled && bUrlSet);
            Assert.Contains("Demo Company", companies.Select(c => c.CompanyName));
            // A wrong password yields an empty company list rather than an exception.
            Assert.Empty(wrongPassword);
            // MASync.ConnectAssetService's rule: no error, an id and its Specified flag set
            Assert.Null(loginError);
            Assert.True(bResultSpecified && nDatabaseId > 0);
        }

        [Fact]
        public void DownloadInChunksReplacesTheDatabaseAndTheUserLogsOnLocally()
        {
            // The fresh database becomes the program's database file before the engine starts, so
            // the download's temp file is placed beside it.
            WtPpcUtility.PPC_SDF_PATH_FILENAME = TestDatabase.Create();
            IPSyncMobile engine = StartEngine(m_host.Url);
            // Maps LOCAL_REPLACEFILES to MASync.ReplaceTempFiles, the handler the third queued
            // operation needs.
            engine.AddFunc((int)MASync.MACommands.LOCAL_REPLACEFILES, MASync.ReplaceTempFiles);

            // the operations of MASync._GetData; LOCAL_REPLACEFILES goes without CommandSpecified there too
            Run(new IPSyncOperation { Command = (int)WtPpcUtility.IPSyncCommands.CONNECT, CommandSpecified = true },
                new IPSyncOperation
                {
                    Command = (int)MASync.MACommands.GET_SDF_DATA, CommandSpecified = true, InCommandBytes = "North Site",
                    DataTransferDirection = Direction.ProcessRequest, DataTransferDirectionSpecified = true,
                    DeviceFileName = Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), "MobileAssetDb_temp.sdf")
                },
                new IPSyncOperation
                {
                    Command = (int)MASync.MACommands.LOCAL_REPLACEFILES,
                    DataTransferDirection = Direction.LocalClientOperation, DataTransferDirectionSpecified = true
                });

            // With user_logon and password as key fields, Retrieve finds only a row whose logon
            // and encrypted password both match, the check the local logon makes.
            WtUser user = new WtUser();
            user.AddKeyField("user_logon");
            user.UserLogon = "admin";
            user.AddKeyField("password");
            user.Password = PelmeviaCrypt.Encrypt("admin");
            Assert.All(m_completed, op => Assert.Null(op.ErrorList));
            // MaxChunkSize is 4096 in StartEngine, so a larger download needed at least two
            // chunks; 10000 bytes, for instance, would come as 4096, 4096 and 1808.
            Assert.True(m_completed[1].ServiceFileSize > 4096);
            Assert.True(user.Retrieve(WtPpcUtility.cn, null));
        }

        [Fact]
        public void UploadIsReceivedAndAnsweredWithOneDeviceLicenceCode()
        {
            string sSnapshot = Path.Combine(m_sDataFolder, "UP" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(sSnapshot, "<Snapshot><NewDataSet><sdf_trans><asset_id>2</asset_id><trans_date>03/04/2025 10:11:12</trans_date>" +
                "<trans_type>250</trans_type><location_id>1</location_id><sync_status>2</sync_status><guid>6f1c2f0e</guid></sdf_trans>" +
                "</NewDataSet><MappingGuids /></Snapshot>");
            StartEngine(m_host.Url);

            Run(new IPSyncOperation { Command = (int)WtPpcUtility.IPSyncCommands.CONNECT, CommandSpecified = true },
                new IPSyncOperation
                {
                    Command = (int)MASync.MACommands.PUSH_TRAN, CommandSpecified = true, DeviceFileName = sSnapshot,
                    DataTransferDirection = Direction.Upload, DataTransferDirectionSpecified = true
                });

            // a single licence code (2-7, 10-12, 20, 99) is what MASync.PutData counts as "uploaded, revalidate the device"
            Assert.Equal(new[] { 2 }, m_completed[1].ErrorList.Select(e => e.ErrorCode));
            // Byte-for-byte equality shows the upload arrived unchanged.
            Assert.Equal(File.ReadAllBytes(sSnapshot), File.ReadAllBytes(Path.Combine(m_sDataFolder, "demo", "uploads", Path.GetFileName(sSnapshot))));
        }

        [Fact]
        public void UnreachableServiceFailsTheOperationAndEmptiesTheQueue()
        {
            // Loopback port 1, where no listener is expected, makes the CONNECT fail.
            StartEngine("http://127.0.0.1:1/PelmeviaMobileAssetService");

            Run(new IPSyncOperation { Command = (int)WtPpcUtility.IPSyncCommands.CONNECT, CommandSpecified = true });

            // With RetryCount 0 the failure lands in the operation's error list, and Run returning
            // shows the queue still ran empty.
            Assert.NotEmpty(m_completed[0].ErrorList);
        }

        private IPSyncMobile StartEngine(string sUrl)
        {
            // RetryCount 0 ends a failing operation without retries, and MaxChunkSize 4096 caps
            // the size of each transfer piece.
            m_engine = new IPSyncMobile();
            m_engine.StartIPSync(new IPSyncMobileConfiguration
            {
                ServiceURL = sUrl, ServiceLogin = "admin", ServicePassword = "admin", CompanyName = "Demo Company",
                DeviceName = "HH-01", DeviceUUID = "uuid-1", DeviceModel = "", RetryCount = 0, MaxChunkSize = 4096,
                operationCompleteCallback = op => m_completed.Add((IPSyncOperation)op),
                operationQueueEmpty = () => m_queueEmpty.Set()
            });
            return m_engine;
        }

        private void Run(params IPSyncOperation[] ops)
        {
            foreach (IPSyncOperation op in ops)
                m_engine.QueueIPSyncOperation(op);
            // Waits at most 60 seconds, so a stuck queue fails the test instead of hanging it.
            Assert.True(m_queueEmpty.WaitOne(60000), "the queue did not run empty");
        }
    }
}
