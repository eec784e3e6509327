using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml;
using System.Globalization;

using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;

using Pelmevia.Generated;

using Pelmevia.IPSyncMobile;
using Pelmevia.IPSyncMobile.IPSyncService;
using System.Linq;
using Pelmevia.DataAccess.SqlCe;


namespace Pelmevia.Mobile.PPC
{
    public class MASync
    {
        public enum MASyncWorkingState
        {
            Unknown = 0,
            Idle,
            TakingSnapshot
        }

        public enum UploadResult
        {
            Success = 0,
            Fail,
            DeviceLicenseFail
        }

        public enum MACommands
        {
            // Local commands
            LOCAL_REPLACEFILES = -100,
            LOCAL_CREATE_UPLOAD_XML = -101,

            // Server handled commands
            GET_SDF_DATA = 1000,
            GET_SQLITE_DATA = 1001,
            PUSH_TRAN = 1002,
            PROC_TRAN = 1003,
            GET_PROC_XML = 1004,
            PUSH_TRAN_STRING = 1005,

            GET_CAB_FILE = 2000,
        }

        public static IPSyncMobileSynchronousOperationManager OperationManager = null;

        public static MobileAsset.AssetTrackingService.MobileAssetService AssetService = null;
        public static string ConnectionToken = null;

        private static string XML_SNAPSHOT_PREFIX = "UP";
        private static string XML_PROCESSED_PREFIX = "DNProc";
        public static long MaxXMLStreamThreshold = 20480L;
        private static string m_sServiceUserName = null;
        private static string m_sServicePassword = null;
        private static string m_sDeviceModel = null;
        private static string m_sDeviceUUID = null;

        public static string DeviceUUID
        {
            get
            {
                if (String.IsNullOrEmpty(m_sDeviceUUID))
                {
                    // Let's see if we already have a UUID
                    string sDeviceUUID = WtPpcUtility.GetAppRegValueAsString("DeviceUUID", "");

                    if (String.IsNullOrEmpty(sDeviceUUID))
                    {
                        // Let's query the OS next
                        try
                        {
                            sDeviceUUID = DeviceInfo.GetDeviceID();
                        }
                        catch (Exception e)
                        {
                            PelmeviaLogger.Log(WtLogLevel.error, "Error getting DeviceId: " + e.ToString());
                            sDeviceUUID = "";
                        }
                    }


                    // An ID from the registry or the OS is used as is. Only a newly generated GUID
                    // is written back, so the ID stays the same across restarts.
                    if (!String.IsNullOrEmpty(sDeviceUUID))
                    {
                        m_sDeviceUUID = sDeviceUUID;
                    }
                    else
                    {
                        m_sDeviceUUID = Guid.NewGuid().ToString();
                        WtPpcUtility.SetAppRegValueAsString("DeviceUUID", m_sDeviceUUID);
                    }
                }

                return m_sDeviceUUID;
            }
        }

        private static MASyncWorkingState m_maSyncWorkingState = MASyncWorkingState.Unknown;

        public static MASyncWorkingState GetMASyncWorkingState()
        {
            return m_maSyncWorkingState;
        }

        private static void SetMASyncWorkingState(MASyncWorkingState newState)
        {
            m_maSyncWorkingState = newState;
        }

        public static void Init(string sUserName, string sPassword)
        {
            m_sServiceUserName = sUserName;
            m_sServicePassword = sPassword;
            m_sDeviceModel = String.Empty;
            String sSerialNumber = String.Empty;

            try
            {
                DeviceInfo.GetDeviceModelAndSerialNumber(ref m_sDeviceModel, ref sSerialNumber);
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Error GetDeviceModelAndSerialNumber(): " + e.ToString());
                m_sDeviceModel = String.Empty;
            }

            // Create a new instance of the operation manager, replacing any existing manager.
            
            MASync.OperationManager = new IPSyncMobileSynchronousOperationManager(
                new IPSyncMobileConfiguration
                {
                    ServiceLogin = m_sServiceUserName,
                    ServicePassword = m_sServicePassword,
                    ServiceURL = WtPpcUtility.IPSyncServiceUrl,
                    CompanyName = WtPpcUtility.COMPANY_NAME,
                    DeviceName = WtPpcUtility.DEVICE_NAME,
                    DeviceUUID = DeviceUUID,
                    DeviceModel = m_sDeviceModel,
                    ThreadLoopWait = WtConfigData.SyncWaitTime
                });
            // These local command handlers must be registered before any operation list that uses
            // LOCAL_REPLACEFILES or LOCAL_CREATE_UPLOAD_XML is run.
            MASync.OperationManager.AddFunc((int)MACommands.LOCAL_REPLACEFILES, new Func<IPSyncOperation, IPSyncOperation>(ReplaceTempFiles));
            MASync.OperationManager.AddFunc((int)MACommands.LOCAL_CREATE_UPLOAD_XML, new Func<IPSyncOperation, IPSyncOperation>(CreateUploadXml));

            // Let's always request an additional token... because our token could be bad and we would never know it.
            // If we already had a valid token, the server will just reassociate the 2 tokens to the same connection, so it's
            // safe to do.
            MASync.ConnectionToken = MASync.OperationManager.GetConnectionToken();

            {
                MASync.AssetService = new MobileAsset.AssetTrackingService.MobileAssetService();
                MASync.AssetService.Url = WtPpcUtility.MAServiceUrl;
            }
        }

