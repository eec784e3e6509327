using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Diagnostics;

using System.Data.SqlServerCe;
using System.Linq;
using System.Collections.Generic;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;

using Pelmevia.Utility;
using Pelmevia.Mobile;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;

using MobileAsset.AssetTrackingService;
using WtDualObject = Pelmevia.Mobile.PPC.Utility.WtDualObject;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// This is logon form.
    /// </summary>
    public class Logon : ScannableBaseForm
    {
        public enum LogonMode
        {
            ServiceUrl,
            DeviceName,
            Username,
            UsernamePasswordOnly,
        }

        private class LogonInfo
        {
            public string   MAServiceUrl { get; set; }
            public string   DeviceName { get; set; }
            public string   UserName { get; set; }
            public string   Password { get; set; }

            public bool     ShouldDownload { get; set; }
            public string   SdfPath { get; set; }
        }

        #region Form Designer

        #region members

        private System.Windows.Forms.Label LogonLabel;
        private System.Windows.Forms.TextBox LogonEdit;
        private System.Windows.Forms.TextBox PasswordEdit;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Label InstructionLabel;
        private System.Windows.Forms.Label BuildLabel;
        private System.Windows.Forms.TextBox ServiceUrlEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel ServiceUrlLabel;
        private System.Windows.Forms.TextBox DeviceNameEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel DeviceNameLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private LogonMode m_mode;
        private LogonInfo m_loginInfo;
        private System.Windows.Forms.LinkLabel linkSwitchDatabase;
        private bool m_bServiceUrlChanged;
        private bool m_bStartedMASync;

        #endregion

        /// <summary>
        /// Creates the logon form for the given mode and stored logon values.
        /// </summary>
        public Logon(LogonMode mode, string sMAServiceUrl, string sDeviceName, string sUserName, string sSdfPath)
        {
            InitializeComponent();

            m_loginInfo = new LogonInfo();
            m_loginInfo.ShouldDownload = false;
            m_mode = mode;
            m_loginInfo.MAServiceUrl = sMAServiceUrl;
            m_loginInfo.DeviceName = sDeviceName;
            m_loginInfo.UserName = string.IsNullOrEmpty(sUserName) ? "" : sUserName;
            m_loginInfo.SdfPath = sSdfPath;
            m_bServiceUrlChanged = false;
            m_bStartedMASync = false;
        }

        /// <summary>
        /// This method is required for Designer support - do not modify the contents.
        /// </summary>
        private void InitializeComponent()
        {
            LogonLabel = new System.Windows.Forms.Label();
            LogonEdit = new System.Windows.Forms.TextBox();
            PasswordEdit = new System.Windows.Forms.TextBox();
            PasswordLabel = new System.Windows.Forms.Label();
            OKButton = new System.Windows.Forms.Button();
            CancelButton = new System.Windows.Forms.Button();
            InstructionLabel = new System.Windows.Forms.Label();
            BuildLabel = new System.Windows.Forms.Label();
            ServiceUrlEdit = new System.Windows.Forms.TextBox();
            ServiceUrlLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            DeviceNameEdit = new System.Windows.Forms.TextBox();
            DeviceNameLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            linkSwitchDatabase = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // LogonLabel
            // 
            this.LogonLabel.Location = new System.Drawing.Point(8, 107);
            this.LogonLabel.Name = "LogonLabel";
            this.LogonLabel.Size = new System.Drawing.Size(88, 20);
            this.LogonLabel.Text = "_User Name:";
            // 
            // LogonEdit
            // 
            this.LogonEdit.AcceptsReturn = true;
            this.LogonEdit.AcceptsTab = true;
            this.LogonEdit.Location = new System.Drawing.Point(104, 107);
            this.LogonEdit.Name = "LogonEdit";
            this.LogonEdit.Size = new System.Drawing.Size(128, 23);
            this.LogonEdit.TabIndex = 4;
            this.LogonEdit.GotFocus += new System.EventHandler(Control_GotFocus);
            this.LogonEdit.KeyPress += ProcessKeyPress;

            // 
            // PasswordEdit
            // 
            this.PasswordEdit.AcceptsReturn = true;
            this.PasswordEdit.AcceptsTab = true;
            this.PasswordEdit.Location = new System.Drawing.Point(104, 139);
            this.PasswordEdit.Name = "PasswordEdit";
            this.PasswordEdit.PasswordChar = '*';
            this.PasswordEdit.Size = new System.Drawing.Size(128, 23);
            this.PasswordEdit.TabIndex = 5;
            this.PasswordEdit.GotFocus += new System.EventHandler(Control_GotFocus);
            this.PasswordEdit.KeyPress += ProcessKeyPress;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new System.Drawing.Point(8, 139);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(88, 20);
            this.PasswordLabel.Text = "_Password:";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(112, 171);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(56, 24);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(176, 171);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(56, 24);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "_Exit";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // InstructionLabel
            // 
            this.InstructionLabel.Location = new System.Drawing.Point(8, 8);
            this.InstructionLabel.Name = "InstructionLabel";
            this.InstructionLabel.Size = new System.Drawing.Size(224, 20);
            this.InstructionLabel.Text = "_Log into MobileAsset";
            // 
            // BuildLabel
            // 
            this.BuildLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BuildLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.BuildLabel.Location = new System.Drawing.Point(45, 261);
            this.BuildLabel.Name = "BuildLabel";
            this.BuildLabel.Size = new System.Drawing.Size(224, 28);
            this.BuildLabel.Text = "_Build No: 100";
            // 
            // ServiceUrlEdit
            // 
            this.ServiceUrlEdit.AcceptsReturn = true;
            this.ServiceUrlEdit.AcceptsTab = true;
            this.ServiceUrlEdit.Location = new System.Drawing.Point(104, 43);
            this.ServiceUrlEdit.Name = "ServiceUrlEdit";
            this.ServiceUrlEdit.Size = new System.Drawing.Size(128, 23);
            this.ServiceUrlEdit.TabIndex = 2;
            this.ServiceUrlEdit.TextChanged += ServiceUrlEdit_TextChanged;
            this.ServiceUrlEdit.GotFocus += new System.EventHandler(Control_GotFocus);
            this.ServiceUrlEdit.KeyPress += ProcessKeyPress;
            // 
            // ServiceUrlLabel
            // 
            this.ServiceUrlLabel.BackColor = this.BackColor;
            this.ServiceUrlLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ServiceUrlLabel.FontName = "Tahoma";
            this.ServiceUrlLabel.FontSize = 9;
            this.ServiceUrlLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ServiceUrlLabel.Location = new System.Drawing.Point(8, 43);
            this.ServiceUrlLabel.Name = "ServiceUrlLabel";
            this.ServiceUrlLabel.Size = new System.Drawing.Size(88, 20);
            this.ServiceUrlLabel.TabIndex = 1;
            this.ServiceUrlLabel.TabStop = false;
            this.ServiceUrlLabel.Text = "_Service Url:";
            this.ServiceUrlLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DeviceNameEdit
            // 
            this.DeviceNameEdit.AcceptsReturn = true;
            this.DeviceNameEdit.AcceptsTab = true;
            this.DeviceNameEdit.Location = new System.Drawing.Point(104, 75);
            this.DeviceNameEdit.Name = "DeviceNameEdit";
            this.DeviceNameEdit.Size = new System.Drawing.Size(128, 23);
            this.DeviceNameEdit.TabIndex = 3;
            this.DeviceNameEdit.GotFocus += new System.EventHandler(Control_GotFocus);
            this.DeviceNameEdit.KeyPress += ProcessKeyPress;
            // 
            // DeviceNameLabel
            // 
            this.DeviceNameLabel.BackColor = this.BackColor;
            this.DeviceNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DeviceNameLabel.FontName = "Tahoma";
            this.DeviceNameLabel.FontSize = 9;
            this.DeviceNameLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DeviceNameLabel.Location = new System.Drawing.Point(8, 75);
            this.DeviceNameLabel.Name = "DeviceNameLabel";
            this.DeviceNameLabel.Size = new System.Drawing.Size(88, 20);
            this.DeviceNameLabel.TabIndex = 3;
            this.DeviceNameLabel.TabStop = false;
            this.DeviceNameLabel.Text = "_Device Name:";
            this.DeviceNameLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            
            // 
            // linkSwitchDatabase
            // 
            this.linkSwitchDatabase.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.linkSwitchDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.linkSwitchDatabase.Location = new System.Drawing.Point(45, 289);
            this.linkSwitchDatabase.Name = "linkSwitchDatabase";
            this.linkSwitchDatabase.Size = new System.Drawing.Size(224, 20);
            this.linkSwitchDatabase.TabIndex = 8;
            this.linkSwitchDatabase.Text = "**Switch Database";
            this.linkSwitchDatabase.Click += new System.EventHandler(this.linkSwitchDatabase_Click);
            // 
            // Logon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(316, 309);
            this.Controls.Add(this.linkSwitchDatabase);
            this.Controls.Add(this.InstructionLabel);
            this.Controls.Add(this.ServiceUrlLabel);
            this.Controls.Add(this.ServiceUrlEdit);
            this.Controls.Add(this.DeviceNameLabel);
            this.Controls.Add(this.DeviceNameEdit);
            this.Controls.Add(this.LogonLabel);
            this.Controls.Add(this.LogonEdit);
            this.Controls.Add(this.PasswordEdit);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.BuildLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);

            this.Name = "Logon";
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Load += new System.EventHandler(this.Logon_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// sets up the initialization of all the controls on this form
        /// </summary>
        private void InitializeControlArray()
        {
            //This array is useful for any work that has to be
            //applied or iterated through all of the form controls,
            //rather than having to name them specifically. Build
            //the control array.
            ControlList.Clear();

            WtControl wtControl = new WtControl();

            wtControl.ControlObj = ServiceUrlEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = ServiceUrlEdit.Name;
            ControlList.Add(wtControl);

            wtControl = new WtControl();
            wtControl.ControlObj = DeviceNameEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = DeviceNameEdit.Name;
            ControlList.Add(wtControl);

            wtControl = new WtControl();
            wtControl.ControlObj = LogonEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = LogonEdit.Name;
            ControlList.Add(wtControl);

            wtControl = new WtControl();
            wtControl.ControlObj = PasswordEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = PasswordEdit.Name;
            ControlList.Add(wtControl);
            //Done building the control array.

        }

        /// <summary>
        /// Load all user interface display strings for form
        /// </summary>
        private void LoadLanguageStrings()
        {
            // Language specific labels
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_TITLE;
            BuildLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_VERSION + " " + WtLanguageStrings.APPLICATION_VERSIONNUMBER + "\n";
            BuildLabel.Text += WtLanguageStrings.MOBILEASSET_PPC_BUILD + " " + WtLanguageStrings.APPLICATION_BUILDNUMBER;
            InstructionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_INSTRUCTION;
            ServiceUrlLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_SERVICE_URL;
            DeviceNameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_DEVICE_NAME;    
            LogonLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_USER;
            PasswordLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_LOGON_PASSWORD;
            linkSwitchDatabase.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_SWITCHDB;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            CancelButton.Text = WtLanguageStrings.EXIT_BUTTON;
        }

        /// <summary>
        /// Calls the method in the base class to Map ImageButton click events When the user clicks the CancelButton.
        /// </summary>
        /// <param name="sender"> The sender of the event. </param>
        /// <param name="e"> Event arguments. </param>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Maps ImageButton click events.
        /// </summary>
        protected override void ClickCancelButton()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Calls the method in the base Calss to Map ImageButton click events When the user clicks the OKButton.
        /// </summary>
        /// <param name="sender"> The sender of the event. </param>
        /// <param name="e"> Event arguments. </param>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Check to see if field is empty, if so show message box.
        /// </summary>
        /// <param name="tbControl"></param>
        /// <param name="sFieldName"></param>
        /// <returns></returns>
        private bool CheckFieldEmpty(TextBox tbControl, string sFieldName)
        {
            if (string.IsNullOrEmpty(tbControl.Text))
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();

                sFieldName = sFieldName.Replace(":", "");
                MessageBox.Show(string.Format(WtLanguageStrings.VALIDATION_PLEASE_FILL_OUT, sFieldName));
                tbControl.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps ImageButton click events.
        /// </summary>
        protected override void ClickOKButton()
        {
            bool bValidLogin = false;
            bool bNeedToValidateServiceConn = false;

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            PelmeviaLogger.Log(WtLogLevel.Info, "Beginning Login process..");

            // get textbox contents
            string sLogon = LogonEdit.Text.Trim();
            string sPassword = PasswordEdit.Text.Trim();

            if (m_mode == LogonMode.ServiceUrl || m_bServiceUrlChanged)
            {
                bNeedToValidateServiceConn = true;
                if (!CheckFieldEmpty(ServiceUrlEdit, WtLanguageStrings.MOBILEASSET_PPC_LOGON_SERVICE_URL))
                    return; 
                // Check whether service is up.
                string sService = ServiceUrlEdit.Text.Trim();
                if (!sService.Contains("http")) // we better have the http bit
                {
                    sService = "http://" + sService;
                }

                WtPpcUtility.IPSyncServiceUrl = WtPpcUtility.MAServiceUrl = sService;

                // remove a trailing "/" before appending the service name
                if (WtPpcUtility.MAServiceUrl.EndsWith("/"))
                {
                    WtPpcUtility.MAServiceUrl = WtPpcUtility.MAServiceUrl.TrimEnd(new char[] { '/' });
                    WtPpcUtility.IPSyncServiceUrl = WtPpcUtility.IPSyncServiceUrl.TrimEnd(new char[] { '/' });
                }
                WtPpcUtility.MAServiceUrl += "/PelmeviaMobileAssetService";
                WtPpcUtility.IPSyncServiceUrl += "/PelmeviaMobileAssetService";
                
                if (!TestMAServiceConnection())
                {
                    return;
                }
            }
            else
            {
                WtPpcUtility.MAServiceUrl = m_loginInfo.MAServiceUrl;
            }

            #region Device Name

            if (m_mode == LogonMode.ServiceUrl ||
                m_mode == LogonMode.DeviceName ||
                WtPpcUtility.DEVICE_NAME != DeviceNameEdit.Text ||
                WtPpcUtility.NeedToValidateDevice
                )
            {
                bNeedToValidateServiceConn = true; 

                // Check whether the Device Name is unique.
                if (!CheckFieldEmpty(DeviceNameEdit, WtLanguageStrings.MOBILEASSET_PPC_LOGON_DEVICE_NAME))
                    return; 
                if (!ValidateDeviceName(DeviceNameEdit.Text, true))
                {
                    return;
                }
                WtPpcUtility.DEVICE_NAME = DeviceNameEdit.Text;
            }
            else
            {
                WtPpcUtility.DEVICE_NAME = m_loginInfo.DeviceName;
            }
            #endregion


            if (!CheckFieldEmpty(LogonEdit, WtLanguageStrings.MOBILEASSET_PPC_LOGON_USER))
                return; 

            #region SDF Path

            if (string.IsNullOrEmpty(m_loginInfo.SdfPath))
            {
                bNeedToValidateServiceConn = true;

                Cursor.Current = Cursors.Default; Cursor.Hide();
                string sSdfFolderPath = Path.Combine(MainEntry.GetAppPath(), "Database\\");

                DialogResult res = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ASK_DB_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (res == DialogResult.No)
                {
                    FolderBrowserForm fbForm = new FolderBrowserForm();

                    DialogResult dResult = fbForm.ShowDialog();
                    if (dResult == DialogResult.OK)
                    {
                        sSdfFolderPath = fbForm.SelectedPath;
                    }
                    else if (dResult == DialogResult.Cancel)
                    {
                        return; // no valid parms
                    }
                }

                // Use the user selected/default path to set the sdf path
                WtPpcUtility.PPC_SDF_PATH_FILENAME = Path.Combine(sSdfFolderPath, "MobileAsset.sdf");

                // Need to check if the database file exists already
                if (WtPpcUtility.TestDatabaseConnection(WtPpcUtility.PPC_SDF_PATH_FILENAME))
                {
                    DialogResult answer = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ASK_OVERWRITE_DB,
                        WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    // answer should be a yes: download new file
                    // answer should be a no: use existing file  E.g. Remote warehouse
                    if (answer == DialogResult.Yes)
                    {
                        m_loginInfo.ShouldDownload = true;
                    }
                    else
                    {
                        // need to validate login to existing database
                        m_loginInfo.ShouldDownload = false;

                        // Load existing sdf file into the Server Explorer.
                        if (!WtPpcUtility.SetupDatabaseConnection())
                        {
                            return;
                        }

                        // Use the database values to log into the system.
                        string sNewLogon = "";
                        string sNewPassword = "";
                        UseDatabaseLogonInfo(ref sNewLogon, ref sNewPassword);

                        // now force log page to never show because login occurs automatically
                        // using values from the database
                        m_mode = LogonMode.UsernamePasswordOnly;
                    }
                }
                else  // db file does not exist, so needs to be downloaded
                {
                    m_loginInfo.ShouldDownload = true;
                }

                PelmeviaLogger.Log(WtLogLevel.Info, "Storing the database here: " + WtPpcUtility.PPC_SDF_PATH_FILENAME);
            }
            else
            {
                WtPpcUtility.PPC_SDF_PATH_FILENAME = m_loginInfo.SdfPath;
            }

            #endregion

            if (m_mode == LogonMode.Username) // must be lost or corrupt db
            {
                m_loginInfo.ShouldDownload = true;
            }

            #region Check Dirty

            // If no db file then don't bother to check for dirty records
            if (File.Exists(WtPpcUtility.PPC_SDF_PATH_FILENAME))
            {
                if (!WtPpcUtility.SetupDatabaseConnection())
                {
                    return;
                }
                MASync.SetSyncStatus(WtSyncStatus.InTransit, WtSyncStatus.Dirty);
            }

            if (m_loginInfo.ShouldDownload)
            {
                if (File.Exists(WtPpcUtility.PPC_SDF_PATH_FILENAME))
                {
                    if (!WtPpcUtility.SetupDatabaseConnection())
                    {
                        return;
                    }
                    // if download and have dirty records, then upload
                    // making sure though that we are not using the same file that was just downloaded.
                    if (MASync.IsDirtyTransactionFile())
                    {
                        PelmeviaLogger.Log(WtLogLevel.Info, "Login: going to download and found dirty records, so begin an upload.");

                        // If MA Sync already started, shut it down.
                        if (m_bStartedMASync)
                        {
                            MASync.ShutDown();
                        }

                        // Get the User and Password.
                        string sNewLogon = sLogon;
                        string sNewPassword = sPassword;
                        UseDatabaseLogonInfo(ref sNewLogon, ref sNewPassword);

                        // Init Sync (MA)
                        MASync.Init(sNewLogon, sNewPassword);

                        // Now do the upload
                        MASync.UploadResult retVal = MASync.Upload();

                        // now get rid of MA Sync for now
                        MASync.ShutDown();
                        m_bStartedMASync = false;

                        // Exit if Upload fails
                        if (retVal != MASync.UploadResult.Success)
                        {
                            return;
                        }
                    }
                }
            }
            #endregion

            // MA Download ***
            // If service url or db name has changed then redo login
            if (m_mode == LogonMode.ServiceUrl ||
                m_mode == LogonMode.DeviceName ||
                m_loginInfo.ShouldDownload)
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                bNeedToValidateServiceConn = true; 

                if (m_bStartedMASync)
                {
                    MASync.ShutDown();
                    m_bStartedMASync = false;
                }

                Company[] databasesArr = GetUserDatabases(sLogon, sPassword);
                // Check to see user login is valid...
                if (databasesArr.Length == 0)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_INVALID_LOGIN, this.Text);
                    return;
                }

                // If more than one database returned for the user, give them pick list...
                if (databasesArr.Count() > 1)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();

                    List<WtDualObject> dbItems = new List<WtDualObject>();
                    for (int i = 0; i < databasesArr.Count(); i++)
                    {
                        dbItems.Add(new WtDualObject() { Id = i, Name = databasesArr[i].CompanyName });
                    }
                    using (SelectItem frmSI = new SelectItem(dbItems, WtLanguageStrings.SELECT_DATABASE_INSTRUCTIONS))
                    {
                        DialogResult dRes = frmSI.ShowDialog();
                        if (dRes == DialogResult.OK)
                        {
                            WtPpcUtility.COMPANY_NAME = frmSI.SelectedItem.Name;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Only one database for this user so use it.
                    WtPpcUtility.COMPANY_NAME = databasesArr[0].CompanyName;
                }
                PelmeviaLogger.Log(WtLogLevel.Info, "Login: new database selected: " + WtPpcUtility.COMPANY_NAME);

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Now that we got a good login or selected a new database, need to init MA...
                if (!m_bStartedMASync)
                {
                    MASync.Init(sLogon, sPassword);
                    m_bStartedMASync = true;
                }

                // Always because new database has been selected
                if (!MASync.SetupDatabaseFilter())
                {
                    return;
                }
            }
            
            bool bRetVal;
            if ( m_loginInfo.ShouldDownload )
            {
                // Now that we got a good login or selected a new database, need to init MA...
                if (!m_bStartedMASync)
                {
                    MASync.Init(sLogon, sPassword);
                    m_bStartedMASync = true;
                }

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                bRetVal = MASync.GetData(true);
                if (!bRetVal)
                {
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            // Load existing sdf file into the Server Explorer
            if (!WtPpcUtility.SetupDatabaseConnection())
            {
                return;
            }

            // Determine if the Login Succeeds Locally first.
            // (1) Determine if we have a valid Sql Database Connection.

            // (2) Find if the login is valid only if Sql database is successful.
            bool bLocalLoginSuccess = false;
            try
            {
                WtUser user = new WtUser();
                user.AddKeyField("user_logon");
                user.UserLogon = sLogon;
                user.AddKeyField("password");
                user.Password = PelmeviaCrypt.Encrypt(sPassword);

                if (user.Retrieve(WtPpcUtility.cn, null))
                {
                    bLocalLoginSuccess = WtPpcUtility.GetUserSecurityPrivileges(user.UserId, user.UserLogon);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "Login to local error: " + ex.ToString());
                MessageBox.Show(ex.Message, this.Text);
            }

            if (bLocalLoginSuccess)
            {
                // Don't save if nothing's changed
                if (!bNeedToValidateServiceConn)
                {
                    if (m_mode == LogonMode.UsernamePasswordOnly ||
                        m_mode == LogonMode.Username)
                    {
                        if (m_loginInfo.UserName != sLogon)
                        {
                            bNeedToValidateServiceConn = true;
                        }
                    }
                }
                // Only save if login is successful and service conn changed.
                if (bNeedToValidateServiceConn)
                {
                    try
                    {
                        //
                        // Save these values to the Service.config file.
                        //
                        string sConfigPathFilename = Path.Combine(MainEntry.GetAppPath(), "service.config");
                        
                        // Update the Service.Config file..
                        // Set values to save, change these values if above the StoreValues() are changed
                        Dictionary<string, string> ConfigDict = new Dictionary<string, string>();
                        ConfigDict.Add("IpSyncServiceUrl", WtPpcUtility.IPSyncServiceUrl);
                        ConfigDict.Add("MAServiceUrl", WtPpcUtility.MAServiceUrl);
                        ConfigDict.Add("DeviceName", WtPpcUtility.DEVICE_NAME);
                        ConfigDict.Add("CompanyName", WtPpcUtility.COMPANY_NAME);
                        ConfigDict.Add("SdfPath", WtPpcUtility.PPC_SDF_PATH_FILENAME);
                        ConfigDict.Add("UserName", sLogon);
                        ConfigDict.Add("Password", sPassword);
                        ConfigDict.Add("DatabaseFilter", WtPpcUtility.DATABASE_FILTER.Name);
                        // Save the values to the config file.
                        WtPpcUtility.SaveElementValuesToConfig(sConfigPathFilename, ConfigDict, true);

                        // If these config values are blank, set the default values:
                        ConfigDict = new Dictionary<string, string>();
                        ConfigDict.Add("SyncWaitTime", WtConfigData.GetDefaultConfigValue("SyncWaitTime"));
                        ConfigDict.Add("AutoUpload", WtConfigData.GetDefaultConfigValue("AutoUpload"));
                        ConfigDict.Add("LastDownload", DateTime.Now.ToString());
                        ConfigDict.Add("LastUpload", DateTime.Now.ToString());
                        WtPpcUtility.SaveElementValuesToConfig(sConfigPathFilename, ConfigDict, false);

                    }
                    catch (Exception x)
                    {
                        PelmeviaLogger.Log(WtLogLevel.Error, "Error saving values to config: " + x.ToString());
                    }
                }
                WtPpcUtility.NeedToValidateDevice = false;

                //
                // Setup Sql Mobile Sync Db.
                //
                try
                {
                    if (!m_bStartedMASync)
                    {
                        MASync.Init(sLogon, sPassword);
                        m_bStartedMASync = true;
                    }
                }
                catch (Exception x)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Error MASync.Init(): " + x.ToString());
                }

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_LOGON_INVALID_LOGIN, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Read some logon info from a recently downloaded database.
        /// </summary>
        private static void UseDatabaseLogonInfo(ref string sLogon, ref string sPassword)
        {
            try
            {
                WtSqlSelect ss = new WtSqlSelect();
                ss.AddFromTable("parms");
                ss.AddSelectColumn("db_name");
                ss.AddSelectColumn("db_filter");
                ss.AddSelectColumn("db_username");
                ss.AddSelectColumn("db_password");
                WtSqlResults sr = ss.ExecuteSql(WtPpcUtility.cn, null);
                if (sr.RowCount == 1)
                {
                    WtPpcUtility.COMPANY_NAME = sr.GetValueAsString("db_name", 0);

                    sLogon = sr.GetValueAsString("db_username", 0);
                    sPassword = PelmeviaCrypt.Decrypt(sr.GetValueAsString("db_password", 0));

                    WtPpcUtility.DATABASE_FILTER = new WtDualObject() { Name = sr.GetValueAsString("db_filter", 0) };
                }
            }
            catch (Exception x)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "UseDatabaseLogonInfo(): " + x.Message);
            }
        }

        #region Service Methods

        /// <summary>
        /// Test connection to service.
        /// </summary>
        /// <returns></returns>
        private bool TestMAServiceConnection()
        {
            try
            {
                PelmeviaLogger.Log(WtLogLevel.Info, "Testing Service MA Service Connection.. " + WtPpcUtility.MAServiceUrl);

                MobileAssetService ws = new MobileAssetService();
                ws.Url = WtPpcUtility.MAServiceUrl;

                bool MobileAssetIsInstalled = false;
                bool MobileAssethasSetServiceURL = false;
                ws.TestServiceConnection(out MobileAssetIsInstalled, out MobileAssethasSetServiceURL);

                if (!MobileAssetIsInstalled || !MobileAssethasSetServiceURL)
                {
                    Cursor.Current = Cursors.Default; Cursor.Hide();
                    MessageBox.Show(WtLanguageStrings.IPSYNC_ERROR_CONNECT_SERVICE_CHECK_URL, this.Text);
                    DeviceNameEdit.SelectAll();
                    return false;
                }
                PelmeviaLogger.Log(WtLogLevel.Info, "Successfully connected to service");
                return true;

            }
            catch (Exception x)
            {
                Cursor.Current = Cursors.Default; Cursor.Hide();
                if (x.Message.Contains("ContractFilter mismatch at the EndpointDispatcher"))
                {
                    MessageBox.Show(WtLanguageStrings.SERVICE_CONTRACT_MISMATCH, this.Text);
                }
                else
                {
                    MessageBox.Show(WtLanguageStrings.IPSYNC_ERROR_CONNECT_SERVICE + x.Message, this.Text);
                }
                PelmeviaLogger.Log(WtLogLevel.Info, "Error connecting to service: " + x.ToString());
                return false;
            }
        }

        /// <summary>
        /// Check whether the Device Name is unique, also display suggested alternatives.
        /// </summary>
        /// <param name="sDeviceName"></param>
        /// <param name="bCheckPreviouslyUsedDeviceName"></param>
        /// <returns></returns>
        private bool ValidateDeviceName(string sDeviceName, bool bCheckPreviouslyUsedDeviceName )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Check whether in an emulator by checking the device model.
                string sDeviceModel = string.Empty;
                string sDeviceSerialNumber = string.Empty;
                try
                {
                    DeviceInfo.GetDeviceModelAndSerialNumber(ref sDeviceModel, ref sDeviceSerialNumber);
                }
                catch (Exception x)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Error GetDeviceModelAndSerialNumber(): " + x.ToString());
                    sDeviceModel = string.Empty;
                }
                PelmeviaLogger.Log(WtLogLevel.Info, string.Format("Validating Device Name. Service: {0}  Device Name: {1}  Model: {2}  UUID: {3}",
                    WtPpcUtility.MAServiceUrl, sDeviceName, sDeviceModel, MASync.DeviceUUID));

                // Check whether the Device Name already exists in the service.
                MobileAssetService ws = new MobileAssetService();
                ws.Url = WtPpcUtility.MAServiceUrl;
                // Set these values to zero and then check if successful
                int DeviceNameValidationResult = 0;
                bool HasDeviceAlreadyBeenUsed = false;
                string SuggestedDeviceName = "";
                PelmeviaError svcError = null;
                bool checkPreviouslyUsedDevice = bCheckPreviouslyUsedDeviceName; // don't check previously the first try but do subsequent ones.
                bool validateNameSyntax = true; // always validate
                ws.IsDeviceNameUnique(sDeviceName, MASync.DeviceUUID, "WindowsMobile",
                    sDeviceModel, checkPreviouslyUsedDevice, validateNameSyntax,
                    out DeviceNameValidationResult, out HasDeviceAlreadyBeenUsed,
                    out SuggestedDeviceName, out svcError);

                if (DeviceNameValidationResult != 0 || svcError != null)
                {
                    WtPpcUtility.LogServiceError("ValidateDeviceName()", svcError);
                    Cursor.Current = Cursors.Default; Cursor.Hide();

                    string sMsg = "";
                    if (svcError != null && !string.IsNullOrEmpty(svcError.ErrorDesc))
                    {
                        sMsg = svcError.ErrorDesc;
                    }
                    else
                    {
                        sMsg = WtLanguageStrings.DEVICE_NAME_INVALID;
                    }

                    bool bShouldTryAgain = (DeviceNameValidationResult == 3 || DeviceNameValidationResult == 4);
                    if (bShouldTryAgain && !string.IsNullOrEmpty(SuggestedDeviceName))
                    {
                        sMsg = string.Format(WtLanguageStrings.DEVICE_NAME_SUGGESTION, SuggestedDeviceName, sDeviceName);
                        if (MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            DeviceNameEdit.Text = sDeviceName = SuggestedDeviceName;
                        }
                        return ValidateDeviceName(sDeviceName, false);
                    }

                    MessageBox.Show(sMsg, this.Text);
                    if (DeviceNameEdit.ReadOnly)
                    {
                        ToggleLabel(this.DeviceNameLabel, this.DeviceNameEdit);
                    }
                    DeviceNameEdit.Focus();
                    DeviceNameEdit.SelectAll();
                    return false;
                }

                PelmeviaLogger.Log(WtLogLevel.Info, "Successfully validated device name.");
                return true;
            }
            catch (Exception x)
            {
                Cursor.Current = Cursors.Default; Cursor.Hide();
                MessageBox.Show(WtLanguageStrings.IPSYNC_ERROR_VALIDATING_DEVICE_NAME + x.Message, this.Text);
                PelmeviaLogger.Log(WtLogLevel.Info, "Error validating Device Name: " + x.ToString());
                return false;
            }
        }

        /// <summary>
        /// Get a list of databases available to user.
        /// </summary>
        /// <param name="sUserName"></param>
        /// <param name="sPassword"></param>
        /// <returns></returns>
        private Company[] GetUserDatabases(string sUserName, string sPassword)
        {
            Company[] databasesArr = new Company[0];
            try
            {
                // Check to make sure user logon is valid
                MobileAssetService ws = new MobileAssetService();
                ws.Url = WtPpcUtility.MAServiceUrl;

                // this gets all the database for the user.
                PelmeviaError svcError = null;
                databasesArr = ws.GetUserDatabases(sUserName, sPassword, false, false, out svcError);
            }
            catch (Exception x)
            {
                PelmeviaLogger.Log(WtLogLevel.Info, "Error getting user's databases: " + x.ToString());
            }
            return databasesArr;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This event is raised whenever the form is opened.
        /// </summary>
        /// <param name="sender"> The sender of the event. </param>
        /// <param name="e"> Event arguments. </param>
        private void Logon_Load(object sender, System.EventArgs e)
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            // Initialize form look '7 feel
            WtMobileUtility.InitializeForm(this);

            // Initialize control array.
            InitializeControlArray();

            //Load the form's language strings
            LoadLanguageStrings();

            gnCurrentControl = -1; //Start us in no control..

            //Set current active control number to one below the control that 
            //you need to start in.

            // Also decide whether to show the service url or just username/password
            if (m_mode == LogonMode.UsernamePasswordOnly)
            {
                ServiceUrlLabel.Visible = false;
                ServiceUrlEdit.Visible = false;
                DeviceNameLabel.Visible = false;
                DeviceNameEdit.Visible = false;
                ControlList.RemoveAt(0); // remove the service URL field
                ControlList.RemoveAt(0); // remove the device name field
                DeviceNameEdit.Text = WtPpcUtility.DEVICE_NAME = m_loginInfo.DeviceName;

                // We want to pull the window up to make everything more attractive.
                int iOffset = (LogonEdit.Height * 2);

                LogonEdit.Top -= iOffset;
                LogonLabel.Top -= iOffset;
                PasswordEdit.Top -= iOffset;
                PasswordLabel.Top -= iOffset;
                OKButton.Top -= iOffset;
                CancelButton.Top -= iOffset;

                if (!string.IsNullOrEmpty(m_loginInfo.UserName))
                {
                    LogonEdit.Text = m_loginInfo.UserName;
                    gnCurrentControl = 0;
                }
            }
            // Highlight the first field and position the cursor in the first control
            else if (m_mode == LogonMode.ServiceUrl)
            {
                linkSwitchDatabase.Visible = false;
            }
            else if (m_mode == LogonMode.DeviceName)
            {
                linkSwitchDatabase.Visible = false;
                ServiceUrlEdit.Text = m_loginInfo.MAServiceUrl.Replace("/PelmeviaMobileAssetService", ""); ;
                ToggleLabel(ServiceUrlLabel, ServiceUrlEdit); // turn the label into an editable field
                ServiceUrlLabel.Click += this.ServiceUrlLabel_Click; // hook up label click event to toggle field back to label??
            }
            else if (m_mode == LogonMode.Username)
            {
                linkSwitchDatabase.Visible = false;
                // need to provide username/password
                ServiceUrlEdit.Text = m_loginInfo.MAServiceUrl.Replace("/PelmeviaMobileAssetService", ""); ;
                ToggleLabel(ServiceUrlLabel, ServiceUrlEdit); // turn the label into an editable field
                ServiceUrlLabel.Click += this.ServiceUrlLabel_Click; // hook up label click event to toggle field back to label??

                DeviceNameEdit.Text = m_loginInfo.DeviceName;
                ToggleLabel(DeviceNameLabel, DeviceNameEdit);
                DeviceNameLabel.Click += this.DeviceNameLabel_Click;

                if (!string.IsNullOrEmpty(m_loginInfo.UserName))
                {
                    LogonEdit.Text = m_loginInfo.UserName;
                    gnCurrentControl = 2;
                }
            }
            m_bServiceUrlChanged = false;

            Cursor.Current = Cursors.Default; Cursor.Hide();
            
            SetFocusOnNextAvailControl();
        }

        /// <summary>
        /// Toggle Device Name from label to edit control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceNameLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(DeviceNameLabel, DeviceNameEdit);
        }

        /// <summary>
        /// Toggle Service Url from label to edit control.
        /// </summary>
        private void ServiceUrlLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(ServiceUrlLabel, ServiceUrlEdit);
        }

        /// <summary>
        /// Track whether the user changes the service Url
        /// </summary>
        private void ServiceUrlEdit_TextChanged(object sender, EventArgs e)
        {
            m_bServiceUrlChanged = true;
        }

        #endregion

        private void Control_GotFocus(object sender, EventArgs e)
        {
            SetCurrentControl((sender as Control).Name);
        }

        private void linkSwitchDatabase_Click(object sender, EventArgs e)
        {
            // if the current database is dirty, we need to upload dirty data from 
            // that database before switching to another one.
            if (WtConfigData.IsSdfDirty)
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                WtPpcUtility.MAServiceUrl = m_loginInfo.MAServiceUrl;
                WtPpcUtility.PPC_SDF_PATH_FILENAME = m_loginInfo.SdfPath;

                // Load existing sdf file into the Server Explorer
                WtPpcUtility.SetupDatabaseConnection();
                MASync.Init(WtConfigData.UserName, WtConfigData.Password);
                m_bStartedMASync = true;

                Cursor.Current = Cursors.Default;
                Cursor.Hide();

                // now do an upload to clear out the dirty records
                MASync.UploadResult results = MASync.Upload();
                if (results != MASync.UploadResult.Success)
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SWITCH_DB_UPLOAD_FAILED, this.Text);
                    // continue anyway, worst that can happen is user gets logged in later.
                }
            }

            m_mode = LogonMode.ServiceUrl;

            m_loginInfo.ShouldDownload = true;
            ServiceUrlLabel.Visible = true;
            ServiceUrlEdit.Visible = true;
            DeviceNameLabel.Visible = true;
            DeviceNameEdit.Visible = true;

            InitializeControlArray();
            ServiceUrlEdit.Text = m_loginInfo.MAServiceUrl.Replace("/PelmeviaMobileAssetService", ""); ;
            DeviceNameEdit.Text = WtPpcUtility.DEVICE_NAME = m_loginInfo.DeviceName;

            int iOffset = (LogonEdit.Height * 2);

            LogonEdit.Top += iOffset;
            LogonLabel.Top += iOffset;
            PasswordEdit.Top += iOffset;
            PasswordLabel.Top += iOffset;
            OKButton.Top += iOffset;
            CancelButton.Top += iOffset;

            ToggleLabel(ServiceUrlLabel, ServiceUrlEdit); // turn the label into an editable field
            ServiceUrlLabel.Click += this.ServiceUrlLabel_Click; // hook up label click event to toggle field back to label??
            ToggleLabel(DeviceNameLabel, DeviceNameEdit);
            DeviceNameLabel.Click += this.DeviceNameLabel_Click;

            linkSwitchDatabase.Visible = false;

            if (!string.IsNullOrEmpty(LogonEdit.Text))
            {
                gnCurrentControl = 1;
            }
            else
            {
                gnCurrentControl = 2;
            }
            SetFocusOnNextAvailControl();

        }
    } // class

} // namespace
