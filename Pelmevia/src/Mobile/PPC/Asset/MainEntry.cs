/*
 * Starts the Pocket PC asset application and runs its main form. Startup checks the registry
 * install path against the assembly location, makes sure the Database and Log folders exist, and
 * stops if more than one process named like the app is running. It then reads service.config to
 * choose a logon mode. The main form runs only when logon leaves an open database connection and a
 * logged-on user. StartMainApp reruns the form for filter, database and licence switches, and
 * CloseApp shuts down sync and the database before exiting, launching a downloaded CAB first if
 * asked. State passes between these steps through static fields on WtPpcUtility, WtConfigData and
 * WtMobileUtility.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data;
using OpenNETCF.Windows.Forms;
using System.Xml.Linq;
using System.Diagnostics;

using Pelmevia.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Asset
{
    public class MainEntry
    {
        /// <summary>
        /// The assembly location is used as a file path, and a trailing backslash is added so callers can append
        /// file names directly. For example, "\Program Files\App" becomes "\Program Files\App\".
        /// </summary>
        public static string GetAppPath()
        {
            string sAppInstallPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!sAppInstallPath.EndsWith("\\"))
                sAppInstallPath += "\\";

            return sAppInstallPath;
        }

        /// <summary>
        /// Reads connection.cfg from the app folder and keeps everything up to and including the
        /// last backslash. For example, "\Storage Card\Data\ma.sdf" gives "\Storage Card\Data\",
        /// and any file name or trailing newline after that backslash is dropped. A path that
        /// matches the app path (ignoring case) is returned without an existence check. A different
        /// path is returned only if that directory exists, otherwise empty. Exceptions are
        /// swallowed and whatever value was assigned so far is returned.
        /// </summary>
        private static string GetDataInstallPath(string sAppInstallPath)
        {
            string sDataInstallPath = "";
            try
            {
                if (sAppInstallPath != "")
                {
                    string sConnectionFileName = "connection.cfg";
                    FileInfo connfi = new FileInfo((sAppInstallPath + sConnectionFileName));

                    if (connfi.Exists)
                    {
                        StreamReader sr = connfi.OpenText();
                        string sLine = sr.ReadToEnd();
                        sr.Close();

                        if (sLine != "")
                        {
                            int i = sLine.LastIndexOf("\\");
                            if (i >= 0)
                            {
                                sDataInstallPath = ((sLine).Substring(0, i + 1));
                                if (string.Compare(sDataInstallPath, sAppInstallPath, true) != 0)
                                {
                                    // Check if the data directory exists
                                    DirectoryInfo di = new DirectoryInfo(sDataInstallPath);
                                    if (!di.Exists)
                                        sDataInstallPath = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return sDataInstallPath;
        }

        /// <summary>
        /// Looks only at direct children of xEle and takes the first one with the name. A missing
        /// element gives null, not empty, so callers must treat null and "" alike, as the
        /// string.IsNullOrEmpty checks in Main do.
        /// </summary>
        static private string GetValueFromXElement(XElement xEle, string sElement)
        {
            XElement e = xEle.Element(sElement);
            if (e != null)
                return e.Value;
            else
                return null;
        }

        /// <summary>
        /// Registered as the first step of Main, so the filter is active for every form later run
        /// through Application2.
        /// </summary>
        public static Pelmevia.Utility.ContextMenuMessageFilter ContextMenuMsgFilter = new ContextMenuMessageFilter();

        [STAThread]
        static void Main()
        {
            Application2.AddMessageFilter(ContextMenuMsgFilter);

            // Starts as CloseApp so every path that does not reach StartMainApp ends in
            // CloseApp(false), with no CAB install.
            MainForm.MainFormResult rc = MainForm.MainFormResult.CloseApp;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                string sAppInstallPath = GetAppPath();

                // First check registry
                PelmeviaRegistry.RootKey rootKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                // A handle of 0 is treated as the key not being opened, and the install-path check
                // is skipped.
                int regKey = PelmeviaRegistry.OpenKey(rootKey, "\\SOFTWARE\\Apps\\Pelmevia MobileAsset");
                if (regKey != 0)
                {
                    // Read installation path
                    string sAppRegInstallPath = PelmeviaRegistry.QueryValueString(regKey, "InstallDir").Replace("\0", ""); ;
                    // Embedded null characters are removed and a backslash appended so the value
                    // has the same form as GetAppPath. The Equals comparison that follows is
                    // case-sensitive.
                    if (!sAppRegInstallPath.EndsWith("\\")) sAppRegInstallPath += "\\";

                    // Compare to actual installation path
                    if (!sAppRegInstallPath.Equals(sAppInstallPath))
                    {
                        // Update registry
                        PelmeviaRegistry.SetValue(regKey, "InstallDir", sAppInstallPath);
                        // After an install-path mismatch the registry is updated, the user is
                        // warned and the app closes without logging on. On the next launch the
                        // paths match and startup continues.
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_DATABASE_REGISTED_NEW_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        // The key must be closed here because the return below skips the CloseKey
                        // call after this block.
                        PelmeviaRegistry.CloseKey(ref regKey);
                        CloseApp(false);
                        return;
                    }

                    PelmeviaRegistry.CloseKey(ref regKey);
                }

                // Database path is always ../Database
                if (!Directory.Exists(Path.Combine(sAppInstallPath, "Database\\")))
                {
                    Directory.CreateDirectory(Path.Combine(sAppInstallPath, "Database\\"));
                }

                // Log file path is always ../Log
                if (!Directory.Exists(Path.Combine(sAppInstallPath, "Log\\")))
                {
                    Directory.CreateDirectory(Path.Combine(sAppInstallPath, "Log\\"));
                }

                // Check if multiple instance
                bool bRunAgent = true;

                try
                {
                    int nCnt = 0;
                    // Counts running processes whose name starts with "MobileAsset". A count above
                    // one is treated as another instance already running, and logon is skipped.
                    foreach (PelmeviaCeProcess process in PelmeviaCeProcess.GetProcesses())
                    {
                        if (process.ProcessName.StartsWith("MobileAsset"))
                        {
                            nCnt += 1;
                        }
                    }

                    if (nCnt > 1)
                    {
                        bRunAgent = false;
                        MessageBox.Show(WtLanguageStrings.REFRESH_PPC_DB_MA_RUNNING);
                    }
                }
                catch (Exception e)
                {
                    // A failure while listing processes also blocks startup, after its message is
                    // shown.
                    bRunAgent = false;
                    MessageBox.Show(e.Message);
                }

                // Start logging
                PelmeviaLogger.LogFileName = Path.Combine(Path.Combine(sAppInstallPath, "Log\\"), "MobileAsset.log");
                // Logging is configured whether or not bRunAgent is still true, so even a blocked
                // start writes to Log\MobileAsset.log.
                PelmeviaLogger.LogLevel = WtLogLevel.debug;
                PelmeviaLogger.Log(WtLogLevel.debug, "Starting MobileAssetPPC..");

                string sSDFPathFilename = string.Empty;
                if (bRunAgent)
                {
                    string sMAServiceUrl = string.Empty;
                    string sSyncServiceUrl = string.Empty;
                    string sPPCDeviceName = string.Empty;
                    string sPPCUserName = string.Empty; ;
                    string sPPCPassword = string.Empty;

                    // Read connection file to see if it's old style (RDA) connection string.. so we can prompt the user
                    // to enter new service URL
                    FileInfo fi = new FileInfo(sAppInstallPath + "service.config");
                    // Without service.config every value stays empty, which makes the logon below
                    // open in ServiceUrl mode.
                    if (fi.Exists)
                    {
                        XElement xEle = XElement.Load(Path.Combine(sAppInstallPath, "service.config"));
                        if (xEle != null)
                        {
                            sMAServiceUrl = GetValueFromXElement(xEle, "MAServiceUrl");
                            sSyncServiceUrl = GetValueFromXElement(xEle, "IpSyncServiceUrl");
                            sPPCDeviceName = GetValueFromXElement(xEle, "DeviceName");
                            sPPCUserName = GetValueFromXElement(xEle, "UserName");
                            sPPCPassword = GetValueFromXElement(xEle, "Password");
                            sSDFPathFilename = GetValueFromXElement(xEle, "SdfPath");
                            // Assigned even when the element is missing, so COMPANY_NAME can
                            // become null.
                            WtPpcUtility.COMPANY_NAME = GetValueFromXElement(xEle, "CompanyName");
                            string sDatabaseFilter = GetValueFromXElement(xEle, "DatabaseFilter");
                            // The filter name is overwritten only when the element is present, so
                            // its existing value is kept otherwise.
                            if (sDatabaseFilter != null)
                                WtPpcUtility.DATABASE_FILTER.Name = sDatabaseFilter;
                        }
                        else
                        {
                            MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR + "service.config");
                            bRunAgent = false;
                        }
                    }


                    if (bRunAgent)
                    {
                        
                        // Show logon
                        Logon LogonData;
                        // The logon mode depends on which settings are present. If either URL is
                        // missing, the mode is ServiceUrl with empty fields. If both URLs are set
                        // but there is no device name, the mode is DeviceName. If all three are
                        // set, the SDF is tested. UsernamePasswordOnly is used only when that test
                        // succeeds and NeedToValidateDevice is false, otherwise Username. For
                        // example, both URLs plus "PPC1" with a failed database test gives
                        // Username mode.
                        if (string.IsNullOrEmpty(sSyncServiceUrl) || string.IsNullOrEmpty(sMAServiceUrl))
                        {
                            LogonData = new Logon(Logon.LogonMode.ServiceUrl, "", "", "",sSDFPathFilename);
                        }
                        else if (string.IsNullOrEmpty(sPPCDeviceName))
                        {
                            WtPpcUtility.IPSyncServiceUrl = sSyncServiceUrl;
                            LogonData = new Logon(Logon.LogonMode.DeviceName, sMAServiceUrl, "", "",sSDFPathFilename);
                        }
                        else
                        {
                            WtPpcUtility.IPSyncServiceUrl = sSyncServiceUrl;
                            bool bShowSimpleLogin = WtPpcUtility.TestDatabaseConnection(sSDFPathFilename);
                            if (bShowSimpleLogin)
                            {
                                bShowSimpleLogin = !WtPpcUtility.NeedToValidateDevice;
                                if (WtPpcUtility.NeedToValidateDevice)
                                    PelmeviaLogger.Log(WtLogLevel.debug, "Need to validate device.");
                            }

                            if (bShowSimpleLogin)
                            {
                               LogonData = new Logon(Logon.LogonMode.UsernamePasswordOnly, sMAServiceUrl, sPPCDeviceName, sPPCUserName, sSDFPathFilename);
                            }
                            else
                            {
                               LogonData =new Logon(Logon.LogonMode.Username, sMAServiceUrl, sPPCDeviceName, sPPCUserName, sSDFPathFilename);
                            }
                        }
                        // Only Cancel stops startup. Success is judged later from WtPpcUtility.cn
                        // and UserLoggedOn, not from the dialog result.
                        if (LogonData.ShowDialog() == DialogResult.Cancel)
                        {
                            bRunAgent = false;
                        }

                        LogonData.Dispose();
                        LogonData = null;
                    }
                }

                if (bRunAgent)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();

                    // Test mode shows its own form and returns straight away, bypassing CloseApp
                    // at the end of Main. The finally block still resets the cursor, and
                    // Application.Exit is called only when the form returns OK.
                    if (WtConfigData.IPSyncTest == true)
                    {
                        IPSyncTest frmIPSyncTest = new IPSyncTest();
                        if (frmIPSyncTest.ShowDialog() == DialogResult.OK)
                              Application.Exit();

                        return;
                    }
                    else
                    {
                        if (WtPpcUtility.cn != null)
                        {
                            // With an open connection, the data root is two directory levels above
                            // the SDF file. For example, "\Storage Card\MA\Database\ma.sdf" gives
                            // "\Storage Card\MA".
                            if (WtPpcUtility.cn.State == ConnectionState.Open)
                            {
                                // Start main app
                                WtPpcUtility.PPC_DATA_FILE_PATH = Path.GetDirectoryName(Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME));
                                WtPpcUtility.PPC_APP_PATH = sAppInstallPath;

                                // Files move from the data root (source) into its Incoming
                                // subfolder (target).
                                WtPpcUtility.SourceDir = WtPpcUtility.PPC_DATA_FILE_PATH;
                                WtPpcUtility.TargetDir = Path.Combine(WtPpcUtility.PPC_DATA_FILE_PATH, "Incoming");

                                WtMobileUtility.DataInstallPath = WtPpcUtility.PPC_DATA_FILE_PATH;

                                // If logon opened the database but set no user, nothing is started
                                // and rc stays CloseApp.
                                if (WtPpcUtility.UserLoggedOn != null)
                                {
                                    WtPrinterCommand.InitPrinting();
                                    WtPpcUtility.GetApplicationOptions();
                                    WtPpcUtility.PopulateLanguageStrings();
                                    // Printing, application options and language strings are set
                                    // up before the main form is created.
                                    rc = StartMainApp();
                                }
                            }
                            else
                            {
                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_MAIN_DATABSE_NOT_FOUND, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_MAIN_DATABSE_NOT_FOUND, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a malformed service.config rejected by XElement.Load,
                // is shown here. Control then falls through to CloseApp with rc unchanged.
                WtMobileUtility.HandleException(e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Only an UpgradeApp result asks CloseApp to launch the downloaded CAB.
            CloseApp(rc == MainForm.MainFormResult.UpgradeApp);
        }

        /// <summary>
        /// Runs MainForm and acts on the result it reports on closing. Each switch that should
        /// reopen the form does so by calling this method recursively, so the value returned comes
        /// from the innermost run. Every further switch adds one call level.
        /// </summary>
        private static MainForm.MainFormResult StartMainApp()
        {
            MainForm.MainFormResult bRC = MainForm.MainFormResult.CloseApp;

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            MainForm frmMain = new MainForm();
            // Blocks until the main form closes and its message loop ends.
            Application2.Run(frmMain);
            bRC = frmMain.Result;
            // The form is disposed before any recursive run creates a new one.
            frmMain.Dispose();
            frmMain = null;
            if (bRC == MainForm.MainFormResult.SwitchFilter)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "MainEntry > Switch Filter");

                // Get qualified shops and engineers
                if (MASync.SetupDatabaseFilter())
                {
                    // If fetching data fails, bRC stays SwitchFilter. Main treats that like any
                    // result other than UpgradeApp and closes the app.
                    if (MASync.GetData(false))
                    {
                        bRC = StartMainApp();
                    }
                }
                else
                {
                    // When SetupDatabaseFilter returns false, the form is reopened anyway without
                    // fetching new data.
                    bRC = StartMainApp();
                }
            }
            else if (bRC == MainForm.MainFormResult.SwitchDatabase)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "MainEntry > Switch Database");
                // Cancel request via sync service - did not started yet
                // Display credential window
                MASync.ShutDown();

                // Sync is shut down first. The logon is then prefilled with the current service
                // URL, device, user and SDF path so a different database can be chosen.
                Logon frmLogon = new Logon(Logon.LogonMode.Username, WtPpcUtility.MAServiceUrl, WtPpcUtility.DEVICE_NAME, WtConfigData.UserName, WtPpcUtility.PPC_SDF_PATH_FILENAME);
                // Cancelling leaves bRC as SwitchDatabase, which ends the application back in
                // Main.
                if (frmLogon.ShowDialog() != DialogResult.Cancel)
                {
                    bRC = StartMainApp();
                }
            }
            else if (bRC == MainForm.MainFormResult.CheckDeviceLicense)
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "MainEntry > CheckDeviceLicense");
                MASync.ShutDown();

                // Same sequence as the database switch: stop sync, show the prefilled Username
                // logon, and reopen the form unless it is cancelled.
                Logon frmLogon = new Logon(Logon.LogonMode.Username, WtPpcUtility.MAServiceUrl, WtPpcUtility.DEVICE_NAME, WtConfigData.UserName, WtPpcUtility.PPC_SDF_PATH_FILENAME);
                if (frmLogon.ShowDialog() != DialogResult.Cancel)
                {
                    bRC = StartMainApp();
                }

            }

            return bRC;
        }

        /// <summary>
        /// Sync is stopped and the database closed before any installer starts, so nothing in this
        /// process is still using them. The CAB is started through the shell, and only if the file
        /// exists. An exception anywhere is reported and skips Application.Exit.
        /// </summary>
        public static void CloseApp(bool bInstallNewCAB)
        {
            try
            {
                PelmeviaLogger.Log(WtLogLevel.debug, "Closing MobileAssetPPC.. ");
                MASync.ShutDown();
                WtPpcUtility.CloseDatabaseConnection();
                if (bInstallNewCAB)
                {
                    if (File.Exists(WtPpcUtility.PPC_CAB_FILE_PATH))
                    {
                        // Start process
                        Process proc = new Process();
                        proc.StartInfo.FileName = WtPpcUtility.PPC_CAB_FILE_PATH;
                        proc.StartInfo.UseShellExecute = true;
                        proc.Start();
                    }
                }

                // Called after the optional CAB process start, so the installer is already
                // launched when the application exits.
                Application.Exit();
            }
            catch (Exception e)
            {
                WtMobileUtility.HandleException(e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }
    }
}