        /// <summary>
        /// Ask the user for a database filter.  When successful, columns DATABASE_FILTER_ID and
        /// DATABASE_FILTER are setup in static object var WtPpcUtility.DATABASE_FILTER.  When unsuccessful, the
        /// object will retain it's default value.
        /// </summary>
        public static bool SetupDatabaseFilter()
        {
            // Always make sure we have a connection before calling any of the set up methods.
            try
            {
                
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                if (!MASync.IsAssetServiceReady())
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_CONNECT_SERVICE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    return false;
                }

                WtDualObject[] aoFilters = GetMobileFilterNames(MASync.ConnectionToken);

                // A single filter is picked without asking. An empty list clears DATABASE_FILTER
                // and fails.
                if (aoFilters.Length == 1)
                {
                    WtPpcUtility.DATABASE_FILTER = new WtDualObject { Name = aoFilters[0].Name, Id = aoFilters[0].Id };
                }
                else if (aoFilters.Length > 1)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    // There were multiple filter groups returned, so ask the user to choose one.
                    List<WtDualObject> aoLookupItems = new List<WtDualObject>();
                    for (int i = 0; i < aoFilters.Length; i++)
                    {
                        aoLookupItems.Add(new WtDualObject { Id = aoFilters[i].Id, Name = aoFilters[i].Name });
                    }

                    SelectItem entry = new SelectItem(aoLookupItems, WtLanguageStrings.SELECT_FILTER_INSTRUCTIONS);
                    DialogResult result = entry.ShowDialog();

                    // Cancelling keeps the previous DATABASE_FILTER and
                    // WtConfigData.DatabaseFilter.
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        WtPpcUtility.DATABASE_FILTER = entry.SelectedItem;
                        entry.Dispose();
                    }
                    else
                    {
                        entry.Dispose();

                        return false;
                    }
                }
                else
                {
                    WtPpcUtility.DATABASE_FILTER = new WtDualObject();

                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_SETUP_FILTER, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    return false;
                }

