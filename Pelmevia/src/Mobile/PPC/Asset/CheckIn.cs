/*
 * Runs a handheld form that checks assets in to a site and location, either one asset at a time in
 * quick mode or as a queue committed together. An asset tag that is typed, scanned or picked is
 * validated first, then its site, then its location. Each step sets a flag in m_DataValid, and the
 * next step runs only when that flag is set. ClickOKButton builds a WtCheckInRules for the asset:
 * quick mode commits it at once, while queued mode keeps it in pendingTranx and shows it in a
 * checkable list. CommitButton_Click writes every checked entry in one SQL CE transaction, then
 * may capture a signature and print receipts before closing.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Asset
{
    /// <summary>
    /// Shared state: gnCurrentControl, from the base form, is set to 0, 1 or 2 when the asset, site
    /// or location box takes focus. It is set to -1 while fields are reset or printing runs, and at
    /// -1 the Validating and LostFocus handlers skip their checks.
    /// </summary>
    public class CheckIn : ScannableBaseForm
    {
        #region Private Fields
        /// <summary>
        /// Holds three flags set by ValidateAssetTag, ValidateSite and ValidateLocation.
        /// SiteEdit_LostFocus validates only once AssetValid is true, and LocationEdit_LostFocus
        /// only once SiteValid is true, so the fields are always checked in the order asset, site,
        /// location.
        /// </summary>
        protected struct DataValid
        {
            public bool AssetValid;
            public bool SiteValid;
            public bool LocationValid;
        }

        ClickableLabel SiteLabel;
        ClickableLabel LocationLabel;
        ImageButton AssetInfoLabel;
        ImageButton SiteInfoLabel;
        ImageButton LocationInfoLabel;
        ImageButton OKButton;
        CheckBox cbPrint;
        CheckBox cbSelectAll;
        TextBox SiteEdit;
        TextBox LocationEdit;
        TextBox AssetEdit;
        Label AssetLabel;
        ImageButton CloseButton;
        ImageButton CommitButton;
        Label DescriptionLabel;
        TextBox DescriptionTextLabel;
        Label ListHeaderLabel;
        ListView AssetListView;
        ColumnHeader chAssetNo;
        ColumnHeader chDescription;
        /// <summary>
        /// True while a SearchForm dialog is open. The three Validate methods do nothing while it
        /// is set, so focus moves caused by the dialog raise no errors for half-typed text.
        /// </summary>
        bool bInfoClicked = false;
        CheckBox cbSignature;
        SignatureCapture sigCap;
        private bool m_bCapturedSignature;
        /// <summary>
        /// Set by ClickOKButton once all three fields pass. Until then the close button leaves
        /// without asking, the signature button does nothing and changes to cbSelectAll are
        /// ignored.
        /// </summary>
        bool bStartedSession = false;
        /// <summary>
        /// AssetEdit_Validating skips validation while this is true.
        /// </summary>
        bool bClosing = false;
        /// <summary>
        /// Re-entry guard. While it is true, AssetListView_ItemCheck and
        /// cbSelectAll_CheckStateChanged return at once, so setting item checks from code does not
        /// recompute the select-all box, and setting the box does not recompute the items.
        /// </summary>
        bool bUpdating = false;
        /// <summary>
        /// In quick mode each asset is committed as soon as it is accepted, and the list, site and
        /// location controls are hidden; otherwise entries are queued until Commit.
        /// </summary>
        private bool m_bQuick;
        /// <summary>
        /// Set when ClickOKButton queues an entry and cleared when a check-in fails.
        /// CommitButton_Click writes nothing unless it is true.
        /// </summary>
        private bool m_bSuccess;
        private DataValid m_DataValid;
        /// <summary>
        /// Tag to validate on load. An empty string means none.
        /// </summary>
        private string m_sPreFillAssetTag;
        #endregion

        #region Public Properties
        public bool CapturedSignature { get { return m_bCapturedSignature; } set { m_bCapturedSignature = value; } }
        /// <summary>
        /// Read in CheckIn_Load, so it must be set before the form is shown to have any effect.
        /// </summary>
        public bool Quick { get { return m_bQuick; } set { m_bQuick = value; } }
        #endregion

        #region Private Members
        /// <summary>
        /// Lower bound on trans_date for the rows SaveSignature stamps with a signature ID. The
        /// constructor sets it to the time the form was built, and CommitButton_Click moves it
        /// forward after a commit.
        /// </summary>
        private DateTime m_dtStartPoint = DateTime.MinValue;
        /// <summary>
        /// Queued WtCheckInRules objects. Each list view item's Tag refers to the same object,
        /// which lets PopulateListView and ValidateAssetTag remove an entry from the list and from
        /// this queue together.
        /// </summary>
        private ArrayList pendingTranx = new ArrayList();
        #endregion

        #region Constructor / Destructor
        public CheckIn()
        {
            InitializeComponent();
            LoadAllControls();
            // Every field starts unvalidated, so neither ClickOKButton nor the LostFocus handlers
            // treat anything as checked before the user acts.
            m_DataValid.AssetValid = false;
            m_DataValid.SiteValid = false;
            m_DataValid.LocationValid = false;
            m_dtStartPoint = DateTime.Now;
            m_sPreFillAssetTag = "";
        }
        /// <summary>
        /// Opens the form with a tag already filled in, which CheckIn_Load validates as if the user
        /// had entered it. The chained default constructor first sets the tag to empty, and this
        /// assignment then replaces it.
        /// </summary>
        public CheckIn(string sAssetTag)
            : this()
        {
            m_sPreFillAssetTag = sAssetTag;
        }
        #endregion

        #region Private Functions
        #region Form Housekeeping
        /// <summary>
        /// Adds the asset, site and location search buttons and the clickable site and location
        /// captions. The captions come from a WtLabel lookup keyed on form_id and field. One
        /// WtLabel object serves both lookups, and only its Field changes between them.
        /// </summary>
        private void LoadAllControls()
        {
            //
            // AssetInfoLabel
            //
            WtLabel objWtLabel = new WtLabel();
            objWtLabel.AddKeyField("form_id");
            objWtLabel.FormId = 10204;
            objWtLabel.AddKeyField("field");
            AssetInfoLabel = new ImageButton();
            AssetInfoLabel.Location = new System.Drawing.Point(210, 8);
            AssetInfoLabel.Size = new System.Drawing.Size(24, 21);
            AssetInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            AssetInfoLabel.Click += new System.EventHandler(AssetInfoLabel_Click);
            this.Controls.Add(this.AssetInfoLabel);

            //
            // SiteLabel
            //
            this.SiteLabel = new ClickableLabel();
            this.SiteLabel.Location = new System.Drawing.Point(8, 56);
            this.SiteLabel.Size = new System.Drawing.Size(88, 20);
            this.SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            // If the lookup returns false or throws, the caption falls back to the language
            // string, so the form still opens when no stored label can be read.
            try
            {
                objWtLabel.Field = "site_name";
                if (objWtLabel.Retrieve(WtPpcUtility.cn))
                {
                    this.SiteLabel.Text = objWtLabel.Label;
                }
                else
                {
                    this.SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_SITE;
                }
            }
            catch (Exception e)
            {
                this.SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_SITE;
            }
            this.SiteLabel.Click += new System.EventHandler(this.SiteLabel_Click);
            this.Controls.Add(this.SiteLabel);

            //
            // SiteInfoLabel
            //
            this.SiteInfoLabel = new ImageButton();
            this.SiteInfoLabel.Location = new System.Drawing.Point(210, 56);
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 21);
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            this.Controls.Add(this.SiteInfoLabel);

            //
            // LocationLabel
            //
            this.LocationLabel = new ClickableLabel();
            this.LocationLabel.Location = new System.Drawing.Point(8, 80);
            this.LocationLabel.Size = new System.Drawing.Size(88, 20);
            this.LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                objWtLabel.Field = "location";
                if (objWtLabel.Retrieve(WtPpcUtility.cn))
                {
                    this.LocationLabel.Text = objWtLabel.Label;
                }
                else
                {
                    this.LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_LOCATION;
                }
            }
            catch (Exception e)
            {
                this.LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_LOCATION;
            }
            this.LocationLabel.Click += new System.EventHandler(this.LocationLabel_Click);
            this.Controls.Add(this.LocationLabel);

            //
            // LocationInfoLabel
            //
            this.LocationInfoLabel = new ImageButton();
            this.LocationInfoLabel.Location = new System.Drawing.Point(210, 80);
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 21);
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            this.Controls.Add(this.LocationInfoLabel);
        }

        /// <summary>
        /// Builds the fixed layout. The asset, description, site and location rows are at the top
        /// and the checkable list of queued assets is in the middle. The select-all, signature and
        /// print boxes sit along the bottom with the OK, commit and close buttons. Caption texts
        /// set here are overwritten at load by LoadLanguageStrings and LoadAllControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SiteEdit = new TextBox();
            this.OKButton = new ImageButton();
            this.CloseButton = new ImageButton();
            this.CommitButton = new ImageButton();
            this.cbPrint = new CheckBox();
            this.cbSelectAll = new CheckBox();
            this.LocationEdit = new TextBox();
            this.AssetEdit = new TextBox();
            this.AssetLabel = new Label();
            this.ListHeaderLabel = new Label();
            this.AssetListView = new ListView();
            this.chAssetNo = new ColumnHeader();
            this.chDescription = new ColumnHeader();
            this.DescriptionLabel = new Label();
            this.DescriptionTextLabel = new TextBox();
            this.cbSignature = new CheckBox();
            this.SuspendLayout();
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(104, 56);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 4;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.LostFocus += new System.EventHandler(this.SiteEdit_LostFocus);
            this.SiteEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(135, 265);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(32, 24);
            this.OKButton.TabIndex = 8;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CommitButton
            //
            this.CommitButton.Anchor = AnchorStyles.Bottom;
            this.CommitButton.Location = new System.Drawing.Point(170, 265);
            this.CommitButton.Name = "CommitButton";
            this.CommitButton.Size = new System.Drawing.Size(32, 24);
            this.CommitButton.TabIndex = 8;
            this.CommitButton.Text = "_Commit";
            this.CommitButton.Click += new System.EventHandler(this.CommitButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(205, 265);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "_Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // cbPrint
            // 
            this.cbPrint.Anchor = AnchorStyles.Bottom;
            this.cbPrint.Location = new System.Drawing.Point(170, 240);
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.Size = new System.Drawing.Size(60, 24);
            this.cbPrint.TabIndex = 10;
            this.cbPrint.Text = "_Print";
            // 
            // cbSignature
            // 
            this.cbSignature.Anchor = AnchorStyles.Bottom;
            this.cbSignature.Location = new System.Drawing.Point(85, 240);
            this.cbSignature.Name = "cbSignature";
            this.cbSignature.Size = new System.Drawing.Size(80, 24);
            this.cbSignature.TabIndex = 11;
            this.cbSignature.Text = "_Signature";
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Anchor = AnchorStyles.Bottom;
            this.cbSelectAll.Location = new System.Drawing.Point(8, 240);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(75, 24);
            this.cbSelectAll.TabIndex = 10;
            this.cbSelectAll.Text = "_SelectAll";
            this.cbSelectAll.ThreeState = true;
            this.cbSelectAll.CheckStateChanged += new System.EventHandler(this.cbSelectAll_CheckStateChanged);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(104, 80);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 5;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.LostFocus += new System.EventHandler(this.LocationEdit_LostFocus);
            this.LocationEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // AssetEdit
            // 
            this.AssetEdit.Location = new System.Drawing.Point(104, 8);
            this.AssetEdit.Name = "AssetEdit";
            this.AssetEdit.Size = new System.Drawing.Size(104, 23);
            this.AssetEdit.TabIndex = 1;
            this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
            this.AssetEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssetEdit_Validating);
            this.AssetEdit.KeyPress += new KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // AssetLabel
            // 
            this.AssetLabel.Location = new System.Drawing.Point(8, 8);
            this.AssetLabel.Name = "AssetLabel";
            this.AssetLabel.Size = new System.Drawing.Size(88, 20);
            this.AssetLabel.Text = "_Asset Tag:";
            // 
            // ListHeaderLabel
            // 
            this.ListHeaderLabel.Location = new System.Drawing.Point(8, 104);
            this.ListHeaderLabel.Name = "ListHeaderLabel";
            this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
            this.ListHeaderLabel.Text = "_Assets checked in:";
            // 
            // AssetListView
            // 
            this.AssetListView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.AssetListView.Columns.Add(this.chAssetNo);
            this.AssetListView.Columns.Add(this.chDescription);
            this.AssetListView.FullRowSelect = true;
            this.AssetListView.Location = new System.Drawing.Point(8, 124);
            this.AssetListView.Name = "AssetListView";
            this.AssetListView.Size = new System.Drawing.Size(206, 112);
            this.AssetListView.TabIndex = 6;
            this.AssetListView.View = View.Details;
            this.AssetListView.CheckBoxes = true;
            this.AssetListView.ItemCheck += new ItemCheckEventHandler(AssetListView_ItemCheck);
            // 
            // chAssetNo
            //             
            this.chAssetNo.Text = "_Asset No";
            this.chAssetNo.Width = 68;
            // 
            // chDescription
            //             
            this.chDescription.Text = "_Description";
            this.chDescription.Width = 168;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 32);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
            this.DescriptionLabel.Text = "_Desc:";
            // 
            // DescriptionTextLabel
            // 
            this.DescriptionTextLabel.Location = new System.Drawing.Point(104, 32);
            this.DescriptionTextLabel.Name = "DescriptionTextLabel";
            this.DescriptionTextLabel.ReadOnly = true;
            this.DescriptionTextLabel.Size = new System.Drawing.Size(104, 23);
            this.DescriptionTextLabel.TabIndex = 2;
            // 
            // CheckIn
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.cbSignature);
            this.Controls.Add(this.AssetLabel);
            this.Controls.Add(this.AssetEdit);
            this.Controls.Add(this.DescriptionTextLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.SiteEdit);
            this.Controls.Add(this.LocationEdit);
            this.Controls.Add(this.AssetListView);
            this.Controls.Add(this.ListHeaderLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CommitButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.cbPrint);
            this.Controls.Add(this.cbSelectAll);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (SystemSettings.Platform == WinCEPlatform.Unknown)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Name = "CheckIn";
            this.Text = "_Check-in";
            this.Load += new System.EventHandler(this.CheckIn_Load);
            this.ResumeLayout(false);
        }
        #region SiteLabel
        /// <summary>
        /// Both captions hand their edit box and search button to the base form's ToggleLabel. The
        /// location caption also passes false, where the site caption leaves that argument at its
        /// default.
        /// </summary>
        private void SiteLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(SiteLabel, SiteEdit, SiteInfoLabel);
        }
        private void LocationLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(LocationLabel, LocationEdit, LocationInfoLabel, false);
        }
        #endregion
        #region Info Labels
        /// <summary>
        /// Focus moves to SiteEdit before the dialog opens, and bInfoClicked is held around
        /// ShowDialog. The chosen site is written back but not validated here; ValidateSite runs on
        /// the next LostFocus or from ClickOKButton.
        /// </summary>
        private void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            SiteEdit.Focus();
            bInfoClicked = true;
            SearchForm searchForm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.wtSite);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = searchForm.SelectedValue;
            }
            // The form is disposed here because a form shown with ShowDialog is not disposed when
            // it closes.
            searchForm.Dispose();
            bInfoClicked = false;
        }
        /// <summary>
        /// The location search is scoped to the site typed in SiteEdit, so a site must be entered
        /// first. Without one, the user is told to pick a site and focus returns to SiteEdit.
        /// </summary>
        private void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            LocationEdit.Focus();
            if (SiteEdit.Text.Trim().Length > 0)
            {
                bInfoClicked = true;
                SearchForm searchForm = new SearchForm(SiteEdit.Text.Trim(), LocationEdit.Text.Trim(), WtObjectType.wtLocationSearch);
                // sValue holds SelectedValue from before the dialog runs, so after it closes the
                // two can be compared to see whether a different location was picked.
                string sValue = searchForm.SelectedValue;
                if (searchForm.ShowDialog() == DialogResult.OK
                    || (searchForm.SelectedValue != "" && searchForm.SelectedValue != null))
                {
                    LocationEdit.Text = searchForm.SelectedValue;
                    // The location is validated only when the value changed. bInfoClicked is
                    // cleared first because ValidateLocation does nothing while it is set.
                    if (sValue != searchForm.SelectedValue)
                    {
                        bInfoClicked = false;
                        LocationEdit_LostFocus(null, null);
                    }
                }
                searchForm.Dispose();
                bInfoClicked = false;
            }
            else
            {
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_TITLE);
                SiteEdit.Focus();
            }
        }
        /// <summary>
        /// After the search, the tag is validated at once through AssetEdit_Validating, once
        /// bInfoClicked is back to false. Picking an asset therefore fills its description, site
        /// and location just as typing it would.
        /// </summary>
        private void AssetInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            SearchForm searchForm = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.wtAsset);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                AssetEdit.Text = searchForm.SelectedValue;
            }
            searchForm.Dispose();
            bInfoClicked = false;
            AssetEdit_Validating(null, null);
        }
        #endregion
        /// <summary>
        /// Registers the three edit boxes with the base form's ControlList in the order asset,
        /// site, location. That order matches the gnCurrentControl values 0, 1 and 2 set in the
        /// GotFocus handlers. DisableAdvancedControls reaches site and location by indexes 1 and 2,
        /// so the order must not change.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();
            WtControl wtControl = new WtControl();

            wtControl.ControlObj = AssetEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            ControlList.Add(wtControl);

            wtControl = new WtControl();
            wtControl.ControlObj = SiteEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            ControlList.Add(wtControl);

            wtControl = new WtControl();
            wtControl.ControlObj = LocationEdit;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            ControlList.Add(wtControl);
        }
        #endregion

        #region Init
        /// <summary>
        /// Order matters here. ControlList is filled before DisableAdvancedControls, at the end of
        /// this method, indexes into it. The list is emptied before a prefilled tag is validated,
        /// so ValidateAssetTag finds no queued entries.
        /// </summary>
        private void CheckIn_Load(object sender, System.EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);
            InitializeControlArray();
            LoadLanguageStrings();
            LoadIcons();
            //populate the Check In list
            AssetListView.Items.Clear();

            // Printing is offered only when WtPpcUtility.CanPrintText allows it. Otherwise the box
            // stays disabled and unchecked, and CommitButton_Click skips printing.
            cbPrint.Enabled = WtPpcUtility.CanPrintText();

            // Signature
            sigCap = new SignatureCapture(
                WtConfigData.SignatureLayout,
                WtImage.Save,
                WtImage.Delete,
                WtImage.Rotate);

            // A prefilled tag goes through AssetEdit_Validating, which calls ValidateAssetTag with
            // bNewSelection true. The description, site and location are therefore filled from the
            // asset before the user types anything.
            if (m_sPreFillAssetTag != null && m_sPreFillAssetTag != "")
            {
                AssetEdit.Text = m_sPreFillAssetTag;
                AssetEdit_Validating(null, null);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            // Marks the asset box as the current control before it takes focus.
            gnCurrentControl = 0;
            AssetEdit.Focus();

            //checking system setting for signature
            if (WtPpcUtility.RequireSignature.Equals("yes"))
            {
                cbSignature.Checked = true;
                cbSignature.Enabled = false; // checked and disabled
            }
            else if (WtPpcUtility.RequireSignature.Equals("no"))
            {
                cbSignature.Checked = false;
                cbSignature.Enabled = false; // unchecked and disabled
            }
            else
            {
                cbSignature.Enabled = true; // no settings made, must check/uncheck before saving
            }
            // Quick mode hides the queue controls. In queued mode, Commit stays disabled until
            // ClickOKButton queues the first asset.
            if (m_bQuick)
            {
                DisableAdvancedControls();
            }
            else
            {
                CommitButton.Enabled = false;
            }

        }

        /// <summary>
        /// The asset and description captions use the same WtLabel lookup and fallback as
        /// LoadAllControls. Each caption is also copied to its list column header with colons
        /// removed; for example, a label of "Asset Tag:" gives the header "Asset Tag".
        /// </summary>
        private void LoadLanguageStrings()
        {
            // Form title
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_TITLE;

            // Controls
            ListHeaderLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_LIST_HEADER;

            //Label
            WtLabel objWtLabel = new WtLabel();
            objWtLabel.AddKeyField("form_id");
            objWtLabel.FormId = 10204;
            objWtLabel.AddKeyField("field");
            try
            {
                objWtLabel.Field = "asset_tag";
                if (objWtLabel.Retrieve(WtPpcUtility.cn))
                {
                    AssetLabel.Text = objWtLabel.Label;
                    chAssetNo.Text = objWtLabel.Label.Replace(":", "");
                }
                else
                {
                    AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_ASSET;
                    chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_ASSET.Replace(":", "");
                }
            }
            catch (Exception e)
            {
                AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_ASSET;
                chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_ASSET.Replace(":", "");
            }
            try
            {
                objWtLabel.Field = "description";
                if (objWtLabel.Retrieve(WtPpcUtility.cn))
                {
                    DescriptionLabel.Text = objWtLabel.Label;
                    chDescription.Text = objWtLabel.Label.Replace(":", "");
                }
                else
                {
                    DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC;
                    chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC.Replace(":", "");
                }
            }
            catch (Exception e)
            {
                DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC;
                chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC.Replace(":", "");
            }
            cbSelectAll.Text = WtLanguageStrings.MOBILEASSET_PPC_SELECT_ALL_CHECKOUT;
            cbPrint.Text = WtLanguageStrings.PRINT_BUTTON;
            CommitButton.ToolTip = WtLanguageStrings.COMMIT_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            cbSignature.Text = WtLanguageStrings.SIGNATURE_BUTTON;
        }

        /// <summary>
        /// A single find bitmap is shared by all three search buttons.
        /// </summary>
        private void LoadIcons()
        {
            Bitmap oBitmap = WtImage.Find;
            SiteInfoLabel.Image = oBitmap;
            LocationInfoLabel.Image = oBitmap;
            AssetInfoLabel.Image = oBitmap;
            CommitButton.Image = WtImage.Save;
            OKButton.Image = WtImage.Add;
            CloseButton.Image = WtImage.Cancel;
        }
        #endregion

        #region OK Button
        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }
        /// <summary>
        /// Checks asset, site and location in turn and stops quietly at the first failure, since
        /// each validator shows its own message. When all three pass, the asset is read again by
        /// its tag and a WtCheckInRules is built for it. This is also the entry point for the OK
        /// button and for CommitButton_Click.
        /// </summary>
        protected override void ClickOKButton()
        {
            // Taking the focus runs the Validating of the edit box being left, which fills the site
            // and location from the asset. The OK button is hidden in quick mode and a hidden button
            // takes no focus, so the commit button does.
            if (!OKButton.Focus())
            {
                CommitButton.Focus();
            }
            // All three flags are cleared so the validators below decide them afresh rather than
            // trusting results left by earlier focus changes.
            m_DataValid.AssetValid = m_DataValid.LocationValid = m_DataValid.SiteValid = false;
            // Asset
            ValidateAssetTag(false);
            if (m_DataValid.AssetValid)
            {
                // Site
                ValidateSite();
                if (m_DataValid.SiteValid)
                {
                    // Location
                    ValidateLocation();
                    if (m_DataValid.LocationValid)
                    {
                        bool bSuccess = false;
                        // Set as soon as all three fields pass, before the asset lookup below.
                        bStartedSession = true;
                        WtAsset objAsset = new WtAsset();
                        WtAssetRules objAssetRules = new WtAssetRules();
                        // If no asset is found for the tag, nothing is queued or written, bSuccess
                        // stays false and the failure message below is shown.
                        if (objAssetRules.GetAsset(AssetEdit.Text.Trim(), ref objAsset))
                        {
                            // Object the data will be committed to
                            WtCheckInRules objWtCheckInRules = null;

                            // Get new location's ID
                            int locationID = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);

                            // Check to see if the Locations are the same
                            SqlCeTransaction objTrans = WtPpcUtility.cn.BeginTransaction();
                            // When the entered site and location resolve to the asset's current
                            // location ID, the one-argument rules object is used. Otherwise the
                            // new location ID is also passed to it.
                            if (locationID == objAsset.LocationId)
                            {
                                objWtCheckInRules = new WtCheckInRules(objAsset);
                            }
                            else
                            {
                                objWtCheckInRules = new WtCheckInRules(objAsset, locationID);
                            }
                            
                            // Quick mode writes the check-in at once inside objTrans. If
                            // CommitCheckIn returns false, the transaction is rolled back and the
                            // failure message below is shown.
                            if (m_bQuick)
                            {
                                if (objWtCheckInRules.CommitCheckIn(objTrans))
                                {
                                    objTrans.Commit();
                                    bSuccess = true;
                                    // The reservation cleanup runs after Commit with no
                                    // transaction, so it is not part of the check-in, and
                                    // UpdateAssetAvailabilityRecord swallows its errors.
                                    UpdateAssetAvailabilityRecord(objAsset.AssetId, null);
                                }
                                else
                                {
                                    objTrans.Rollback();
                                }
                                
                            }
                            else
                            {
                                // In queued mode nothing is written yet, so the transaction is
                                // rolled back. The rules object is held in pendingTranx until
                                // Commit, and m_bSuccess lets Commit proceed.
                                objTrans.Rollback();
                                m_bSuccess = true;
                                pendingTranx.Add(objWtCheckInRules);
                                bSuccess = true;
                                CommitButton.Enabled = true;
                                CommitButton.Refresh();
                            }
                            

                        }
                        // On success, quick mode signals the upload checker and queued mode
                        // redraws the list from pendingTranx. In both modes the fields are then
                        // cleared for the next scan.
                        if (bSuccess)
                        {
                            if (m_bQuick)
                            {
                                WtUploadChecker.TransactionHasBeenCommitted();
                            }
                            else
                            {
                                PopulateListView();
                            }
                            ResetFields();
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_CHECKINASSET_FAIL, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            m_bSuccess = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This clears a single reservation when reservations are on: the asset_availability row
        /// with na_reason_id 1 that sorts first by end_date, inside trans when one is given. Any
        /// database error is swallowed, so check-in is not blocked.
        /// </summary>
        private void UpdateAssetAvailabilityRecord(int nAssetID, SqlCeTransaction trans)
        {
            if (WtPpcUtility.ReservationOn)
            {
                try
                {
                    WtSqlSelect objSelectSql = new WtSqlSelect();
                    objSelectSql.AddSelectColumn("rec_id");
                    objSelectSql.AddFromTable("asset_availability");
                    objSelectSql.AddWhereCriteria("asset_id", "=", nAssetID);
                    objSelectSql.AddWhereCriteria("na_reason_id", "=", 1);
                    objSelectSql.SetOrderBy("end_date");
                    WtSqlResults results = objSelectSql.ExecuteSql(WtPpcUtility.cn, trans);
                    // Only the first row of the ordered result is deleted. When no row matches,
                    // nothing is changed.
                    if (results.RowCount > 0)
                    {
                        int nRecID = results.GetValueAsInt("rec_id", 0);
                        WtSqlDelete objDelSql = new WtSqlDelete();
                        objDelSql.SetTableName("asset_availability");
                        objDelSql.AddWhereCriteria("rec_id", "=", nRecID);
                        objDelSql.ExecuteSql(WtPpcUtility.cn, trans);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clears the entry fields after an asset is accepted. In quick mode the site and location
        /// boxes are read-only yet still cleared, so the next scan fills them from its own asset.
        /// Outside quick mode they are cleared only when they are not read-only. The asset box is
        /// cleared unless it is read-only.
        /// </summary>
        private void ResetFields()
        {
            if (!AssetEdit.ReadOnly)
            {
                AssetEdit.Text = "";
                m_DataValid.AssetValid = false;
            }
            DescriptionTextLabel.Text = "";

            if (!SiteEdit.ReadOnly || m_bQuick)
            {
                SiteEdit.Text = "";
                m_DataValid.SiteValid = false;
            }

            if (!LocationEdit.ReadOnly || m_bQuick)
            {
                LocationEdit.Text = "";
                m_DataValid.LocationValid = false;
            }

            // Reset current control ID so it won't cause problem with validate event.
            gnCurrentControl = -1;
            // Set focus on the first control
            SetFocusOnNextAvailControl();
        }
        #endregion

        #region Print Button
        /// <summary>
        /// gnCurrentControl is set to -1 so focus changes while printing do not validate the edit
        /// boxes. The wait cursor shows until every receipt has been sent.
        /// </summary>
        private void PrintButton_Click(object sender, System.EventArgs e)
        {
            gnCurrentControl = -1;
            Cursor.Current = Cursors.WaitCursor;
            PelmeviaPrinting();
            Cursor.Current = Cursors.Default;
        }
        private void PrinterCEPrinting()
        {
        }

        /// <summary>
        /// Prints one receipt for each checked list item, each through its own printer connection.
        /// The template is split at three marker comments. The header is the text before the
        /// end-header marker, and the asset section runs from the start-asset marker up to the
        /// end-asset marker. The footer is everything after the end-asset marker. The date token in
        /// the header and the tag, description and serial number tokens in the asset section are
        /// filled for that item.
        /// </summary>
        private void PelmeviaPrinting()
        {
            try
            {
                for (int i = 0; i < AssetListView.Items.Count; i++)
                {
                    if (AssetListView.Items[i].Checked)
                    {
                        bool isChecking = true;
                        int count = 0;
                        // count is raised before each attempt and the loop breaks when it reaches
                        // 5, so prnConnect is tried at most four times. A successful connection
                        // sets isChecking to false and ends the loop.
                        while (isChecking)
                        {
                            count++;
                            if (count == 5)
                            { break; }
                            //if success open a port
                            if (WtPrinterCommand.prnConnect(2055038968) == 0)
                            {
                                //change title
                                this.Text = WtLanguageStrings.PRINTING;

                                //load output text with template
                                WtPrinterZPLTemplate objTemplate = new WtPrinterZPLTemplate();
                                string template = objTemplate.LoadTemplate(WtPrinterZPLTemplate.TemplateType.CheckInReceipt);

                                string stringEndHeader = "^FX *** END HEADER *** ^FS";
                                string stringStartAsset = "^FX *** START EACH ASSET *** ^FS";
                                string stringEndAsset = "^FX *** END EACH ASSET *** ^FS";

                                string stringVarToken_dateNow = "#DATENOW#";
                                string stringVarToken_assetTag = "#ASSETTAG#";
                                string stringVarToken_assetDesc = "#ASSETDESC#";
                                string stringVarToken_serialNumber = "#SERIALNUMBER#";

                                string printOutput = "";

                                //set Header
                                string tmpstr1 = template.Substring(0, template.IndexOf(stringEndHeader));

                                //replace date
                                string tmpDate = DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);
                                tmpstr1 = tmpstr1.Replace(stringVarToken_dateNow, tmpDate);

                                //concat header
                                printOutput += tmpstr1;

                                //calc section and remove static
                                int indexOfStartAsset = template.IndexOf(stringStartAsset);
                                // The second argument of Substring is a length, so the end index
                                // is turned into one by subtracting the start. For example,
                                // markers at 100 and 180 give 80 characters from index 100: the
                                // start marker is kept and the text stops just before the end
                                // marker.
                                int indexOfEndAsset = (template.IndexOf(stringEndAsset)) - indexOfStartAsset;
                                string tmpstr2 = template.Substring(indexOfStartAsset, indexOfEndAsset);

                                //make a copy to get ready for the repeat genereation
                                string tmpTemplate = string.Copy(tmpstr2);
                                //replace vars
                                tmpTemplate = tmpTemplate.Replace(stringVarToken_assetTag, AssetListView.Items[i].Text);
                                tmpTemplate = tmpTemplate.Replace(stringVarToken_assetDesc, AssetListView.Items[i].SubItems[1].Text);
                                if (tmpTemplate.Contains(stringVarToken_serialNumber))
                                {
                                    //Get the serial number if required
                                    try
                                    {
                                        WtAssetRules objARule = new WtAssetRules();
                                        // The serial number is looked up only when the asset
                                        // section uses its token. The asset is found through the
                                        // WtCheckInRules held in the item's Tag. A lookup error is
                                        // logged and the token is left in the text.
                                        WtAsset objAsset = WtAssetRules.GetAsset(((WtCheckInRules)AssetListView.Items[i].Tag).Asset.AssetId);
                                        tmpTemplate = tmpTemplate.Replace(stringVarToken_serialNumber, objAsset.SerialNumber);
                                    }
                                    catch (Exception _ex)
                                    {
                                        PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckIn.PelmeviaPrinting() getting asset: " + _ex.Message);
                                    }
                                }

                                //concat asset template
                                printOutput += tmpTemplate;

                                //set footer
                                //calc end position for start and run to end
                                int footerStart = template.IndexOf(stringEndAsset) + stringEndAsset.Length; //start end
                                // footerEnd is also a length. For a 300-character template whose
                                // footer starts at 220, the last 80 characters are taken.
                                int footerEnd = template.Length - footerStart; //end index
                                string tmpstr3 = template.Substring(footerStart, footerEnd); //footer

                                //concat footer
                                printOutput += tmpstr3;


                                // grids
                                int height = 20; // height must be bigger than the pt setting for the gridbox
                                int offset = 0;
                                int index = -1;
                                // Each "{y}" placeholder in turn is replaced by a growing vertical
                                // offset: the first becomes 0, the second 20 and the third 40. The
                                // text is removed and inserted at the same index, so the rest of
                                // the output stays in place.
                                while ((index = printOutput.IndexOf("{y}")) > 0)
                                {
                                    printOutput = printOutput.Remove(index, 3);
                                    printOutput = printOutput.Insert(index, offset.ToString());
                                    offset += height;
                                }


                                WtPrinterCommand.PrintWString(printOutput, printOutput.Length);
                                WtPrinterCommand.DisconnectPrinter();

                                isChecking = false;
                            }
                        }
                        // count reaches 5 only when no attempt connected. The user is then warned
                        // that printing failed, and the loop moves on to the next checked item.
                        if (count == 5)
                        {
                            if (isChecking)
                            {
                                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_MOBILE_PRINT_FAIL, WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_TITLE,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                // Any other error stops printing of the remaining items, and it is logged and
                // reported to the user.
                PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckIn.PelmeviaPrinting() error message: " + _ex.Message);
                string msg = WtLanguageStrings.MOBILEASSET_PPC_NO_WTPRINTERIRDA_DLL;
                WtMobileUtility.HandleException(msg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

#endregion

        #region Close Button
        /// <summary>
        /// A started queued session asks before closing, with No as the default, because closing
        /// drops everything in pendingTranx. In quick mode each asset is already written, so the
        /// form closes without asking. With no session it also closes at once. Every path sets
        /// DialogResult to Cancel.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (m_bQuick && bStartedSession)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (bStartedSession)
            {
                if (DialogResult.Yes == MessageBox.Show("Are you sure you want to discard the transactions?", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Closes without the discard prompt that CloseButton_Click shows for a queued session.
        /// </summary>
        protected override void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Field Events
        #region AssetEdit
        /// <summary>
        /// Skips the check while the OK button has focus, because ClickOKButton runs its own
        /// validation, and while gnCurrentControl is -1 during resets. Validation here passes
        /// bNewSelection true, so site and location are refilled from the asset.
        /// </summary>
        private void AssetEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!bClosing && !OKButton.Focused && gnCurrentControl != -1)
                if (ValidateAssetTag(true))
                {
                    MessageBox.Show(String.Format(WtLanguageStrings.MOBILEASSET_PPC_CHECKIN_ALREADY_CHECKED_IN, AssetEdit.Text),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
        }

        /// <summary>
        /// Returns bShowSiteError, set when the asset has neither a customer nor an employee, so
        /// AssetEdit_Validating warns that it is already checked in. With bNewSelection,
        /// site and location are refilled from the asset's current location.
        /// </summary>
        private bool ValidateAssetTag(bool bNewSelection)
        {
            bool bShowSiteError = false;
            if (!bInfoClicked && AssetEdit.Text.Trim().Length > 0)
            {
                try
                {
                    m_DataValid.AssetValid = false;

                    // Clear descripion label
                    DescriptionTextLabel.Text = "";
                    if (bNewSelection)
                    {
                        // By operator precedence this reads (not read-only and not yet valid) or
                        // quick mode. A site the user has already validated is kept, except in
                        // quick mode, where site and location always follow the asset.
                        if (!SiteEdit.ReadOnly && !m_DataValid.SiteValid || m_bQuick)
                        {
                            SiteEdit.Text = "";
                        }
                        if (!LocationEdit.ReadOnly && !m_DataValid.LocationValid || m_bQuick)
                        {
                            LocationEdit.Text = "";
                        }
                    }
                    WtAsset objAsset = new WtAsset();
                    WtAssetRules objAssetRules = new WtAssetRules();
                    if (SearchAsset(objAssetRules, AssetEdit, out objAsset))
                    {
                        // check access rights then transact whole exist parents
                        bool bHasAccess = WtAssetRules.HasAccessTo(objAsset.AssetId);
                        // Without access, nothing is shown and AssetValid stays false, so
                        // ClickOKButton stops at the asset step.
                        if (bHasAccess)
                        {
                            // With linking on, an asset whose parent is set to transact as a whole
                            // needs confirmation first. Answering No keeps AssetValid false and
                            // returns focus to the tag. Answering Yes turns that setting off for
                            // the parents, and validation continues.
                            if (WtPpcUtility.LinkingOn && objAsset.ParentID != 0 )
                            {
                                //Non-Lot Asset
                                if(WtAssetRules.IsParentAssetTransactAsWhole(objAsset.ParentID, false) == true)
                                {
                                    if (MessageBox.Show(String.Format(WtLanguageStrings.ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE, objAsset.AssetTag),
                                    this.Text, 
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        //Capture - start
                                        // Setting the focus on AssetEdit
                                        AssetEdit.SelectionStart = 0;
                                        AssetEdit.SelectionLength = AssetEdit.Text.Length;
                                        AssetEdit.Focus();

                                        return bShowSiteError;
                                    }
                                    else
                                        WtAssetRules.TurnOffTransactAsWholeForParents(objAsset.ParentID, false);
                                }
                            }

                                bool bTransactDB = true;
                                // A tag that is already queued and checked prompts the user to
                                // replace it. Yes removes the old entry from the list and from
                                // pendingTranx so ClickOKButton can queue a fresh one. No leaves
                                // AssetValid false. An unchecked entry with the same tag does not
                                // count as a duplicate.
                                for (int i = 0; i < AssetListView.Items.Count; i++)
                                {
                                    if (AssetListView.Items[i].Text == AssetEdit.Text.Trim()
                                        && AssetListView.Items[i].Checked)
                                    {
                                        DialogResult result = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ASSET_ALREADY_CHECK_IN,
                                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                        if (result == DialogResult.No)
                                        {
                                            bTransactDB = false;
                                        }
                                        else
                                        {
                                            bTransactDB = true;
                                            AssetListView.Items[i].Checked = false;
                                            pendingTranx.Remove(AssetListView.Items[i].Tag);
                                            AssetListView.Items.RemoveAt(i);
                                            AssetListView.Refresh();

                                        }
                                        break;
                                    }
                                }

                                if (bTransactDB)
                                {
                                    m_DataValid.AssetValid = true;
                                    bShowSiteError = objAsset.CustomerId == 0 && objAsset.EmployeeId == 0;
                                    DescriptionTextLabel.Text = objAsset.AssetDescription;
                                    if (bNewSelection)
                                    {
                                        string sSite = "";
                                        string sLocation = "";
                                        // The asset's current location ID is turned into site and
                                        // location names. These are then validated through the
                                        // LostFocus handlers, just as if the user had typed them.
                                        WtPpcUtility.GetLocation(objAsset.LocationId, ref sLocation, ref sSite);
                                        if (!SiteEdit.ReadOnly && !m_DataValid.SiteValid || m_bQuick)
                                        {
                                            SiteEdit.Text = sSite;
                                            SiteEdit_LostFocus(null, null);
                                        }
                                        // Outside quick mode, with an editable box and
                                        // LocationValid already true, the typed location is kept.
                                        // In quick mode both parts are true, so the asset's
                                        // location is always filled in.
                                        if ((!LocationEdit.ReadOnly || m_bQuick)
                                            && ((!m_DataValid.LocationValid) || m_bQuick))
                                        {
                                            LocationEdit.Text = sLocation;
                                            LocationEdit_LostFocus(null, null);
                                        }
                                    }
                                }
                                else
                                {
                                    //Capture - start
                                    // Setting the focus on AssetEdit
                                    AssetEdit.SelectionStart = 0;
                                    AssetEdit.SelectionLength = AssetEdit.Text.Length;
                                    AssetEdit.Focus();
                                    //Capture - stop
                                }
                        }
                    }
                    else
                    {
                        // Inform the user it's an invalid asset tag
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ASSET_NOT_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        //Capture - start
                        // Setting the focus on AssetEdit
                        AssetEdit.SelectionStart = 0;
                        AssetEdit.SelectionLength = AssetEdit.Text.Length;
                        AssetEdit.Focus();
                        //Capture - stop
                    }
                }
                catch (Exception e)
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    //Capture - start
                    // Setting the focus on AssetEdit
                    AssetEdit.SelectionStart = 0;
                    AssetEdit.SelectionLength = AssetEdit.Text.Length;
                    AssetEdit.Focus();
                    //Capture - stop
                }
            }
            return bShowSiteError;
        }

        /// <summary>
        /// Entering the box marks the asset as unvalidated and sets gnCurrentControl to 0. It also
        /// selects the text, so a new scan or typing replaces it.
        /// </summary>
        private void AssetEdit_GotFocus(object sender, System.EventArgs e)
        {
            m_DataValid.AssetValid = false;
            gnCurrentControl = 0;
            AssetEdit.SelectionStart = 0;
            AssetEdit.SelectionLength = AssetEdit.Text.Length;
            AssetEdit.Focus();
        }
        #endregion
        #region SiteEdit
        /// <summary>
        /// Validates only after a valid asset, and not while the OK button has focus or during a
        /// reset, for the same reasons as AssetEdit_Validating.
        /// </summary>
        private void SiteEdit_LostFocus(object sender, System.EventArgs e)
        {
            if (m_DataValid.AssetValid && !OKButton.Focused && gnCurrentControl != -1)
            {
                ValidateSite();
            }
        }

        /// <summary>
        /// Empty text leaves SiteValid as it was and shows no message. Since ClickOKButton clears
        /// the flag beforehand, an empty site stops its chain at this step.
        /// </summary>
        private void ValidateSite()
        {
            if (!bInfoClicked && SiteEdit.Text.Trim().Length > 0)
            {
                try
                {
                    bool bShowError = true;
                    int nSiteID = WtPpcUtility.GetSiteId(SiteEdit.Text.Trim());
                    // An ID of 0 or less means the site is unknown. A known site is valid only when
                    // the user has access to it.
                    if (nSiteID > 0)
                    {
                        // SiteValid is assigned only here. For an unknown site it keeps whatever
                        // value it had before this call.
                        bShowError = !WtSiteRules.HaveAccessTo(nSiteID);
                        m_DataValid.SiteValid = !bShowError;
                    }
                    if (bShowError)
                    {
                        // Inform the user it's an invalid site
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        //Capture - start
                        // Setting the focus on SiteEdit
                        SiteEdit.SelectionStart = 0;
                        SiteEdit.SelectionLength = SiteEdit.Text.Length;
                        SiteEdit.Focus();
                        //Capture - stop
                    }
                }
                catch (Exception e)
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n" + e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    //Capture - start
                    // Setting the focus on SiteEdit
                    SiteEdit.SelectionStart = 0;
                    SiteEdit.SelectionLength = SiteEdit.Text.Length;
                    SiteEdit.Focus();
                    //Capture - stop
                }
            }
        }

        /// <summary>
        /// Editing the site invalidates it. Because LocationEdit_LostFocus needs SiteValid, the
        /// location is not validated again until the site passes.
        /// </summary>
        private void SiteEdit_GotFocus(object sender, System.EventArgs e)
        {
            m_DataValid.SiteValid = false;
            gnCurrentControl = 1;
            //Capture - start
            // Setting the focus on SiteEdit
            SiteEdit.SelectionStart = 0;
            SiteEdit.SelectionLength = SiteEdit.Text.Length;
            SiteEdit.Focus();
            //Capture - stop
        }
        #endregion
        #region LocationEdit
        /// <summary>
        /// Runs only after the site is valid, so a location is never looked up under a site that
        /// has not passed.
        /// </summary>
        private void LocationEdit_LostFocus(object sender, System.EventArgs e)
        {
            if (m_DataValid.SiteValid && !OKButton.Focused && gnCurrentControl != -1)
            {
                ValidateLocation();
            }
        }

        /// <summary>
        /// Looks up the location under the entered site. An ID of 0, or a lookup that throws, sets
        /// bFoundLocation, which offers to create the location under nSiteID. Empty text does
        /// nothing and leaves LocationValid as it was.
        /// </summary>
        private void ValidateLocation()
        {
            bool bFoundLocation = false;
            int nSiteID = WtPpcUtility.GetSiteId(SiteEdit.Text);
            int nLocationID = 0;
            if (!bInfoClicked && LocationEdit.Text.Trim().Length > 0)
            {
                try
                {
                    nLocationID = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
                    if (nLocationID != 0)
                    {
                        bFoundLocation = false;
                        m_DataValid.LocationValid = true;
                    }
                    else
                    {
                        bFoundLocation = true;
                    }
                }
                catch (Exception)
                {
                    bFoundLocation = true;
                }
                // Create a new location
                if (bFoundLocation)
                {
                    // Users without the new-location privilege are warned and sent back to the
                    // box, and LocationValid is left unchanged.
                    if (!WtPpcUtility.UserLoggedOn.CanNewLocation)
                    {
                        MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR,
                            WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        //Capture - start
                        // Setting the focus on LocationEdit
                        LocationEdit.SelectionStart = 0;
                        LocationEdit.SelectionLength = LocationEdit.Text.Length;
                        LocationEdit.Focus();
                        //Capture - stop
                        return;
                    }
                    DialogResult result = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            string errMsg = string.Empty;
                            WtLocationRules objLocationRule = new WtLocationRules(nSiteID, LocationEdit.Text.Trim());
                            // CreateNew reports a failure through errMsg, which is shown as it is.
                            // On success the location counts as valid and focus moves to the next
                            // available control.
                            if (objLocationRule.CreateNew(ref errMsg))
                            {
                                m_DataValid.LocationValid = true;
                                SetFocusOnNextAvailControl();
                            }
                            else
                            {
                                WtMobileUtility.HandleException(errMsg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception e)
                        {
                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + e.Message,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    else
                    {
                        //Capture - start
                        // Setting the focus on LocationEdit
                        LocationEdit.SelectionStart = 0;
                        LocationEdit.SelectionLength = LocationEdit.Text.Length;
                        LocationEdit.Focus();
                        //Capture - stop
                    }

                }
            }
        }

        /// <summary>
        /// Unlike the asset and site handlers, this does not clear LocationValid; ClickOKButton
        /// clears it before checking.
        /// </summary>
        private void LocationEdit_GotFocus(object sender, System.EventArgs e)
        {
            gnCurrentControl = 2;
            //Capture - start
            // Setting the focus on LocationEdit
            LocationEdit.SelectionStart = 0;
            LocationEdit.SelectionLength = LocationEdit.Text.Length;
            LocationEdit.Focus();
            //Capture - stop
        }
        #endregion
        #endregion
        #region Populate List View
        /// <summary>
        /// Rebuilds the list from pendingTranx. Entries the user has unchecked are first dropped
        /// from pendingTranx, so unchecking an item and then queueing another asset discards the
        /// unchecked one. Each remaining entry is inserted at the top, so the most recently queued
        /// asset is listed first, and every item comes back checked.
        /// </summary>
        private void PopulateListView()
        {
            try
            {
                //remove unchecked
                for (int i = 0; i < AssetListView.Items.Count; i++)
                {
                    if (AssetListView.Items[i].Checked == false)
                    {
                        pendingTranx.Remove(AssetListView.Items[i].Tag);
                    }
                }

                AssetListView.Items.Clear();
                foreach (WtCheckInRules check in pendingTranx)
                {
                    bUpdating = true;
                    System.Windows.Forms.ListViewItem objItem = new ListViewItem();
                    objItem.SubItems.Add(check.Asset.AssetDescription);
                    objItem.Text = check.Asset.AssetTag;
                    objItem.Tag = check;
                    objItem.Checked = true;
                    AssetListView.Items.Insert(0, objItem);
                    bUpdating = false;
                }
                // When this changes the state, cbSelectAll_CheckStateChanged runs with bUpdating
                // false and bStartedSession set. It checks every item and enables Commit.
                cbSelectAll.CheckState = CheckState.Checked;
            }
            catch (Exception _e)
            {
            }
        }
        #endregion
        #region Signature
        /// <summary>
        /// Shows the capture dialog only once a session has started. It stores the layout the user
        /// signed in, so the next capture opens the same way, and saves a drawn signature at once
        /// through SaveSignature.
        /// </summary>
        public void btnSignature_Click(object sender, EventArgs e)
        {
            gnCurrentControl = -1;
            if (bStartedSession)
            {
                // Get the Signature Dialog
                sigCap.ShowDialog();
                WtConfigData.SignatureLayout = (sigCap.SigLayout).ToString();

                if (sigCap.IsSignatureDrawn)
                {
                    if (SaveSignature())
                    {
                        CapturedSignature = true;
                    }
                    else
                    {
                        // Inform the user it's an invalid signature
                        MessageBox.Show(WtLanguageStrings.SIGNATURE_ERROR, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the captured drawing into an upright image and stores it through WtSignatureRules.
        /// Its ID is then attached to every trans row of the given type dated at or after
        /// m_dtStartPoint, all in one transaction. The method must therefore run after the
        /// check-ins are committed, and m_dtStartPoint decides which rows share the signature.
        /// </summary>
        public bool SaveSignature()
        {
            SqlCeTransaction objTrans = WtPpcUtility.cn.BeginTransaction();
            bool bValid = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                Size proposedSize = new Size(sigCap.SigWidth, sigCap.SigHeight);
                Bitmap theBitmap = new Bitmap(proposedSize.Width, proposedSize.Height);
                Graphics graphics = null;

                // Get the signature from the form
                theBitmap = sigCap.TempSignature;
                theBitmap = sigCap.RemoveBaseLineFromCapture(theBitmap);

                // set the amount of rotation
                OpenNETCF.Drawing.RotationAngle angle;
                // The rotation depends on how the device was held while signing, so the stored
                // image comes out upright. LandscapeLeft needs 270 degrees clockwise and
                // PortraitUp needs 180.
                if (sigCap.SigLayout == SignatureCapture.SignatureLayout.LandscapeLeft)
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise270;
                else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.LandscapeRight)
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise90;
                else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.PortraitUp)
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise180;
                else // PortraitDown - already upright
                    angle = OpenNETCF.Drawing.RotationAngle.Zero;

                // create the rotated bitmap
                Bitmap rotatedBitmap = OpenNETCF.Drawing.Imaging.ImageUtils.Rotate(theBitmap, angle);

                // set the information for the SignatureData object
                byte[] signatureAsBytes = new byte[0];
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    // Save to memory stream
                    OpenNETCF.Drawing.Imaging.ImageCodecInfo[] codecs =
                        OpenNETCF.Drawing.Imaging.ImageUtils.GetInstalledEncoders();

                    // JPEG is used when an installed encoder describes itself as JPEG; otherwise
                    // the image is saved as a bitmap.
                    var jpgEncoder = codecs.Where(e => e.FormatDescription == "JPEG");
                    if ((jpgEncoder != null) && (jpgEncoder.Count() > 0))
                    {
                        rotatedBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else
                    {
                        rotatedBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    signatureAsBytes = stream.ToArray();
                }

                // now save to DB
                if ((signatureAsBytes != null) && (signatureAsBytes.Length > 0))
                {
                    WtSignatureRules signature = new WtSignatureRules(1); // Image Type = 1
                    int nSigID = 0;
                    // The trans update below runs in the same transaction as this insert, so both
                    // are kept, or both are undone if an exception is thrown.
                    bValid = signature.InsertSignature(signatureAsBytes, objTrans, out nSigID);

                    // Update trans table
                    WtSqlUpdate objSql = new WtSqlUpdate();
                    objSql.SetTableName("trans");
                    objSql.AddColumnValue("signature_id", nSigID);
                    objSql.AddWhereCriteria("trans_date", ">=", m_dtStartPoint);
                    objSql.AddWhereCriteria("trans_type", "=", 300);
                    WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, objTrans, objSql.ToSqlString(), objSql.GetParmList());

                    objTrans.Commit();
                }
                // clean up
                theBitmap.Dispose();
                sigCap.ClearSignature();
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            catch (Exception _exception)
            {
                // Any exception rolls back the insert and the update together, logs the error,
                // restores the cursor and returns false.
                objTrans.Rollback();
                PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckIn.SaveSignature(): " + _exception.ToString());
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                WtMobileUtility.HandleException(WtLanguageStrings.SIGNATURE_ERROR + " " +
                    _exception.Message,
                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                bValid = false;
            }
            return bValid;
        }
        #endregion
        /// <summary>
        /// Quick mode leaves only the asset box active. Site and location become read-only and are
        /// marked not enabled in ControlList entries 1 and 2. The list, its check boxes, the site
        /// and location search buttons and the OK button are hidden, so ClickOKButton focuses the
        /// commit button instead.
        /// </summary>
        private void DisableAdvancedControls()
        {
            DescriptionTextLabel.Enabled = false;
            SiteEdit.Enabled = false;
            SiteEdit.ReadOnly = true;
            ((WtControl)ControlList[1]).CtlEnabled = false;
            LocationEdit.Enabled = false;
            LocationEdit.ReadOnly = true;
            ((WtControl)ControlList[2]).CtlEnabled = false;
            ListHeaderLabel.Visible = false;
            AssetListView.Visible = false;
            cbSelectAll.Visible = false;
            cbSignature.Visible = false;
            cbPrint.Visible = false;
            SiteInfoLabel.Visible = false;
            SiteInfoLabel.Enabled = false;
            LocationInfoLabel.Visible = false;
            LocationInfoLabel.Enabled = false;
            OKButton.Enabled = false;
            OKButton.Visible = false;
        }

        /// <summary>
        /// Checked ticks every item and enables Commit, while Unchecked clears every item and
        /// disables it. bUpdating stops the ItemCheck events raised by these changes from resetting
        /// the box.
        /// </summary>
        public void cbSelectAll_CheckStateChanged(object sender, EventArgs e)
        {
            if (!bUpdating && bStartedSession)
            {
                bUpdating = true;
                if (cbSelectAll.CheckState == CheckState.Checked)
                {
                    foreach (ListViewItem item in AssetListView.Items)
                    {
                        item.Checked = true;
                    }
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                else if (cbSelectAll.CheckState == CheckState.Unchecked)
                {
                    foreach (ListViewItem item in AssetListView.Items)
                    {
                        item.Checked = false;
                    }
                    CommitButton.Enabled = false;
                    CommitButton.Refresh();
                }
                else
                {
                    // A click can move a three-state box to Indeterminate. Checked reads true for
                    // Indeterminate, so this sets the box to Unchecked. bUpdating is cleared
                    // first, so that change runs this handler again and clears every item.
                    bUpdating = false;
                    cbSelectAll.Checked = !cbSelectAll.Checked;
                }
                bUpdating = false;
            }
        }
        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so the item being changed is
        /// judged by e.NewValue and the rest by their current state. All checked gives Checked with
        /// Commit enabled; none checked gives Unchecked with Commit disabled. A mix gives
        /// Indeterminate with Commit enabled: for example, unchecking one of three checked items
        /// sets both flags.
        /// </summary>
        public void AssetListView_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (!bUpdating)
            {
                bool enableButton = false;
                bool uncheck = false;
                bUpdating = true;
                for (int i = 0; i < AssetListView.Items.Count; i++)
                {
                    if (i == e.Index && e.NewValue == CheckState.Checked)
                    {
                        enableButton = true;
                    }
                    else if (i == e.Index && e.NewValue != CheckState.Checked)
                    {
                        uncheck = true;
                    }
                    else if (!AssetListView.Items[i].Checked)
                    {
                        uncheck = true;
                    }
                    else if (AssetListView.Items[i].Checked)
                    {
                        enableButton = true;
                    }
                }

                if (enableButton && !uncheck)
                {
                    cbSelectAll.CheckState = CheckState.Checked;
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                else if (uncheck && !enableButton)
                {
                    cbSelectAll.CheckState = CheckState.Unchecked;
                    CommitButton.Enabled = false;
                    CommitButton.Refresh();
                }
                else
                {
                    cbSelectAll.CheckState = CheckState.Indeterminate;
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                bUpdating = false;
            }
        }
        /// <summary>
        /// In queued mode with entries, any tag still in the asset box is queued first through
        /// ClickOKButton, and m_bSuccess then decides whether anything is written. All checked
        /// entries are written in one transaction with a shared timestamp, so a failure on any
        /// entry rolls back all of them. Quick mode, or an empty list, only runs ClickOKButton.
        /// </summary>
        public void CommitButton_Click(object sender, System.EventArgs e)
        {
            if (!m_bQuick && AssetListView.Items.Count > 0)
            {
                if (AssetEdit.Text.Length > 0)
                {
                    ClickOKButton();
                }
                if (m_bSuccess)
                {
                    SqlCeTransaction objTrans = WtPpcUtility.cn.BeginTransaction();
                    DateTime dt = DateTime.Now;
                    try
                    {
                        foreach (ListViewItem item in AssetListView.Items)
                        {
                            WtCheckInRules transact = (WtCheckInRules)item.Tag;
                            if (item.Checked)
                            {
                                // Unchecked entries are skipped and never written.
                                if (!transact.CommitCheckIn(objTrans, dt))
                                {
                                    throw new Exception("Error committing Check In.");
                                }
                                // The reservation record is removed inside objTrans, so it is
                                // rolled back with the check-ins if a later item fails.
                                UpdateAssetAvailabilityRecord(transact.Asset.AssetId, objTrans);
                            }
                        }
                        objTrans.Commit();
                        WtUploadChecker.TransactionHasBeenCommitted();

                        // The signature and print steps come after Commit. SaveSignature stamps
                        // the trans rows written since m_dtStartPoint, so those rows must already
                        // exist. Printing reads the checked list items, so it must run before the
                        // list is cleared below.
                        if (cbSignature.Checked)
                        {
                            btnSignature_Click(null, null);
                            if (sigCap.IsSignatureDrawn && !SaveSignature())
                            {
                                // Inform the user it's an invalid signature
                                MessageBox.Show(WtLanguageStrings.SIGNATURE_ERROR, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }

                        if (cbPrint.Checked)
                        {
                            PrintButton_Click(null, null);
                        }

                       
                        AssetListView.Items.Clear();
                        m_dtStartPoint = DateTime.Now;
                        bStartedSession = false;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    catch (Exception _exception)
                    {
                        // On any failure the user is told, and the form closes with Cancel and
                        // the queued check-ins are lost with it.
                        objTrans.Rollback();
                        PelmeviaLogger.Log(WtLogLevel.fatal, "CheckIn.CommitButton_Click(): " + _exception.ToString());
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_CHECKINASSET_FAIL, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                }
            }
            else
            {
                ClickOKButton();
            }
        }
        #endregion
    }
}