                WtConfigData.DatabaseFilter = WtPpcUtility.DATABASE_FILTER.Name;
                PelmeviaLogger.Log(WtLogLevel.debug, "New Database filter selected: " + WtPpcUtility.DATABASE_FILTER.Name);

            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "MASync.SetupDatabaseFilter(): " + e.ToString());
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_SETUP_FILTER + e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }

            return true;
        }

        /// <summary>
        /// Determine if the Asset Tracking Service is connected
        /// </summary>
        /// <returns>True if connected, false if not</returns>
        private static bool IsAssetServiceConnected()
        {
            Boolean bTokenValid = false;
            Boolean bConnected = false;

            try
            {
                // Just to be safe, let's make sure the service is set up first or the next call will crash
                if (MASync.AssetService != null)
                {
                    PelmeviaLogger.Log(WtLogLevel.debug, "IsAssetServiceConnected() TestConnectionToken");
                    MASync.AssetService.TestTokenConnection(MASync.ConnectionToken, out bTokenValid, out bConnected);
                    if (bTokenValid && bConnected)
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Unable to successfully connect to the Asset Service: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Establish a connection to the Asset Tracking service so other method calls will succeed
        /// </summary>
        /// <returns>True if the process was successful, false if not</returns>
        private static bool ConnectAssetService()
        {
            Boolean bSuccess = false;
            try
            {
                if (MASync.AssetService != null)
                {
                    MobileAsset.AssetTrackingService.PelmeviaError oLoginError = null;
                    int iDatabaseId = 0;
                    Boolean bDatabaseIdSpecified = false;

                    PelmeviaLogger.Log(WtLogLevel.debug, String.Format("ConnectAssetService()  LoginToDatabase: {0}, {1}, {2}, {3}, {4}",
                        m_sServiceUserName, WtPpcUtility.DEVICE_NAME, m_sDeviceModel, WtPpcUtility.COMPANY_NAME, DeviceUUID));

                    MASync.AssetService.LoginToDatabase(MASync.ConnectionToken, m_sServiceUserName, m_sServicePassword,
                                        WtPpcUtility.DEVICE_NAME, DeviceUUID, "WindowsMobile",
                                        m_sDeviceModel, WtPpcUtility.COMPANY_NAME, out iDatabaseId, out bDatabaseIdSpecified, out oLoginError);

                    if (oLoginError == null)
                    {
                        // Login counts as success only when the database ID comes back (its
                        // Specified flag is true) and is positive. Any other combination returns false.
                        if (bDatabaseIdSpecified && iDatabaseId>0)
                        {
                            bSuccess = true;
                        }
                    }
                    else
                        WtPpcUtility.LogServiceError("ConnectAssetService()", oLoginError);
                }

                return bSuccess;
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "ConnectAssetService() :" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Determines if the asset service is connected.  If not, connect.
        /// </summary>
        /// <returns></returns>
        public static Boolean IsAssetServiceReady()
        {
            // With no connection token from Init, the service is never treated as ready and no
            // login is attempted.
            if (String.IsNullOrEmpty(MASync.ConnectionToken))
                return false;

            if (MASync.IsAssetServiceConnected())
                return true;

            // Is service connected?  If not, let's try to connect
            return MASync.ConnectAssetService();
        }


        #region Service Functions

        /// <summary>
        /// Get the mobile filters for this user.
        /// </summary>
        private static WtDualObject[] GetMobileFilterNames(string sToken)
        {

            try
            {
                MobileAsset.AssetTrackingService.PelmeviaError out_oPelmeviaError = null;

                MobileAsset.AssetTrackingService.WtDualObject[] aoFilters =
                    MASync.AssetService.GetMobileFilterNames(sToken, out out_oPelmeviaError);

                if ((aoFilters != null) && (aoFilters.Count() > 0))
                {
                    int i = 0;
                    WtDualObject[] aoReturnFilters = new WtDualObject[aoFilters.Count()];

                    foreach (MobileAsset.AssetTrackingService.WtDualObject oFilter in aoFilters)
                    {
                        aoReturnFilters[i] = new WtDualObject { Id = oFilter.Id, Name = oFilter.Name };

                        // This bound stops the copy at the array length.
                        if (++i == aoFilters.Count())
                            break;
                    }

                    return aoReturnFilters;
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "Error getting user's filters: " + e.ToString());
            }

            // Null, empty and failed calls all return an empty array, so callers can test Length
            // without a null check.
            return new WtDualObject[0];
        }

        /// <summary>
        /// Gets the current server time
        /// </summary>
        public static DateTime GetServiceTime()
        {
            DateTime dtServiceTime;
            Boolean bSuccessful = false;

            try
            {
                MASync.AssetService.GetServiceTime(out dtServiceTime, out bSuccessful);
                if (bSuccessful)
                    return dtServiceTime;
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetServiceTime(): " + e.Message);
            }

            // DateTime.MinValue means the server time could not be read.
            return DateTime.MinValue;
        }
        #endregion

        public static void ShutDown()
        {
            // Might take some time... so let's set the hourglass
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (MASync.OperationManager != null)
                    MASync.OperationManager.ShutDown();
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "Shutdown OperationManager: " + e.ToString());
            }

            try
            {
                if (MASync.AssetService != null)
                    MASync.AssetService.Dispose();
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "Shutdown AssetService: " + e.ToString());
            }

            Cursor.Current = oldCursor;
        }

        private static void DeletePreviousUploads()
        {
            try
            {
                System.IO.DirectoryInfo udi = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME));
                System.IO.FileInfo[] afi = udi.GetFiles("*.xml");
                foreach (System.IO.FileInfo fi in afi)
                {
                    // Only files starting with the snapshot prefix are deleted. Other XML files in
                    // the database folder are kept.
                    if (fi.Name.StartsWith(XML_SNAPSHOT_PREFIX) && fi.Extension.Equals(".xml"))
                    {
                        PelmeviaLogger.Log(WtLogLevel.debug, "deleting previous upload snapshot. Deleting " + fi.Name);
                        fi.Delete();
                    }
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, e.ToString());
            }
        }

        /// <summary>
        /// Determines if something marked the sdf file as dirty (needs to be uploaded).
        /// </summary>
        /// <returns></returns>
        public static Boolean IsDirtyTransactionFile()
        {
            return (WtConfigData.IsSdfDirty || MASync.AreTransactionsDirty());
        }

        /// <summary>
        /// Determines if any database transactions are already in transit.  In this state, the sdf file cannot be overwritten 
        /// as its files will be altered when the upload completes
        /// </summary>
        /// <returns></returns>
        private static Boolean AreTransactionsInTransit()
        {
            List<string> listTables = GetTablesToSync(WtPpcUtility.cn);

            return DoTransactionsExistWithStatus(listTables, WtPpcUtility.cn, null, WtSyncStatus.InTransit);
        }

        /// <summary>
        /// Determines if any database transactions are marked as dirty (waiting to be uploaded).
        /// </summary>
        /// <returns></returns>
        private static Boolean AreTransactionsDirty()
        {
            List<string> listTables = GetTablesToSync(WtPpcUtility.cn);

            return DoTransactionsExistWithStatus(listTables, WtPpcUtility.cn, null, WtSyncStatus.Dirty);
        }

        /// <summary>
        /// Determine if any records exist in a list of tables with a sync_status column, where the sync_status value is the 
        /// same as the status parameter.
        /// </summary>
        /// <param name="listTables"></param>
        /// <param name="conn"></param>
        /// <param name="tran"></param>
        /// <param name="syncStatus"></param>
        /// <returns></returns>
        private static Boolean DoTransactionsExistWithStatus(List<string> listTables, SqlCeConnection conn, SqlCeTransaction tran, WtSyncStatus syncStatus)
        {
            Boolean bSomethingHappened = false;

            try
            {
                foreach (string sTable in listTables)
                {
                    WtSqlSelect sqlSelect = new WtSqlSelect();
                    sqlSelect.AddFromTable(sTable);
                    sqlSelect.AddSelectColumn("*");
                    // One matching row is enough, so only one is fetched per table. The first
                    // table with a match ends the scan.
                    sqlSelect.MaxRows = 1;

                    sqlSelect.AddWhereCriteria("sync_status", "=", (int)syncStatus);
                    WtSqlResults oResultSet = sqlSelect.ExecuteSql(conn, tran);
                    
                    if (oResultSet.RowCount > 0)    // There was a record that met this condition
                    {
                        bSomethingHappened = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // A query error is logged and reported as false, meaning no rows have that status.
                PelmeviaLogger.Log(WtLogLevel.error, "DoTransactionsExistWithStatus(): " + e.Message);
            }

            return bSomethingHappened;
        }

        /// <summary>
        /// Download the device database from the server
        /// </summary>
        public static Boolean GetData(bool bOverwrite)
        {
            Boolean bSuccess = false;

            // The download is allowed if overwrite is requested, or if nothing is dirty and
            // nothing is in transit. Otherwise it is refused.
            if (bOverwrite || (!IsDirtyTransactionFile() && !MASync.AreTransactionsInTransit()))
            {
                try
                {
                    bSuccess = _GetData();
                }
                catch (Exception e)
                {
                    PelmeviaLogger.Log(WtLogLevel.debug, string.Format("Error downloading data:{0}", e.Message));
                }
            }
            else
            {
                MessageBox.Show(WtLanguageStrings.IPSYNC_TRANX_PENDING_CANNOT_DOWNLOAD, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                PelmeviaLogger.Log(WtLogLevel.debug, "transaction file is dirty.");
            }//end if sync isn't dirty
            return bSuccess;
        }

        public static IPSyncOperation ReplaceTempFiles(IPSyncOperation op)
        {
            IPSyncOperation opError = op;
            
            // Need to unlock this database to be able to work with its file system
            if (!WtPpcUtility.CloseDatabaseConnection())
            {
                Pelmevia.IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref opError, new PelmeviaError {ErrorDesc = "Error closing connection."});
            }

            try
            {
                WtPpcUtility.RemoveFileReadOnlyAttribute(WtPpcUtility.PPC_SDF_PATH_FILENAME);
                FileInfo fiNewFile = new FileInfo(Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), "MobileAssetDb_temp.sdf"));
                // MoveTo throws if the target already exists. That ends up in the catch below and
                // is recorded as an operation error.
                fiNewFile.MoveTo(WtPpcUtility.PPC_SDF_PATH_FILENAME);

                // Reconnect the database
                WtPpcUtility.SetupDatabaseConnection();

            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "exception in ReplaceTempFiles : " + e.Message);
                Pelmevia.IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref opError, new PelmeviaError { ErrorDesc = "Error copying files: " + e.Message });
            }

            return opError;
        }

        private static bool _GetData()
        {
            bool bSuccess = false;

            List<IPSyncOperation> operations = new List<IPSyncOperation>();

            // Need to connect to the service
            IPSyncOperation op = new IPSyncOperation();
            op.Command = (Int32)WtPpcUtility.IPSyncCommands.CONNECT;
            op.CommandSpecified = true;
            op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
            operations.Add(op);

            // Download the sdf data
            op = new IPSyncOperation();
            // The download goes to a temp file first. The live database is replaced only by the
            // LOCAL_REPLACEFILES step after this one.
            op.DeviceFileName = Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), "MobileAssetDb_temp.sdf");
            op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.ProcessRequest;
            op.DataTransferDirectionSpecified = true;
            op.Command = (Int32)MASync.MACommands.GET_SDF_DATA;
            op.CommandSpecified = true;
            op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_GET_MOBILE_ASSET_DATA;
            op.InCommandBytes = WtPpcUtility.DATABASE_FILTER.Name;
            operations.Add(op);

            // Copy the new file over the old file.
            op = new IPSyncOperation();
            op.Command = (Int32)MASync.MACommands.LOCAL_REPLACEFILES;
            op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.LocalClientOperation;
            op.DataTransferDirectionSpecified = true;
            op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_COPYING;
            operations.Add(op);

            // Execute these operations.
            OperationManager.AllowRetry = true;
            OperationManager.AutoClose = false;
            OperationManager.Title = WtLanguageStrings.MOBILEASSET_PPC_DOWNLOAD;
            OperationManager.OperationsCompleteText = WtLanguageStrings.IPSYNC_DOWNLOAD_SUCCESS;
            OperationManager.ShowConnectionStatus = false;
            OperationManager.DoOperation(operations);

            // Last-download time, stored credentials, privileges and language strings are
            // refreshed only when every operation succeeded.
            if (!OperationManager.HasErrors())
            {
                WtConfigData.LastDownload = DateTime.Now;

                // Any task needed by uploadchecker, should go into this executable.
                WtUploadChecker.UploadHasBeenFinished();

                UpdateDatabaseInfoToSdf();

                // Initialize local variables from the config data
                WtPpcUtility.ResetPrivilegesAndOptions();

                // Reload Language strings from the database so translation tables are current
                WtPpcUtility.PopulateLanguageStrings();

                bSuccess = true;
            }
            return bSuccess;
        }

        /// <summary>
        /// Fetch the new .cab file from the ipsync service
        /// </summary>
        public static Boolean GetCABFile()
        {
            try
            {
                List<IPSyncOperation> operations = new List<IPSyncOperation>();

                // Need to connect to the service
                IPSyncOperation op = new IPSyncOperation();
                op.Command = (Int32)WtPpcUtility.IPSyncCommands.CONNECT;
                op.CommandSpecified = true;
                op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
                operations.Add(op);

                // Download the .cab file
                op = new IPSyncOperation();
                op.DeviceFileName = WtPpcUtility.PPC_CAB_FILE_PATH;
                op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.ProcessRequest;
                op.DataTransferDirectionSpecified = true;
                op.Command = (Int32)MASync.MACommands.GET_CAB_FILE;
                op.CommandSpecified = true;
                op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_GET_CAB_FILE;
                operations.Add(op);

                // Execute these operations.
                OperationManager.AllowRetry = true;
                OperationManager.AutoClose = false;
                OperationManager.Title = WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE;
                OperationManager.OperationsCompleteText = WtLanguageStrings.IPSYNC_DOWNLOAD_CAB_SUCCESS;
                OperationManager.ShowConnectionStatus = false;
                OperationManager.DoOperation(operations);

                if (!OperationManager.HasErrors())
                    return true;
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetCABFile(): " + e.ToString());
            }

            return false;
        }

        private static void UpdateDatabaseInfoToSdf()
        {
            try
            {
                // Recreating a record on this table should be "safe" because the old record should already have been deleted.
                WtParm sqlParm = new WtParm();

                sqlParm.DbName = WtPpcUtility.COMPANY_NAME;
                sqlParm.DbUserName = m_sServiceUserName;
                // The password is stored encrypted in the downloaded database together with the
                // user name and the chosen filter.
                sqlParm.DbPassword = PelmeviaCrypt.Encrypt(m_sServicePassword);
                sqlParm.DbFilter = WtPpcUtility.DATABASE_FILTER.Name;

                sqlParm.Update(WtPpcUtility.cn, null);
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "UpdateDatabaseInfoToSdf(): " + e.Message);
            }
        }

        public static IPSyncOperation CreateUploadXml(IPSyncOperation op)
        {
            try
            {
                String sServerFileName = op.DeviceFileName;

                op.ProgressPercent = 5;
                OperationManager.OnOperationProgress(op);

                // Remove the previous snapshot xml upload file
                DeletePreviousUploads();

                op.ProgressPercent = 10;
                OperationManager.OnOperationProgress(op);


                // The path given here is the upload file name that PutData set on this operation
                // and on the PUSH_TRAN step that follows it.
                if (CreateXMLSnapshot(WtPpcUtility.cn, sServerFileName, op))
                {
                    op.ProgressPercent = 100;
                    OperationManager.OnOperationProgress(op);
                }
                else
                {
                	Pelmevia.IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref op, new PelmeviaError { ErrorDesc = "Error creating snapshot." });
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "CreateUploadXml() : " + e.Message);
            	Pelmevia.IPSyncMobile.IPSyncMobile.AddPelmeviaError(ref op, new PelmeviaError { ErrorDesc = "Error creating snapshot: " + e.Message });

            }

            return op;
        }

        public static UploadResult Upload()
        {
            UploadResult uploadResult = UploadResult.Fail;

            try
            {
                // With nothing dirty, no upload is attempted and the result is Fail, not Success.
                if (IsDirtyTransactionFile())
                {
                    uploadResult = PutData();
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Upload error: " + ex.ToString());
                uploadResult = UploadResult.Fail;
            }

            return uploadResult;
        }

        public static UploadResult PutData()
        {
            UploadResult uploadResult = UploadResult.Fail;

            try
            {
                List<IPSyncOperation> operations = new List<IPSyncOperation>();

                // Every snapshot gets a unique name starting with XML_SNAPSHOT_PREFIX.
                // DeletePreviousUploads removes files by that prefix, so the prefix must stay the
                // same in both places.
                string newFileNamePrefix = Guid.NewGuid().ToString().Replace("-", "") + ".xml";
                string newFilePathName = Path.Combine(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), String.Format(XML_SNAPSHOT_PREFIX + "{0}", newFileNamePrefix));

                // First Op always connects
                IPSyncOperation op = new IPSyncOperation();
                op.Command = (Int32)WtPpcUtility.IPSyncCommands.CONNECT;
                op.CommandSpecified = true;
                op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_CONNECTING;
                operations.Add(op);

                // Create the snapshot xml
                op = new IPSyncOperation();
                op.Command = (Int32)MASync.MACommands.LOCAL_CREATE_UPLOAD_XML;
                op.CommandSpecified = true;
                op.DeviceFileName = newFilePathName;
                op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_PROCESSING;
                operations.Add(op);

                // Upload the snapshot xml
                op = new IPSyncOperation();
                op.DeviceFileName = newFilePathName;
                op.DataTransferDirection = IPSyncOperationIPSyncDataTransferDirection.Upload;
                op.DataTransferDirectionSpecified = true;
                op.Command = (Int32)MASync.MACommands.PUSH_TRAN;
                op.CommandSpecified = true;
                op.OperationName = WtLanguageStrings.IPSYNC_PROGRESS_UPLOADING;
                operations.Add(op);

                // Retry is off for uploads. Uploads run with AllowRetry = false, unlike the
                // downloads in _GetData and GetCABFile.
                OperationManager.AllowRetry = false;
                OperationManager.AutoClose = true;
                OperationManager.Title = WtLanguageStrings.MOBILEASSET_PPC_UPLOAD;
                OperationManager.ShowConnectionStatus = false;

                OperationManager.DoOperation(operations);

                bool opSuccess = true;
                bool bLicenseError = false;

                if (OperationManager.HasErrors())
                {
                    opSuccess = false;

                    // If there are errors, and only should be one since we don't support async uploads, see if it is because we need to validate our license
                    // This error code is returned as a warning
                    foreach (PelmeviaError oError in OperationManager.OperationResult.ErrorList)
                    {
                        // These error codes are treated as device license warnings. They set the
                        // device to be validated again instead of failing the upload outright.
                        if ((oError.ErrorCode == 99) ||
                            ((oError.ErrorCode >= 2) && (oError.ErrorCode <= 7)) ||
                            ((oError.ErrorCode >= 10) && (oError.ErrorCode <= 12)) ||
                            (oError.ErrorCode == 20)) 
                        {
                            // Flag the device so it gets validated again.
                            WtPpcUtility.NeedToValidateDevice = true;
                            bLicenseError = true;
                            break;
                        }
                    }

                    //We will ignore the previous license error because the upload was successful
                    if (bLicenseError && (OperationManager.OperationResult.ErrorList.Length == 1))
                        opSuccess = true;
                }

                if (opSuccess)
                {
                    // On success, only InTransit rows become UploadSuccess. Rows that turned Dirty
                    // during the upload stay Dirty.
                    SetSyncStatus(WtSyncStatus.InTransit, WtSyncStatus.UploadSuccess);

                    WtConfigData.IsSdfDirty = false;
                    WtUploadChecker.UploadHasBeenFinished();

                    if (bLicenseError)
                        uploadResult = UploadResult.DeviceLicenseFail;
                    else
                        uploadResult = UploadResult.Success;
                }
                else
                {
                    // On failure, the InTransit rows go back to Dirty so the next Upload sends
                    // them again.
                    SetSyncStatus(WtSyncStatus.InTransit, WtSyncStatus.Dirty);
                }

            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "PutData(): " + e.ToString());
                uploadResult = UploadResult.Fail;
            }

            return uploadResult;
        }

        /// <summary>
        /// Create a snapshot xml for upload.
        /// </summary>
        /// <param name="cecon"></param>
        /// <param name="sXmlOutputPath"></param>
        /// <returns></returns>
        private static Boolean CreateXMLSnapshot(SqlCeConnection cecon, string sXmlOutputPath, IPSyncOperation op)
        {
            Boolean bGoodSnapshot = false;

            if (CreateXMLSnapshot_RowByRow(cecon, sXmlOutputPath, op))
                bGoodSnapshot = true;

            PelmeviaLogger.Log(WtLogLevel.debug, String.Format("snapshot is {0}: {1}", (bGoodSnapshot ? "valid" : "invalid"), sXmlOutputPath));

            return bGoodSnapshot;
        }

        /// <summary>
        /// This handles large xml output for large databases.
        /// </summary>
        /// <param name="cecon"></param>
        /// <param name="sXmlOutputPath"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        private static Boolean CreateXMLSnapshot_RowByRow(SqlCeConnection cecon, string sXmlOutputPath, IPSyncOperation op)
        {
            Boolean bSomethingHappened = true;

            SetMASyncWorkingState(MASyncWorkingState.TakingSnapshot);

            try
            {
                /*
                 * This set is used to track xml fields offline primary keys where we have "synthetic"
                 * (currently <0) primary keys. For tables where we want to send the offline generated guid for those records,
                 * we have to send back the guid in the response xml so we can assign the guids when the server makes data changes.
                 * 
                 * [table] => id's ...
                 * (do this for each field that is a trackable ID field (except for the parent table itself)
                 * for table 'assets', we want to track down all the possible asset id's referenced in the snapshot
                 * 
                 * Produces these in the output xml (after the dataset):
                 * 
                 *  <MappingGuids>
                 *      <assets>
                 *          <mapping>
                 *              <id>-65</id>
                 *              <guid>CB1FAA3B-BE2C-4f17-A11B-17E9931129BE</guid>
                 *          </mapping>
                 *      <assets>
                 *      <another_table>
                 *          ...
                 *  </MappingGuids>
                 */
                List<string> tablesToSync = GetTablesToSync(cecon);
                Boolean bSomeoneElsesTran = false;

                // The check for in-transit rows and the Dirty to InTransit flip share one
                // RepeatableRead transaction. Without that, a second snapshot could start between
                // the check and the update.
                using (SqlCeTransaction tran = cecon.BeginTransaction(IsolationLevel.RepeatableRead))
                {
                    // Don't continue if there are already some records in this status.  There can be only one snapshot at a time.
                    bSomeoneElsesTran = DoTransactionsExistWithStatus(tablesToSync, cecon, tran, WtSyncStatus.InTransit);

                    // A previous snapshot still InTransit blocks this one. PutData or the catch
                    // below must move those rows to UploadSuccess or Dirty first.
                    if (bSomeoneElsesTran)
                    {
                        // Gotta rollback first, no one is changing data at this point
                        tran.Rollback();
                        PelmeviaLogger.Log(WtLogLevel.debug, "Not continuing with this snapshot because there some records are already marked as in-transit.");
                        bSomethingHappened = false;
                    }
                    else
                    {
                        // Every row marked InTransit here is what the snapshot exports below. Rows
                        // that become Dirty after this commit wait for the next upload.
                        SetSyncStatus(WtSyncStatus.Dirty, WtSyncStatus.InTransit, tablesToSync, tran);

                        tran.Commit();
                    }
                }

                op.ProgressPercent = 15;
                OperationManager.OnOperationProgress(op);

                if (bSomethingHappened)
                {
                    PelmeviaLogger.Log(WtLogLevel.debug, "Creating snapshot..");

                    // ToList makes a copy, so the Add and Remove calls below do not change
                    // tablesToSync, which the export loop still uses.
                    List<string> tablesXMLSync = tablesToSync.ToList();
                    if (!tablesXMLSync.Contains("assets"))
                    {
                        tablesXMLSync.Add("assets");
                    }
                    
                    // Exclude tables that aren't processed on the server side
                    tablesXMLSync.Remove("asset_edit_history");
                    tablesXMLSync.Remove("trans");
                    tablesXMLSync.Remove("DCF_value");

                    Dictionary<string, string> primaryKeyColumns
                        = WtPpcUtility.GetPrimaryKeyColumns(tablesXMLSync);

                    // Specify all tables that have embedded primary keys where the parent table id is not a single column i.e., (-1).+
                    primaryKeyColumns.Add("other_location_id", "locations");
                    primaryKeyColumns.Add("parent_id", "assets");

                    Dictionary<string, List<int>> syntheticIDreferences = new Dictionary<string, List<int>>();

                    CultureInfo cultureInfo = new CultureInfo("en-US");

                    // The default culture doesn't have a standard date separator on the phone
                    cultureInfo.DateTimeFormat.DateSeparator = "/";
                    cultureInfo.DateTimeFormat.TimeSeparator = ":";

                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
                    settings.Indent = true;

                    XmlWriter xmlout = XmlWriter.Create(sXmlOutputPath, settings);
                    xmlout.WriteStartDocument();
                    xmlout.WriteStartElement("Snapshot");

                    xmlout.WriteStartElement("Properties");
                    xmlout.WriteElementString("DeviceType", "WindowsMobile");
                    xmlout.WriteElementString("AppVersionNumber", WtLanguageStrings.APPLICATION_VERSIONNUMBER);
                    xmlout.WriteEndElement();

                    xmlout.WriteStartElement("NewDataSet");

                    op.ProgressPercent = 20;
                    OperationManager.OnOperationProgress(op);

                    // This loop walks tablesToSync, not tablesXMLSync. "assets" was removed by
                    // GetTablesToSync, so asset rows are never exported in NewDataSet.
                    // tablesXMLSync only decides which primary-key columns can be mapped to GUIDs.
                    foreach (string sPrefix in tablesToSync)
                    {
                        string sXmlNode = "sdf_" + sPrefix;
                        string sQuery = String.Format("select * from {0} where sync_status = {1}", sPrefix, (int)WtSyncStatus.InTransit);

                        using (SqlCeCommand cmd = new SqlCeCommand(sQuery, cecon))
                        using (SqlCeDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                xmlout.WriteStartElement(sXmlNode);

                                // process on a record by record basis.
                                for (int i = 0; i < dr.FieldCount; i++)
                                {
                                    try
                                    {
                                        Type dataFieldType = dr.GetFieldType(i);

                                        // Check for a binary field
                                        if (dataFieldType == typeof(byte[]))
                                        {
                                            if (!dr.IsDBNull(i))
                                            {
                                                // save the datafield as binary data and transform to base64 string
                                                xmlout.WriteRaw(
                                                    String.Format("<{0}>{1}</{0}>"
                                                    , dr.GetName(i)
                                                    , Convert.ToBase64String((Byte[])dr[i])));
                                                    // Progress is capped below 90 per binary field so
                                                    // the fixed 95 and 100 marks still come after it. A
                                                    // row with many blobs can still push it up to 90.
                                                    if (op.ProgressPercent < 90) op.ProgressPercent += 1;
                                                OperationManager.OnOperationProgress(op);
                                            }
                                        }
                                        else if (!dr.IsDBNull(i) && !String.IsNullOrEmpty(dr[i].ToString()))  // strip off empty strings
                                        {
                                            String sColumnName = dr.GetName(i);

                                            if (dataFieldType == typeof(DateTime))
                                            {
                                                // The format uses a fixed culture with forced "/"
                                                // and ":" so the server can parse dates the same way
                                                // on any device locale. For example, 3 Jan 2024
                                                // 14:05:09 becomes 01/03/2024 14:05:09.
                                                xmlout.WriteElementString(sColumnName,
                                                    ((DateTime)dr[i]).ToString( "MM/dd/yyyy HH:mm:ss", 
                                                    cultureInfo ));
                                            }
                                            else
                                            {
                                                xmlout.WriteElementString(sColumnName, (dr[i]).ToString());
                                            }

                                            // Keep track of the synthetic ID's coming from this dataset, so we can match the guids later.
                                            // Specify the ID column names here that are not the parent primary key (i.e., -1)
                                            if ((dataFieldType == typeof(int)) &&
                                                (sColumnName.Contains("_id")))
                                            {
                                                // Record all id's for ids referred to in the snapshot that are not the unique identifier for the parent row.
                                                int id = dr.GetInt32(i);
                                                // Only negative IDs in columns known to
                                                // primaryKeyColumns are collected. A negative ID in
                                                // a column with no owning table is written to the
                                                // XML but gets no mapping.
                                                if (id < 0 && primaryKeyColumns.ContainsKey(sColumnName))
                                                {
                                                    /*
                                                     * [assets][-1], [assets][-2] ...
                                                     */
                                                    if (sColumnName == "other_location_id")
                                                    {
                                                        // The key is renamed to the column name of the
                                                        // owning table, which is then used in the mapping
                                                        // SELECT below. For example, other_location_id = -3
                                                        // is looked up as locations.location_id = -3.
                                                        sColumnName = "location_id";
                                                    }

                                                    if (sColumnName == "parent_id")
                                                    {
                                                        sColumnName = "asset_id";
                                                    }
                                                    
                                                    AddToDictionary(syntheticIDreferences, sColumnName, id);
                                                }                                                        
                                            }
                                        }
                                    }
                                    catch (Exception rex)
                                    {
                                        // A bad column is logged and skipped, and the row is still
                                        // closed. The snapshot stays well-formed but can lack that
                                        // field.
                                        PelmeviaLogger.Log(WtLogLevel.error, "CreateXMLSnapshot_RowByRow(): " + rex.Message);
                                    }
                                }

                                xmlout.WriteEndElement();
                            }
                        }

                        // Each table adds 4 until it passes 86. Together with the +1 per blob,
                        // this keeps progress below the 95 written after MappingGuids.
                        if (op.ProgressPercent < 86) op.ProgressPercent += 4;
                        OperationManager.OnOperationProgress(op);
                    }

                    xmlout.WriteEndElement();

                    // Output the mapping section retrieving the guid of each PK we come across that is < 0
                    xmlout.WriteStartElement("MappingGuids");

                    foreach (KeyValuePair<string, List<int>> foreignKeyTableColumns in syntheticIDreferences)
                    {
                        string sForeignKeyColumnName = foreignKeyTableColumns.Key;
                        string[] arrIDs = foreignKeyTableColumns.Value.Select(id => id.ToString()).ToArray();

                        // The IDs are batched 100 per IN clause. With exactly 200 IDs the loop
                        // runs i = 0, 1, 2. The third batch is empty and the break below stops it.
                        for (int i = 0; i <= ((arrIDs.Count() / 100)); i++)
                        {
                            WtSqlSelect mapSelect = new WtSqlSelect();
                            mapSelect.AddFromTable(primaryKeyColumns[foreignKeyTableColumns.Key]);
                            mapSelect.AddSelectColumn(sForeignKeyColumnName);
                            mapSelect.AddSelectColumn("guid");

                            string sListOfIDs = String.Join(",", arrIDs.Skip(i * 100).Take(100).ToArray());

                            // This happens on the extra iteration when the ID count is an exact
                            // multiple of 100. Without the break it would write an empty table
                            // element.
                            if (sListOfIDs.Equals(""))
                                break;

                            mapSelect.AddWhereCriteria(sForeignKeyColumnName, "IN", "(" + sListOfIDs + ")", false);

                            WtSqlResults queryResult = mapSelect.ExecuteSql(cecon, null);

                            // assets / id / guid / id / guid/ / id / guid ....
                            // 2 columns per row, no point duplicating the node string twice for each row so close it after the result loop

                            xmlout.WriteStartElement(primaryKeyColumns[foreignKeyTableColumns.Key]);

                            for (int k = 0; k < queryResult.GetRowCount(); k++)
                            {
                                xmlout.WriteStartElement("mapping");
                                xmlout.WriteElementString("id", queryResult.GetValueAsString(0, k));
                                xmlout.WriteElementString("guid", queryResult.GetValueAsString(1, k));
                                xmlout.WriteEndElement();
                            }

                            xmlout.WriteEndElement();
                        }
                    }

                    op.ProgressPercent = 95;
                    OperationManager.OnOperationProgress(op);

                    xmlout.WriteEndElement();

                    xmlout.WriteEndElement();
                    xmlout.WriteEndDocument();

                    xmlout.Flush();
                    xmlout.Close();
                }
            }
            catch (System.Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error,"exception in CreateXMLSnapshot: " + e.ToString());

                // We were creating the snapshot when the exception happened, so roll back our state as InTransit
                SetSyncStatus(WtSyncStatus.InTransit, WtSyncStatus.Dirty);
        
                bSomethingHappened = false;
            }
            finally
            {
                // The state goes back to Idle on every exit path, including the in-transit early
                // return and exceptions.
                SetMASyncWorkingState(MASyncWorkingState.Idle);
            }

            return bSomethingHappened;
        }

        /// <summary>
        /// Update or add a value to a dictionary and insert a list of identities
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <param name="id"></param>
        private static void AddToDictionary(Dictionary<string, List<int>> dict, String key, int id)
        {
            // The IDs are appended without removing duplicates. The same ID can appear more than
            // once in the IN list, which is harmless for the query.
            if (dict.ContainsKey(key))
            {
                dict[key].Add(id);
            }
            else
            {
                List<int> ids = new List<int>();
                ids.Add(id);

                dict.Add(key, ids);
            }
        }

        /// <summary>
        /// Access the database and retrieve list of tables
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        private static List<string> GetTablesToSync(SqlCeConnection sqlConn)
        {
            // Add tables to this list ...
            List<string> listTables = new List<string>();
            try
            {
                WtSqlSelect sqlSelect = new WtSqlSelect();
                sqlSelect.Distinct = true;
                sqlSelect.AddFromTable("information_schema.columns");
                sqlSelect.AddSelectColumn("table_name");
                // Every table that has a sync_status column takes part in sync, so a new table
                // with that column joins automatically.
                sqlSelect.AddWhereCriteria("column_name = N'sync_status'");

                WtSqlResults resultSet = sqlSelect.ExecuteSql(sqlConn, null);
                for (int row = 0; row < resultSet.GetRowCount(); row++)
                {
                    listTables.Add(resultSet.GetValueAsString(0, row));
                }

                // "assets" is left out of the sync list even if it has sync_status, so its status
                // is never changed here. Its rows are not exported, and it appears only as a GUID
                // mapping table.
                listTables.Remove("assets");
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetTablesToSync(): " + e.ToString());
            }

            return listTables;
        }

        /// <summary>
        /// Set the sync status in the database and requires query to the database to determine status for each table.
        /// </summary>
        /// <param name="currentStatus"></param>
        /// <param name="newStatus"></param>
        public static void SetSyncStatus(WtSyncStatus currentStatus, WtSyncStatus newStatus)
        {
            List<string> listTables = GetTablesToSync(WtPpcUtility.cn);
            SetSyncStatus(currentStatus, newStatus, listTables, null);
        }
        /// <summary>
        /// Set the sync status in the database
        /// </summary>
        /// <param name="currentStatus"></param>
        /// <param name="newStatus"></param>
        /// <param name="listTables"></param>
        private static void SetSyncStatus(WtSyncStatus currentStatus, WtSyncStatus newStatus, List<string> listTables, SqlCeTransaction sqlTran)
        {
            try
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "Setting sync status: from " + currentStatus.ToString() + " to " + newStatus.ToString() + ".");
                foreach (string sTable in listTables)
                {
                    WtSqlUpdate sqlUpdate = new WtSqlUpdate();
                    sqlUpdate.SetTableName(sTable);
                    sqlUpdate.AddColumnValue("sync_status", (int)newStatus);
                    sqlUpdate.AddWhereCriteria("sync_status", "=", (int)currentStatus);
                    // This always runs on WtPpcUtility.cn, whatever connection the caller used.
                    // With sqlTran set it must be the same connection the transaction belongs to.
                    sqlUpdate.ExecuteSql(WtPpcUtility.cn, sqlTran);
                }
            }
            catch (Exception e)
            {
                // A failure partway leaves earlier tables updated and later ones unchanged, unless
                // the caller's transaction is rolled back.
                PelmeviaLogger.Log(WtLogLevel.error, "SetSyncStatus(): " + e.ToString());
            }
        }
    }

}
