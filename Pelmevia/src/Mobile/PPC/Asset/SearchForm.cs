/*
 * Presents a modal picker that lists records of one chosen kind from the local database, filters
 * them by the text typed in FindEdit, and hands the picked row back to the caller. A constructor
 * stores the search kind and any extra context, then SetupListView builds the columns for that
 * kind. On Load the title and buttons are set and FindButton_Click runs the first search, which
 * dispatches to one Load method per kind. Each loader runs a count query first, may ask the user
 * before filling the list, then runs the row query with the same criteria. OKButton_Click either
 * returns the selected row's Text and Tag through SelectedValue and SelectedObject or, when opened
 * from the asset list, opens that asset for editing and reloads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.DataAccess.SqlCe;

using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// Dialog built on ScannableBaseForm: callers construct it with a WtObjectType, show it
	/// modally, and on DialogResult.OK read SelectedValue and SelectedObject. The constructor
	/// chosen decides which context fields are filled: m_sUsrDefFields, m_sPretextValue,
	/// m_bFromAssetListForm, the predefined value list and m_DCFID.
	/// </summary>
	public class SearchForm : ScannableBaseForm
	{
		/// <summary>
		/// FindButton reruns the search with the current text; OKButton, CancelButton and NewButton
		/// are anchored along the bottom edge, so they stay at the foot of the form when it is
		/// maximized.
		/// </summary>
		private Pelmevia.Mobile.CustomControl.ImageButton FindButton;
		private System.Windows.Forms.TextBox FindEdit;
		private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
		private Pelmevia.Mobile.CustomControl.ImageButton CancelButton;
		private Pelmevia.Mobile.CustomControl.ImageButton NewButton;
		/// <summary>
		/// These headers are not created in InitializeComponent; SetupListView allocates only as
		/// many as the search kind needs, from one for sites up to six for items, so the unused
		/// ones stay null.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Text of the separator row placed between predefined values and database values in the
        /// custom field and DCF lists; OKButton_Click compares the selected row's text with it and
        /// refuses to return that row.
        /// </summary>
        private string m_sSeperationLine = @"=======================";
        /// <summary>
        /// When true, the custom field and DCF loaders list only the predefined values and skip
        /// both database queries; when false, distinct stored values are appended after the
        /// separator.
        /// </summary>
        private bool m_bCustomFieldValueNotExtra = false;
        /// <summary>
        /// Values listed ahead of database values in the custom field and DCF lists. It starts as
        /// an empty list so that loaders can read Count when no constructor sets it; a caller must
        /// not replace it with null, because both loaders read its Count.
        /// </summary>
        private System.Collections.ArrayList m_alCustomFieldPredefinedValues = new System.Collections.ArrayList();
        /// <summary>
        /// Write-only way to set the predefined-only flag after construction; it only affects a
        /// search if it is set before Load runs the first one.
        /// </summary>
        public bool NotExtraCustomFieldValue { 
            set { m_bCustomFieldValueNotExtra = value; }
        } 
        /// <summary>
        /// Write-only replacement for the predefined list; the reference is stored, so the loaders
        /// see the contents of the caller's list as they are at search time.
        /// </summary>
        public System.Collections.ArrayList CustomFieldPredefinedValue
        {
            set { m_alCustomFieldPredefinedValues = value; }
        }
        /// <summary>
        /// Serves as both input and output: constructors put the initial filter text here, Load
        /// copies it into FindEdit, and OKButton_Click overwrites it with the chosen row's
        /// first-column text.
        /// </summary>
        private string m_sSelectedValue = string.Empty;
        public  string SelectedValue
		{
			get {return m_sSelectedValue;}
            set { m_sSelectedValue = value; }
		}
        /// <summary>
        /// Filled from the selected row's Tag on OK. Only LoadGrantAuditTime puts a Tag on its
        /// rows, a DateTime, so for every other kind this comes back null.
        /// </summary>
        private object m_sSelectedObject;
        public object SelectedObject
        {
			get {return m_sSelectedObject;}
			set { m_sSelectedObject = value;}
        }

        /// <summary>
        /// Extra context whose meaning depends on the search kind: for custom fields it is the
        /// assets column whose values are listed; for DCF it is "1", "2" or "3", choosing the text,
        /// number or date value column; for assets and grant audit times it is read as a grant id.
        /// </summary>
        private string m_sUsrDefFields = "";
        /// <summary>
        /// DCF id that LoadDCF matches against the DCF_id column in both of its queries; only the
        /// six-argument constructor sets it.
        /// </summary>
        private string m_DCFID = "";

        /// <summary>
        /// Kind of record being searched. SetupListView, SearchForm_Load, FindButton_Click and
        /// NewButton_Click all switch on it; a kind that none of them handle gets no columns and no
        /// rows.
        /// </summary>
        private WtObjectType m_SearchType;
        /// <summary>
        /// Details view with full-row selection; every loader fills it with rows whose Text is the
        /// first column and whose SubItems are the rest.
        /// </summary>
        private System.Windows.Forms.ListView SearchListView;
        /// <summary>
        /// Only the two-value constructor sets this. LoadLocationInfo requires site_name to equal
        /// it, so locations of that one site are listed, and NewButton_Click hands it to the new
        /// location form as EnteredValue.
        /// </summary>
        private string m_sPretextValue = null;
        /// <summary>
        /// Small image button at the right end of the search box that empties FindEdit;
        /// FindEdit_TextChanged shows or hides it.
        /// </summary>
        private Pelmevia.Mobile.CustomControl.ClickableImage ClearTextButton;
                /// <summary>
                /// Bordered, disabled label drawn behind the borderless FindEdit and the clear
                /// button so that both appear inside one framed box.
                /// </summary>
                private Pelmevia.Mobile.CustomControl.ClickableLabel FindEdit_PlaceHolder;

        /// <summary>
        /// Builds and positions the controls for a 240 by 295 client area. FindEdit spans x 9 to
        /// 184, the clear button x 183 to 203 and the placeholder x 7 to 204, so the placeholder's
        /// frame surrounds both. The list view is anchored top, bottom and left, so it grows with
        /// the form's height but keeps its width. On a generic Windows CE platform the form opens
        /// maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.FindEdit = new System.Windows.Forms.TextBox();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CancelButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.NewButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SearchListView = new System.Windows.Forms.ListView();
            this.FindButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ClearTextButton = new Pelmevia.Mobile.CustomControl.ClickableImage();
                                    this.FindEdit_PlaceHolder = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SuspendLayout();
            // 
            // FindEdit
            // 
            this.FindEdit.Location = new System.Drawing.Point(9, 11);
            this.FindEdit.Name = "FindEdit";
            this.FindEdit.Size = new System.Drawing.Size(175, 23);
            this.FindEdit.TabIndex = 0;
            this.FindEdit.TextChanged += new System.EventHandler(this.FindEdit_TextChanged);
            this.FindEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(168, 265);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(32, 24);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CancelButton.Location = new System.Drawing.Point(204, 265);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(32, 24);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "_Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // NewButton
            // 
            this.NewButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.NewButton.Location = new System.Drawing.Point(132, 265);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(32, 24);
            this.NewButton.TabIndex = 5;
            this.NewButton.Text = "_New";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // SearchListView
            // 
            this.SearchListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.SearchListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.SearchListView.FullRowSelect = true;
            this.SearchListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.SearchListView.Location = new System.Drawing.Point(8, 40);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.Size = new System.Drawing.Size(224, 217);
            this.SearchListView.TabIndex = 2;
            this.SearchListView.View = System.Windows.Forms.View.Details;
            this.SearchListView.ItemActivate += new System.EventHandler(this.SearchListView_ItemActivate);
            // 
            // FindButton
            // 
            this.FindButton.Location = new System.Drawing.Point(210, 8);
            this.FindButton.Name = "FindButton";
            this.FindButton.Size = new System.Drawing.Size(22, 22);
            this.FindButton.TabIndex = 6;
            this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
            // 
            // ClearTextButton
            // 
            this.ClearTextButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ClearTextButton.FontName = "Tahoma";
            this.ClearTextButton.FontSize = 9;
            this.ClearTextButton.FontStyle = System.Drawing.FontStyle.Regular;
            this.ClearTextButton.Location = new System.Drawing.Point(183, 10);
            this.ClearTextButton.Name = "ClearTextButton";
            this.ClearTextButton.Size = new System.Drawing.Size(20, 20);
            this.ClearTextButton.TabIndex = 7;
            this.ClearTextButton.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ClearTextButton.Click += new System.EventHandler(this.ClearTextButton_Click);
                        // 
            // FindEdit_PlaceHolder
            // 
            this.FindEdit_PlaceHolder.BackColor = FindEdit.BackColor;
            this.FindEdit_PlaceHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FindEdit_PlaceHolder.Enabled = false;
            this.FindEdit_PlaceHolder.FontName = "Tahoma";
            this.FindEdit_PlaceHolder.FontSize = 9;
            this.FindEdit_PlaceHolder.FontStyle = System.Drawing.FontStyle.Regular;
            this.FindEdit_PlaceHolder.Location = new System.Drawing.Point(7, 8);
            this.FindEdit_PlaceHolder.Name = "FindEdit_PlaceHolder";
            this.FindEdit_PlaceHolder.Size = new System.Drawing.Size(197, 23);
            this.FindEdit_PlaceHolder.TabIndex = 9;
            this.FindEdit_PlaceHolder.TabStop = false;
            this.FindEdit_PlaceHolder.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SearchForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 295);
            this.ControlBox = false;
            this.Controls.Add(this.FindEdit_PlaceHolder);
            this.Controls.Add(this.ClearTextButton);
            this.Controls.Add(this.FindButton);
            this.Controls.Add(this.FindEdit);
            this.Controls.Add(this.SearchListView);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.NewButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Name = "SearchForm";
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Plain search of one kind with initial filter text. InitializeComponent has to run first
        /// so the controls exist, and the kind has to be stored before SetupListView switches on
        /// it.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType)
		{
			InitializeComponent();
			m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;

            SetupListView();
		}
        /// <summary>
        /// Adds the kind-specific context string kept in m_sUsrDefFields, such as a custom field
        /// column name or a grant id for assets or audit times.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType,string sUsrDefField)
		{
			InitializeComponent();
			m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            m_sUsrDefFields = sUsrDefField;
            // Called after the three fields are set, although SetupListView itself reads only the
            // kind.
            SetupListView();
		}
        /// <summary>
        /// Custom field search with predefined values. Assigning the flag and list after
        /// SetupListView is harmless because only the loaders read them, and the first loader call
        /// happens on Load.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType,string sUsrDefField, bool bNotExtraCustomFieldValue, System.Collections.ArrayList alCustomFieldPredefinedValues)
        {
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            m_sUsrDefFields = sUsrDefField;
            SetupListView();
            m_bCustomFieldValueNotExtra = bNotExtraCustomFieldValue;
            CustomFieldPredefinedValue = alCustomFieldPredefinedValues;
        }

        /// <summary>
        /// Styles the search box and builds the list columns for the current kind. Column count and
        /// order must match the subitems each loader adds: for assets the loader adds serial number
        /// and then description after the tag, matching headers two and three. Single-column kinds
        /// use the full list width, and the DCF, grant and audit time kinds use it minus two
        /// pixels.
        /// </summary>
        private void SetupListView()
        {
            // The clear button starts hidden; FindEdit_TextChanged shows it once there is text.
            this.ClearTextButton.Visible = false;
            this.FindButton.Image = Pelmevia.Mobile.PPC.Utility.WtImage.Find;
            this.ClearTextButton.ImageContent = Pelmevia.Mobile.PPC.Utility.WtImage.ClearSearch;
            // Sending the placeholder back keeps FindEdit and the clear button drawn on top of it;
            // FindEdit loses its own border so only the placeholder's single frame shows.
            this.FindEdit_PlaceHolder.SendToBack();
            this.FindEdit.BorderStyle = BorderStyle.None;
            this.ClearTextButton.ResizeImageToFit = true;
            // Clearing first means the header set depends only on the kind, not on any columns
            // left from an earlier call.
            SearchListView.Columns.Clear();
            switch (m_SearchType)
            {
                case WtObjectType.taAsset:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    columnHeader3 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    SearchListView.Columns.Add(columnHeader3);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ASSET_TAG;
                    columnHeader1.Width = 88;
                    // Any colon in the reused label text is removed so it reads as a column
                    // header.
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_SERIAL_NO.Replace(":","");
                    columnHeader2.Width = 88;
                    columnHeader3.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DESCRIPTION;
                    columnHeader3.Width = 88;
                    break;
                // Departments show code and name; the 175-pixel name column makes the total 263,
                // wider than the 224-pixel list.
                case WtObjectType.taDepartment:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_CODE;
                    columnHeader1.Width = 88;
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_NAME;
                    columnHeader2.Width = 175;
                    break;
                case WtObjectType.taCustomField:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOM_FIELDS;
                    // The list is not anchored on the right, so its width stays at the 224 pixels
                    // set in InitializeComponent and this single column fills it.
                    columnHeader1.Width = SearchListView.Width;
                    break;
                case WtObjectType.taCustomer:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO;
                    columnHeader1.Width = 88;
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NAME;
                    columnHeader2.Width = 100;
                    break;
                case WtObjectType.taEmployee:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NO;
                    columnHeader1.Width = 88;
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NAME;
                    columnHeader2.Width = 100;
                    break;
                case WtObjectType.taLocation:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_LOC;
                    columnHeader1.Width = SearchListView.Width;
                    break;
                case WtObjectType.taManufacturer:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MFG;
                    columnHeader1.Width = SearchListView.Width;
                    break;
                case WtObjectType.taSite:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_SITE;
                    columnHeader1.Width = SearchListView.Width;
                    break;
                // Items show six columns whose widths add up to 580 pixels, much wider than the
                // list; the order is id, description, class, category, manufacturer and model, the
                // same order in which LoadItemInfo adds subitems.
                case WtObjectType.taItem:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    columnHeader3 = new ColumnHeader();
                    columnHeader4 = new ColumnHeader();
                    columnHeader5 = new ColumnHeader();
                    columnHeader6 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    SearchListView.Columns.Add(columnHeader3);
                    SearchListView.Columns.Add(columnHeader4);
                    SearchListView.Columns.Add(columnHeader5);
                    SearchListView.Columns.Add(columnHeader6);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ITEM_ID;
                    columnHeader1.Width = 60;
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DESCRIPTION;
                    columnHeader2.Width = 168;
                    columnHeader3.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CLASS;
                    columnHeader3.Width = 88;
                    columnHeader4.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CATEGORY;
                    columnHeader4.Width = 88;
                    columnHeader5.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MFG;
                    columnHeader5.Width = 88;
                    columnHeader6.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MODEL_NO;
                    columnHeader6.Width = 88;
                    break;
                case WtObjectType.taVendor:
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NO;
                    columnHeader1.Width = 88;
                    columnHeader2.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NAME;
                    columnHeader2.Width = 175;
                    break;
                case WtObjectType.taDCF:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DCF;
                    // Two pixels narrower than the list, 222, for the single DCF column.
                    columnHeader1.Width = SearchListView.Width - 2;
                    break;
                case WtObjectType.taGrant:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_GRANT_NAME.Replace(":", "");
                    columnHeader1.Width = SearchListView.Width - 2;
                    break;
                case WtObjectType.taGrantAuditTime:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = WtLanguageStrings.GRANT_AUDIT_TIME;
                    columnHeader1.Width = SearchListView.Width - 2;
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Two-value form used for location search: the first value becomes m_sPretextValue, the
        /// site name that limits the query, and the second is the initial filter text.
        /// </summary>
        public SearchForm(string sSearchValue1, string sSearchValue2, WtObjectType SearchType)
        {
            InitializeComponent();
            m_sPretextValue = sSearchValue1;
            m_sSelectedValue = sSearchValue2;
            m_SearchType = SearchType;
            SetupListView();
        }
		/// <summary>
		/// Set only by the constructor below. When true, OK opens the selected asset for editing
		/// instead of closing the dialog, and Load picks the edit or view icon for OKButton.
		/// </summary>
		private bool m_bFromAssetListForm = false;
		/// <summary>
		/// Opened from an asset list; with bFromAssetListForm true the dialog works as a browser
		/// that edits assets in place and stays open afterwards.
		/// </summary>
		public SearchForm(string sSearchValue, WtObjectType SearchType, bool bFromAssetListForm)
		{
			InitializeComponent();
			m_sSelectedValue = sSearchValue;
			m_SearchType = SearchType;	
			m_bFromAssetListForm = bFromAssetListForm;
			SetupListView();
		}

        /// <summary>
        /// Full DCF constructor: m_sUsrDefFields selects the value column by code and DCFID limits
        /// the rows; the flag and predefined list work as for custom fields.
        /// </summary>
        public SearchForm(string sSearchValue, WtObjectType SearchType, string sUsrDefField,bool bNotExtraCustomFieldValue, System.Collections.ArrayList alCustomFieldPredefinedValues, string DCFID)
        {
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            m_sUsrDefFields = sUsrDefField;
            SetupListView();
            m_bCustomFieldValueNotExtra = bNotExtraCustomFieldValue;
            CustomFieldPredefinedValue = alCustomFieldPredefinedValues;
            m_DCFID = DCFID;
        }

		/// <summary> The InitializeControlArray method. </summary>
		/// <returns> This method returns void. </returns>
		private void InitializeControlArray()
		{
			// Clearing first keeps the list from growing if this runs again; afterwards it holds
			// one entry, FindEdit, enabled and not pinned.
			ControlList.Clear();
			// The control list is used to set the field effects for controls on the screen
			WtControl aControl;
			aControl = new WtControl();
			aControl.ControlObj = FindEdit;
			aControl.CtlEnabled = true;
			aControl.CtlPinned = false;
			
			ControlList.Add(aControl);
		}

		#region Load Event

		/// <summary>
		/// Form load event for the SearchForm
		/// </summary>
		/// <param name="sender">Event Argument</param>
		/// <param name="e">Event Argument</param>
		private void SearchForm_Load(object sender, System.EventArgs e)
		{
			WtMobileUtility.InitializeForm(this);
			
			InitializeControlArray(); //Needed after initializing form if using ControlList array.
            this.FindButton.ToolTip = WtLanguageStrings.FIND_BUTTON;

			// In asset-list mode OKButton shows edit for users allowed to edit assets and view
			// otherwise; in both cases OKButton_Click opens EditAsset, so only the icon and
			// tooltip differ.
			if( m_bFromAssetListForm )
			{
				if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanEditAsset == true)
				{
					this.OKButton.ToolTip = WtLanguageStrings.EDIT_BUTTON;
					this.OKButton.Image = Pelmevia.Mobile.PPC.Utility.WtImage.Edit;
				}
				else
				{
					this.OKButton.ToolTip = WtLanguageStrings.VIEW_BUTTON;
					this.OKButton.Image = Pelmevia.Mobile.PPC.Utility.WtImage.List;
				}
			}
			else
			{
				this.OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
				this.OKButton.Image = Pelmevia.Mobile.PPC.Utility.WtImage.OK;
			}

            this.CancelButton.ToolTip = WtLanguageStrings.CANCEL_BUTTON;
            this.CancelButton.Image =  Pelmevia.Mobile.PPC.Utility.WtImage.Cancel;
            this.NewButton.ToolTip = WtLanguageStrings.NEW_BUTTON;
            this.NewButton.Image = Pelmevia.Mobile.PPC.Utility.WtImage.Add;
            // NewButton starts hidden and is shown only for customers, employees, locations, items
            // and vendors; for those kinds it is visible and is disabled when the user lacks the
            // matching create right.
            this.NewButton.Visible = false;
			// Sets the window title per kind; the department, DCF, grant and audit time kinds
			// reuse header or label strings as their title.
			switch (m_SearchType)
			{
				case WtObjectType.taAsset:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_ASSET;
					break;
				case WtObjectType.taDepartment:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT;
					break;
                case WtObjectType.taCustomer:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_CUSTOMER;
                    // The same visible-and-enable pattern repeats for each kind that can create
                    // records, each checking its own right on the logged-on user.
                    if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanNewCustomer == true)
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = true;
                    }
                    else
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = false;
                    }
                    break;
                case WtObjectType.taEmployee:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_EMPLOYEE;
                    if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanNewEmployee == true)
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = true;
                    }
                    else
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = false;
                    }
                    break;
                case WtObjectType.taLocation:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_LOCATION;
                    if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanNewLocation == true)
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = true;
                    }
                    else
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = false;
                    }
                    break;
                case WtObjectType.taManufacturer:
                    this.Text =  WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_MFG;
                    break;
                case WtObjectType.taSite:
                    this.Text =  WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_SITE;
                    break;
                case WtObjectType.taItem:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_ITEM;
                    if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanNewAssetType == true)
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = true;
                    }
                    else
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = false;
                    }
                    break;
                case WtObjectType.taCustomField:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_CUSTOM_FIELDS;
                    break;
                case WtObjectType.taVendor:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE_VENDOR;
                    if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanNewVendor == true)
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = true;
                    }
                    else
                    {
                        this.NewButton.Visible = true;
                        this.NewButton.Enabled = false;
                    }
                    break;

                case WtObjectType.taDCF:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DCF;
                    break;
                case WtObjectType.taGrant:
                    this.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_GRANT_NAME.Replace(":", "");
                    break;
                case WtObjectType.taGrantAuditTime:
                    this.Text = WtLanguageStrings.GRANT_AUDIT_TIME;
                    break;
                default:
					break;
			}

			//Set the text of the SearchValue if any was passed in. 
			FindEdit.Text = SelectedValue;
			
			//Do a find to fill up the list 
			FindButton_Click(true,e);
			// Selecting all of the initial text lets the next keystroke replace it rather than add
			// to it.
			if(FindEdit.Text.Length > 0)
			{
				FindEdit.SelectionStart = 0;
				FindEdit.SelectionLength = FindEdit.Text.Length;
			}
			// 0 matches FindEdit's position as the single entry in the ControlList that
			// InitializeControlArray built.
			gnCurrentControl = 0;
			FindEdit.Focus();
		}

		#endregion Load Event

		#region FindButton Click

		/// <summary>
		/// Clears the list and reruns the loader for the current kind using the text now in
		/// FindEdit. It is called with a boxed true on first load, with null from the refresh paths
		/// after New or an edit, and with the real sender from the button or the Enter key; only
		/// the boxed true sets bFirstLoad.
		/// </summary>
		private void FindButton_Click(object sender, System.EventArgs e)
		{
            bool bFirstLoad = false;
            // A null sender or a control fails the type check, so refreshes and user searches
            // never count as first load.
            if (sender is bool)
                if ((bool)sender == true)
                    bFirstLoad = true;
            // Loaders only add rows, so the list has to be emptied here; otherwise each search
            // would append to the previous results.
            SearchListView.Items.Clear();
			switch (m_SearchType)
			{
				case WtObjectType.taAsset:
					LoadAssetInfo();
					break;
				case WtObjectType.taDepartment:
					LoadDepartmentInfo();
					break;
                case WtObjectType.taCustomField:
                    LoadCustomFieldInfo(bFirstLoad);
					break;
                case WtObjectType.taCustomer:
                    LoadCustomerInfo();
					break;
                case WtObjectType.taEmployee:
                    LoadEmployeeInfo();
					break;
                case WtObjectType.taLocation:
					LoadLocationInfo();
					break;
                case WtObjectType.taManufacturer:
                    LoadManufacturerInfo();
					break;
                case WtObjectType.taSite:
                    LoadSiteInfo();
					break;
                case WtObjectType.taItem:
                    LoadItemInfo();
					break;
                case WtObjectType.taVendor:
                    LoadVendorInfo();
					break;
                case WtObjectType.taDCF:
                    LoadDCF(bFirstLoad);
					break;
                case WtObjectType.taGrant:
                    LoadGrant();
					break;
                case WtObjectType.taGrantAuditTime:
                    LoadGrantAuditTime();
					break;
                default:
					break;
			}
		}

		#endregion FindButton Click

		#region NewButton Click

		/// <summary>
		/// Opens the create form for the kinds that have one and, if the user confirms with OK,
		/// reruns the search so that a new record matching the current filter appears; the form is
		/// disposed whatever the result.
		/// </summary>
		private void NewButton_Click(object sender, System.EventArgs e)
		{
			switch (m_SearchType)
			{
                case WtObjectType.taItem:
					NewItem f = new NewItem();
					if (f.ShowDialog() == DialogResult.OK)
					{
						// Refresh with null arguments, so the current filter text is applied as
						// for a normal search.
						this.FindButton_Click(null,null);
					}
					f.Dispose();
					break;
                case WtObjectType.taCustomer:
                case WtObjectType.taEmployee:
                case WtObjectType.taVendor:
					// NewCustomer serves customers, employees and vendors, receiving the search
					// kind as its argument.
					NewCustomer newCustomerForm = new NewCustomer(m_SearchType);
					if (newCustomerForm.ShowDialog() == DialogResult.OK)
					{
						this.FindButton_Click(null,null);
					}
					newCustomerForm.Dispose();
					break;
                case WtObjectType.taLocation:
					NewCustomer newLocationForm = new NewCustomer(m_SearchType);
                    // The location form is given the site name that this search is limited to.
                    newLocationForm.EnteredValue = m_sPretextValue;
                    if (newLocationForm.ShowDialog() == DialogResult.OK)
					{
						this.FindButton_Click(null,null);
					}
					newLocationForm.Dispose();
					break;
				default:
					break;
			}
		}

		#endregion NewButton Click

		#region CancelButton Click
		
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			ClickCancelButton();
		}
		
		/// <summary>
		/// Overrides the base form's cancel hook as well as serving the Cancel button.
		/// SelectedValue and SelectedObject keep whatever values they had, so callers have to check
		/// the dialog result before reading them.
		/// </summary>
		protected override void ClickCancelButton()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion CancelButton Click

		#region OKButton Click

		/// <summary>
		/// Acts only when exactly one row is selected; none shows a warning and leaves the dialog
		/// open. Only the first-column text and the Tag of that row are returned.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			if (SearchListView.SelectedIndices.Count == 1)
			{
                // The separator is a real list item and can be selected, so it is checked here and
                // rejected with a message naming it.
                if (SearchListView.Items[SearchListView.SelectedIndices[0]].Text == m_sSeperationLine)
                {
                    MessageBox.Show(string.Format(WtLanguageStrings.NOT_VALID_VALUE, m_sSeperationLine), WtLanguageStrings.NOT_VALID_TITLE);
                    return;
                }

				// Asset-list mode: the first column is the asset tag, trimmed and looked up
				// through WtAssetRules. If found, EditAsset is shown modally and the list is
				// reloaded with the current filter so that edits show up; a lookup that returns
				// false does nothing visible.
				if(m_bFromAssetListForm)
				{
					try
					{
						WtAsset asset = new WtAsset();
						Asset.Rules.WtAssetRules assetRules = new Pelmevia.Mobile.PPC.Asset.Rules.WtAssetRules();
						if (assetRules.GetAsset(SearchListView.Items[SearchListView.SelectedIndices[0]].Text.Trim() ,ref asset))
						{ 
							EditAsset editAssetForm = new EditAsset(asset);
							editAssetForm.ShowDialog();							
							editAssetForm.Dispose();
							FindButton_Click(null,null);
						}
					}
					catch(Exception)
					{
                        // Any exception from the lookup, the edit form or the reload goes to the
                        // shared handler with a database error message, and the dialog stays open.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					}										
				}
				else
				{
					// Both values are read from the same selected item before closing; the caller
					// reads them after ShowDialog returns OK.
					this.SelectedObject = SearchListView.Items[SearchListView.SelectedIndices[0]].Tag;
					this.SelectedValue = SearchListView.Items[SearchListView.SelectedIndices[0]].Text;
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			else
			{
				// Shown when no row is selected; the list is single-select by default, so more
				// than one is not expected.
				MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SELECT_ONE_RECORD, 
					WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Two clicks on a row, as set by the TwoClick activation mode, act the same as pressing
		/// OK, including the separator check.
		/// </summary>
		private void SearchListView_ItemActivate(object sender, System.EventArgs e)
		{
			OKButton_Click(sender,e);
		}

		#endregion OKButton Click

		#region Populate Data

        /// <summary>
        /// Lists custom field values: predefined values first, then, unless the predefined-only
        /// flag is set, distinct non-blank values of the assets column named by m_sUsrDefFields.
        /// Example: predefined Red and Blue, stored values red and Green, empty filter: the list
        /// shows Red, Blue, the separator, then Green, because red equals Red ignoring case and is
        /// dropped.
        /// </summary>
        private void LoadCustomFieldInfo(bool bFirstLoad)
        {
            System.Windows.Forms.ListViewItem li;
            WtSqlSelect sqlSelect = new WtSqlSelect();

			try
			{
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                //Insert the predefined here to the result to 
                if (m_alCustomFieldPredefinedValues.Count > 0)
                {

                    // Each predefined entry is treated as a string; the foreach casts every
                    // element of the ArrayList.
                    foreach (string sValue in m_alCustomFieldPredefinedValues)
                    {
                        li = new System.Windows.Forms.ListViewItem();
                        li.Text = sValue;
                        // On first load or with an empty filter every predefined value is shown;
                        // otherwise a value stays only if it contains the trimmed filter, compared
                        // in lower case, so the filter "LU" keeps Blue.
                        if (bFirstLoad == true || FindEdit.Text.Trim().Length == 0)
                            SearchListView.Items.Add(li);
                        else if (sValue.ToLower().Contains(FindEdit.Text.Trim().ToLower()))
                            SearchListView.Items.Add(li);
                    }
                }
                    
                //Normal search
                if (m_bCustomFieldValueNotExtra == false)
                {
                    // The count query decides whether to ask the user before loading. Blank and
                    // null values are excluded, and the filter is applied only after the first
                    // load, the same rule used for the predefined values above.
                    sqlSelect.AddFromTable("assets");
                    sqlSelect.AddSelectColumn("count (*)");
                    sqlSelect.Distinct = true;
                    // Trimming both sides means values made only of spaces count as blank and are
                    // left out.
                    sqlSelect.AddWhereCriteria("LTRIM(RTRIM(" + m_sUsrDefFields + ")) != ''");
                    sqlSelect.AddWhereCriteria(m_sUsrDefFields + " is not null");
                    // Single quotes in the filter are doubled so the text stays inside the LIKE
                    // literal, and the % on both sides makes it a substring match: the filter O'N
                    // becomes LIKE '%O''N%'.
                    if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                        sqlSelect.AddWhereCriteria(m_sUsrDefFields + " LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                    // The count is of matching asset rows, and it is read from the first cell of
                    // the result.
                    WtSqlResults sqlResult =  sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);
                    // With a count of zero nothing is added from the database, and the predefined
                    // values already listed remain.
                    if (sqlResult.GetValueAsInt(0, 0) > 0 )
                    {
                        bool bContinueSearch = true;
                        // Thresholds used by every loader except employees: above 500 and below
                        // 20000 the user is asked, defaulting to No, and No stops the load; above
                        // 20000 a warning with only OK is shown and the load stops. Because &&
                        // short-circuits, a dialog appears only in its range. Example: 300 rows
                        // load silently, 750 asks, 25000 warns and loads nothing.
                        if ((sqlResult.GetValueAsInt(0, 0) > 500) && 
                            (sqlResult.GetValueAsInt(0, 0) < 20000) &&
                            (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
                            WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                            bContinueSearch = false;
                        else if ((sqlResult.GetValueAsInt(0, 0) > 20000) &&
                            (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
							WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
                            bContinueSearch = false;

                        if (bContinueSearch)
                        {
                            // The row query rebuilds the same criteria on a fresh WtSqlSelect but
                            // selects the column itself, with Distinct set.
                            sqlSelect = new WtSqlSelect();
                            sqlSelect.AddFromTable("assets");
                            sqlSelect.AddSelectColumn(m_sUsrDefFields);
                            sqlSelect.Distinct = true;
                            sqlSelect.AddWhereCriteria("LTRIM(RTRIM(" + m_sUsrDefFields + ")) != ''");
                            sqlSelect.AddWhereCriteria(m_sUsrDefFields + " is not null");
                            if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                sqlSelect.AddWhereCriteria(m_sUsrDefFields + " LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                            sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                            //Insert a line to segregate
                            
                            if (m_alCustomFieldPredefinedValues.Count > 0)
                            {
                                // The separator follows the predefined values whenever the list
                                // has any, even when the filter has hidden all of them.
                                li = new System.Windows.Forms.ListViewItem();
                                li.Text = m_sSeperationLine;
                                SearchListView.Items.Add(li);
                            }
                            


                            // Rows are added in the order the query returns them; no ordering is
                            // set.
                            for (int iRow = 0; iRow < sqlResult.GetRowCount(); iRow++)
                            {
                                string sValue = ((string)sqlResult.GetValueAsString(m_sUsrDefFields, iRow));
                                bool bInsert = true;

                                //Check for duplication within the sleected pre-defined values
                                if (m_alCustomFieldPredefinedValues.Count > 0)
                                {
                                    foreach (string sVal in m_alCustomFieldPredefinedValues)
                                    {
                                        // The case-insensitive compare skips a stored value that
                                        // equals a predefined one apart from letter case, so each
                                        // value appears once across both sections.
                                        if (string.Compare(sVal, sValue, true) == 0)
                                        {
                                            bInsert = false;
                                            break;
                                        }
                                    }
                                }

                                if (bInsert == true)
                                {
                                    li = new System.Windows.Forms.ListViewItem();
                                    li.Text = sValue;
                                    SearchListView.Items.Add(li);
                                }
                            }
                        }
                    }
                }
			}
			catch(Exception ex)
			{
				// An error from either query is shown as the raw exception message, and any rows
				// already added stay; the finally block restores the cursor in every case.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
        }

        /// <summary>
        /// Lists departments whose code contains the filter, as code and name, sorted by code.
        /// Identical criteria go into the count query and the row query, so the prompt refers to
        /// the same rows that are then loaded.
        /// </summary>
        private void LoadDepartmentInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("departments");
                sqlSelect.AddSelectColumn("count (*)");

                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("department_code LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                // The threshold block that follows is the same in every loader; only the counts it
                // reads come from this query.
                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						// The wait cursor is set again after any prompt so that it shows busy
						// while the row query runs.
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("departments");
						sqlSelect.AddSelectColumn("department_code");
						sqlSelect.AddSelectColumn("department_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("department_code LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						// Sorting by code matches the first column, which also carries the value
						// returned on OK.
						sqlSelect.SetOrderBy("department_code");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						// iTotalSearchRow runs from 0 to the row count; each pass builds one list
						// row from the same result row.
						while (iTotalSearchRow < sqlResult.GetRowCount())
						{

							li = new System.Windows.Forms.ListViewItem();
							// The order of SubItems.Add calls sets the column each value lands in,
							// here the department name in the second column; Text fills the first
							// column.
							li.SubItems.Add((string)sqlResult.GetValueAsString("department_name", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("department_code", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Lists assets whose tag, serial number or description contains the filter, limited by the
        /// user's site access and, when m_sUsrDefFields holds a grant id, to that grant's assets.
        /// Rows show tag, serial number and description, sorted by tag.
        /// </summary>
        private void LoadAssetInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("assets");
                int iGrantID = -1;
                // m_sUsrDefFields is tried as a whole number; when the conversion throws, the
                // empty catch leaves grant_assets out of the query and iGrantID at -1. Example:
                // "42" adds grant_assets and, below, the join and grant_id=42 conditions.
                try
                {
                    iGrantID = Convert.ToInt32(m_sUsrDefFields);
                    sqlSelect.AddFromTable("grant_assets");
                }
                catch
                {
                } 
                sqlSelect.AddSelectColumn("count (*)");
                // The three LIKE tests are grouped in parentheses so that their ORs bind together
                // as one condition next to the grant and site criteria.
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("(asset_tag LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' OR serial_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' OR asset_description LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' )");

                // The join condition ties each grant_assets row to its asset, and the grant_id
                // condition keeps only that grant's rows.
                if (iGrantID > 0)
                {
                    sqlSelect.AddWhereCriteria("grant_assets.asset_id=assets.asset_id");
                    sqlSelect.AddWhereCriteria("grant_assets.grant_id=" + iGrantID);
                }

                // Users without all-site access see only assets whose location belongs to a site
                // listed by GetINSecureSites, through a subquery over locations; users with full
                // access still only see assets whose location_id is not 0.
                if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
                {
                    Pelmevia.DataAccess.SqlCe.WtSqlSelect subSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                    subSelect.AddFromTable("locations");
                    subSelect.AddSelectColumn("location_id");
                    subSelect.AddWhereCriteria("site_id", "IN", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
                    // The subquery's SQL text is wrapped in parentheses and passed with false, the
                    // same form used for the site list, so it is written into the query as SQL.
                    sqlSelect.AddWhereCriteria("location_id", " IN ", "(" + subSelect.ToSqlString() + ")", false);
                }
                else
                    sqlSelect.AddWhereCriteria("location_id", " != ", 0);

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("assets");
						// Grant parsing is repeated for the row query because it is built on a new
						// WtSqlSelect that starts with no tables.
						iGrantID = -1;
						try
						{
							iGrantID = Convert.ToInt32(m_sUsrDefFields);
							sqlSelect.AddFromTable("grant_assets");
						}
						catch
						{
						} 
						sqlSelect.AddSelectColumn("asset_tag");
						sqlSelect.AddSelectColumn("asset_description");
                        sqlSelect.AddSelectColumn("serial_number");
                        if (FindEdit.Text.Trim().Length > 0)
                            sqlSelect.AddWhereCriteria("(asset_tag LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' OR serial_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' OR asset_description LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + @"%' )");

						if (iGrantID > 0)
						{
							sqlSelect.AddWhereCriteria("grant_assets.asset_id=assets.asset_id");
							sqlSelect.AddWhereCriteria("grant_assets.grant_id=" + iGrantID);
						}

						if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
						{
                            Pelmevia.DataAccess.SqlCe.WtSqlSelect subSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                            subSelect.AddFromTable("locations");
                            subSelect.AddSelectColumn("location_id");
                            subSelect.AddWhereCriteria("site_id", "IN", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
                            sqlSelect.AddWhereCriteria("location_id", " IN ", "(" + subSelect.ToSqlString() + ")", false);
						}
						else
							sqlSelect.AddWhereCriteria("location_id", " != ", 0);



						sqlSelect.SetOrderBy("assets.asset_tag");

                        WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();							
                            // Serial number is added before description to match the second and
                            // third headers that SetupListView creates for assets.
                            li.SubItems.Add((string)sqlResult.GetValueAsString("serial_number", iTotalSearchRow));
							li.SubItems.Add((string)sqlResult.GetValueAsString("asset_description", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("asset_tag", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Lists customers whose number contains the filter, as number and name sorted by number;
        /// the name is not searched.
        /// </summary>
        private void LoadCustomerInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("customers");
                sqlSelect.AddSelectColumn("count (*)");
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("customer_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                // The count comes from the same filter on customer_number that the row query uses.
                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch = true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("customers");
						sqlSelect.AddSelectColumn("customer_number");
						sqlSelect.AddSelectColumn("customer_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("customer_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						// Sorting by customer number matches the first column, which is the value
						// returned on OK.
						sqlSelect.SetOrderBy("customer_number");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							li.SubItems.Add((string)sqlResult.GetValueAsString("customer_name", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("customer_number", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Lists employees whose number contains the filter, leaving out the row with employee_id
        /// 0, and shows number and full name. Here only the over-500 Yes/No prompt is used, so a
        /// count above 20000 gets the same question instead of the warning.
        /// </summary>
        private void LoadEmployeeInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("employees");
                sqlSelect.AddSelectColumn("count (*)");
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("employee_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                // employee_id 0 is excluded in both the count query and the row query so that the
                // two agree.
                sqlSelect.AddWhereCriteria("employee_id", "<>", 0);

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
					// Any count above 500 reaches this prompt; answering No leaves the list empty.
					if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
							WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("employees");
						sqlSelect.AddSelectColumn("employee_number");
						sqlSelect.AddSelectColumn("first_name");
						sqlSelect.AddSelectColumn("last_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("employee_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						sqlSelect.AddWhereCriteria("employee_id", "<>", 0);

						sqlSelect.SetOrderBy("employee_number");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							// The second column joins the first and last name fields with one
							// space.
							li.SubItems.Add((string)sqlResult.GetValueAsString("first_name", iTotalSearchRow) + " " + (string)sqlResult.GetValueAsString("last_name", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("employee_number", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Lists location codes containing the filter for the one site whose name equals
        /// m_sPretextValue, joining sites to locations on site_id. Site access works as for assets:
        /// restricted users see only their permitted sites, others any site with an id above 0.
        /// </summary>
        private void LoadLocationInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("sites");
                sqlSelect.AddFromTable("locations");
                sqlSelect.AddSelectColumn("count (*)");
                // locations.site_id is passed with false, as the subquery and site list are
                // elsewhere, so it is written as a column name and the two tables are joined on
                // it.
                sqlSelect.AddWhereCriteria("sites.site_id","=","locations.site_id", false);
                sqlSelect.AddWhereCriteria("site_name", "=", m_sPretextValue);

                if (FindEdit.Text.Trim().Length > 0)
            	{
					string sFind = FindEdit.Text.Trim();
					// Quotes are doubled only when present, which gives the same result as the
					// unconditional Replace used in the other loaders.
					if (sFind.Contains("'"))
						sFind = sFind.Replace("'", "''");
					sqlSelect.AddWhereCriteria("location_code LIKE '%" + sFind + "%'");
                }

                // The site restriction is applied to sites.site_id, so a permitted site list that
                // leaves out the named site yields no rows.
                if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
                {
                    sqlSelect.AddWhereCriteria("sites.site_id", "IN", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
                }
                else
                    sqlSelect.AddWhereCriteria("sites.site_id", ">", 0);

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

				if (sqlResultCount.GetValueAsInt(0, 0) > 0)
				{
					bool bContinueSearch=true;
					if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("sites");
						sqlSelect.AddFromTable("locations");
						sqlSelect.AddSelectColumn("location_code");
						sqlSelect.AddWhereCriteria("sites.site_id","=","locations.site_id", false);
                        sqlSelect.AddWhereCriteria("site_name", "=", m_sPretextValue);

                        if (FindEdit.Text.Trim().Length > 0)
						{
							string sfind = FindEdit.Text.Trim();
                            if (sfind.Contains("'"))
								sfind = sfind.Replace("'", "''");
							sqlSelect.AddWhereCriteria("location_code LIKE '%" + sfind + "%'");
                        }

						if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
						{
							sqlSelect.AddWhereCriteria("sites.site_id", "IN", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
						}
						else
							sqlSelect.AddWhereCriteria("sites.site_id", ">", 0);


						// Ordered by the qualified locations.location_code because two tables are
						// in the FROM list.
						sqlSelect.SetOrderBy("locations.location_code");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							li.Text = (string)sqlResult.GetValueAsString("location_code", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Lists manufacturer names containing the filter, sorted by name, in a single column.
        /// </summary>
        private void LoadManufacturerInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("manufacturers");
                sqlSelect.AddSelectColumn("count (*)");
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("manufacturer_name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("manufacturers");
						sqlSelect.AddSelectColumn("manufacturer_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("manufacturer_name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						sqlSelect.SetOrderBy("manufacturer_name");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							li.Text = (string)sqlResult.GetValueAsString("manufacturer_name", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Lists site names containing the filter, limited to the sites from GetINSecureSites for
        /// users without all-site access and otherwise to any site with an id above 0.
        /// </summary>
        private void LoadSiteInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("sites");
                sqlSelect.AddSelectColumn("count (*)");
                if (FindEdit.Text.Trim().Length > 0)
                        sqlSelect.AddWhereCriteria("site_name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                // Count and row queries apply the same access rule so the prompt and the loaded
                // rows agree.
                if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
                    sqlSelect.AddWhereCriteria("site_id", " IN ", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
                else
                    sqlSelect.AddWhereCriteria("site_id", " > ", 0);

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("sites");
						sqlSelect.AddSelectColumn("site_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("site_name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						if (Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite == false)
							sqlSelect.AddWhereCriteria("site_id", " IN ", Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.GetINSecureSites(), false);
						else
							sqlSelect.AddWhereCriteria("site_id", " > ", 0);

						sqlSelect.SetOrderBy("site_name");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							li.Text = (string)sqlResult.GetValueAsString("site_name", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                // sqlSelect is whichever query was assigned last, the count or the row query, so
                // the SQL shown is that of the most recently built one.
                MessageBox.Show(ex.Message + @":" + sqlSelect.ToSqlString());
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Lists items whose item number contains the filter, with a left outer join to
        /// manufacturers so that items with no manufacturer are counted and listed too. Each row
        /// carries six values in the header order that SetupListView set.
        /// </summary>
        private void LoadItemInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddSelectColumn("count (*)");
                // The join is written into the FROM text, so both queries use the same joined
                // source.
                sqlSelect.AddFromTable("items LEFT OUTER JOIN manufacturers ON items.manufacturer_id = manufacturers.manufacturer_id");
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("item_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddSelectColumn("item_number");
						sqlSelect.AddSelectColumn("item_description");
						sqlSelect.AddSelectColumn("model_no");
						sqlSelect.AddSelectColumn("class");
						sqlSelect.AddSelectColumn("category");
						sqlSelect.AddSelectColumn("manufacturer_name");
						sqlSelect.AddFromTable("items LEFT OUTER JOIN manufacturers ON items.manufacturer_id = manufacturers.manufacturer_id");
						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("item_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						sqlSelect.SetOrderBy("items.item_number");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							// Subitems go in as description, class, category, manufacturer and
							// model, the order of headers two to six; model_no is selected third
							// but shown last.
							li.SubItems.Add((string)sqlResult.GetValueAsString("item_description", iTotalSearchRow));
							li.SubItems.Add((string)sqlResult.GetValueAsString("class", iTotalSearchRow));
							li.SubItems.Add((string)sqlResult.GetValueAsString("category", iTotalSearchRow));
							li.SubItems.Add((string)sqlResult.GetValueAsString("manufacturer_name", iTotalSearchRow));
							li.SubItems.Add((string)sqlResult.GetValueAsString("model_no", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("item_number", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Vendors are read from the suppliers table; rows show supplier number and name, filtered
        /// on the number and sorted by it.
        /// </summary>
        private void LoadVendorInfo()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("suppliers");
                sqlSelect.AddSelectColumn("count (*)");
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("supplier_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch=true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

					if (bContinueSearch)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						sqlSelect = new WtSqlSelect();
						sqlSelect.AddFromTable("suppliers");
						sqlSelect.AddSelectColumn("supplier_number");
						sqlSelect.AddSelectColumn("supplier_name");

						if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("supplier_number LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

						sqlSelect.SetOrderBy("supplier_number");

						WtSqlResults sqlResult;
						sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

						while (iTotalSearchRow < sqlResult.GetRowCount())
						{
							li = new System.Windows.Forms.ListViewItem();
							li.SubItems.Add((string)sqlResult.GetValueAsString("supplier_name", iTotalSearchRow));
							li.Text = (string)sqlResult.GetValueAsString("supplier_number", iTotalSearchRow);
							SearchListView.Items.Add(li);
							iTotalSearchRow +=1;
						}
					}
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Same two-part layout as LoadCustomFieldInfo, but it reads DCF_value rows for one DCF id
        /// and chooses the value column by the code in m_sUsrDefFields: "1" text, "2" number, "3"
        /// date. Example: code "3" with DCF id "7" lists distinct non-blank DCF_date_value entries
        /// of rows whose DCF_id is 7, after any predefined values.
        /// </summary>
        private void LoadDCF(bool bFirstLoad)
        {
            System.Windows.Forms.ListViewItem li;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Predefined values are filtered in memory with the same first-load and lower-case
                // substring rules as for custom fields.
                if (m_alCustomFieldPredefinedValues.Count > 0)
                {
                    foreach (string sValue in m_alCustomFieldPredefinedValues)
                    {
                        li = new System.Windows.Forms.ListViewItem();
                        li.Text = sValue;
                        if (bFirstLoad == true || FindEdit.Text.Trim().Length == 0)
                            SearchListView.Items.Add(li);
                        else if (sValue.ToLower().Contains(FindEdit.Text.Trim().ToLower()))
                            SearchListView.Items.Add(li);
                    }
                }
                    
                //Normal search
                if (m_bCustomFieldValueNotExtra == false)
                {
                    sqlSelect.AddFromTable("DCF_value");
                    sqlSelect.Distinct = true;
                    // The code chooses which value column the count filters on; blank and null
                    // values are excluded and the filter is applied only after the first load.
                    switch (m_sUsrDefFields)
                    {
                        case "1":
                            sqlSelect.AddSelectColumn("count (*)");
                            sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_text_value)) != ''");
                            sqlSelect.AddWhereCriteria("DCF_text_value is not null");
                            if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                sqlSelect.AddWhereCriteria("DCF_text_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                            break;
                        case "2":
                            sqlSelect.AddSelectColumn("count (*)");
                            sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_number_value)) != ''");
                            sqlSelect.AddWhereCriteria("DCF_number_value is not null");
                            if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                sqlSelect.AddWhereCriteria("DCF_number_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                            break;
                        case "3":
                            sqlSelect.AddSelectColumn("count (*)");
                            sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_date_value)) != ''");
                            sqlSelect.AddWhereCriteria("DCF_date_value is not null");
                            if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                sqlSelect.AddWhereCriteria("DCF_date_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                            break;
                        default:
                            break;
                    }
                    // Added after the switch so that it applies whatever column was chosen; the id
                    // goes in through the value form of AddWhereCriteria.
                    sqlSelect.AddWhereCriteria("DCF_id", "=", m_DCFID);

                    WtSqlResults sqlResult =  sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);
                    if (sqlResult.GetValueAsInt(0, 0) > 0 )
                    {
                        bool bContinueSearch = true;
                        if ((sqlResult.GetValueAsInt(0, 0) > 500) && 
                            (sqlResult.GetValueAsInt(0, 0) < 20000) &&
                            (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
                            WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                            bContinueSearch = false;
                        else if ((sqlResult.GetValueAsInt(0, 0) > 20000) &&
                            (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
							WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
                            bContinueSearch = false;

                        if (bContinueSearch)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            // The row query repeats the column choice and criteria of the count
                            // query on a fresh WtSqlSelect, with Distinct set.
                            sqlSelect = new WtSqlSelect();
                            sqlSelect.AddFromTable("DCF_value");
                            sqlSelect.Distinct = true;
                            switch (m_sUsrDefFields)
                            {
                                case "1":
                                    sqlSelect.AddSelectColumn("DCF_text_value");
                                    sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_text_value)) != ''");
                                    sqlSelect.AddWhereCriteria("DCF_text_value is not null");
                                    if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                        sqlSelect.AddWhereCriteria("DCF_text_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                                    break;
                                case "2":
                                    sqlSelect.AddSelectColumn("DCF_number_value");
                                    sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_number_value)) != ''");
                                    sqlSelect.AddWhereCriteria("DCF_number_value is not null");
                                    if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                        sqlSelect.AddWhereCriteria("DCF_number_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                                    break;
                                case "3":
                                    sqlSelect.AddSelectColumn("DCF_date_value");
                                    sqlSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_date_value)) != ''");
                                    sqlSelect.AddWhereCriteria("DCF_date_value is not null");
                                    if (bFirstLoad == false && FindEdit.Text.Trim().Length > 0)
                                        sqlSelect.AddWhereCriteria("DCF_date_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                                    break;
                                default:
                                    break;
                            }
                            sqlSelect.AddWhereCriteria("DCF_id", "=", m_DCFID);
                            sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                            //Insert a line to segregate
                            if (m_alCustomFieldPredefinedValues.Count > 0)
                            {
                                // As for custom fields, the separator goes in whenever predefined
                                // values exist, before the first database value.
                                li = new System.Windows.Forms.ListViewItem();
                                li.Text = m_sSeperationLine;
                                SearchListView.Items.Add(li);
                            }

                            for (int iRow = 0; iRow < sqlResult.GetRowCount(); iRow++)
                            {
                                string sValue = @"";
                                // The same code chooses which column to read back, so it has to
                                // match the column selected in the query above.
                                switch (m_sUsrDefFields)
                                {
                                    case "1":
                                        sValue = ((string)sqlResult.GetValueAsString("DCF_text_value", iRow));
                                        break;
                                    case "2":
                                        sValue = ((string)sqlResult.GetValueAsString("DCF_number_value", iRow));
                                        break;
                                    case "3":
                                        sValue = ((string)sqlResult.GetValueAsString("DCF_date_value", iRow));
                                        break;
                                    default:
                                        break;
                                }

                                bool bInsert = true;

                                //Check for duplication within the sleected pre-defined values
                                if (m_alCustomFieldPredefinedValues.Count > 0)
                                {
                                    foreach (string sVal in m_alCustomFieldPredefinedValues)
                                    {
                                        // A stored value equal to a predefined one apart from
                                        // letter case is skipped, so it appears only in the
                                        // predefined section.
                                        if (string.Compare(sVal, sValue, true) == 0)
                                        {
                                            bInsert = false;
                                            break;
                                        }
                                    }
                                }

                                if (bInsert == true)
                                {
                                    li = new System.Windows.Forms.ListViewItem();
                                    li.Text = sValue;
                                    SearchListView.Items.Add(li);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @":" + sqlSelect.ToSqlString());
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Lists grant names containing the filter; no ordering is set, so rows appear in the order
        /// the query returns them.
        /// </summary>
        private void LoadGrant()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("grants");
                sqlSelect.AddSelectColumn("count (*)");
                // Quotes in the filter are doubled, as in the other loaders.
                if (FindEdit.Text.Trim().Length > 0)
					sqlSelect.AddWhereCriteria("name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch = true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) && 
						(sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
						bContinueSearch=false;
					else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
						(MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000, 
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
						bContinueSearch=false;

                    if (bContinueSearch)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        sqlSelect = new WtSqlSelect();
                        sqlSelect.AddFromTable("grants");
                        sqlSelect.AddSelectColumn("name");

                        if (FindEdit.Text.Trim().Length > 0)
							sqlSelect.AddWhereCriteria("name LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");


                        WtSqlResults sqlResult;
                        sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                        while (iTotalSearchRow < sqlResult.GetRowCount())
                        {
                            li = new System.Windows.Forms.ListViewItem();
                            li.Text = (string)sqlResult.GetValueAsString("name", iTotalSearchRow);
                            SearchListView.Items.Add(li);
                            iTotalSearchRow += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @":" + sqlSelect.ToSqlString());
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Lists the audit dates of the grant whose id is in m_sUsrDefFields; the filter text is
        /// not used, so searching again returns the same rows.
        /// </summary>
        private void LoadGrantAuditTime()
        {
            System.Windows.Forms.ListViewItem li;
            int iTotalSearchRow = 0;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                sqlSelect.AddFromTable("grant_audit");
                sqlSelect.AddSelectColumn("count (*)");
                // The id text is appended directly after grant_id=, so m_sUsrDefFields has to hold
                // a number for the query to be valid SQL.
                sqlSelect.AddWhereCriteria("grant_id=" + m_sUsrDefFields);

                WtSqlResults sqlResultCount = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                // Zero audit rows for the grant leaves the list empty without a message.
                if (sqlResultCount.GetValueAsInt(0, 0) > 0)
                {
                    bool bContinueSearch = true;
                    if ((sqlResultCount.GetValueAsInt(0, 0) > 500) &&
                        (sqlResultCount.GetValueAsInt(0, 0) < 20000) &&
                        (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_500,
                        WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                        bContinueSearch = false;
                    else if ((sqlResultCount.GetValueAsInt(0, 0) > 20000) &&
                        (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SEARCH_OVER_20000,
						WtLanguageStrings.MOBILEASSET_PPC_SEARCH_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK))
                        bContinueSearch = false;
                    if (bContinueSearch)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        sqlSelect = new WtSqlSelect();
                        sqlSelect.AddFromTable("grant_audit");
                        sqlSelect.AddSelectColumn("audit_date");
                        sqlSelect.AddWhereCriteria("grant_id=" + m_sUsrDefFields);

                        WtSqlResults sqlResult = sqlSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn);

                        while (iTotalSearchRow < sqlResult.GetRowCount())
                        {
                            li = new System.Windows.Forms.ListViewItem();
                            li.Text = (string)sqlResult.GetValueAsString("audit_date", iTotalSearchRow);
                            // Each row keeps the date as display text and as a DateTime in Tag,
                            // which OK hands back through SelectedObject so the caller receives
                            // the typed value.
                            li.Tag = (System.DateTime)sqlResult.GetValueAsDateTime("audit_date", iTotalSearchRow);
                            SearchListView.Items.Add(li);
                            iTotalSearchRow += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @":" + sqlSelect.ToSqlString());
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion Populate Data

        /// <summary>
        /// Empties the search text and returns focus to it; the list is not searched again, and the
        /// TextChanged handler hides the button.
        /// </summary>
        private void ClearTextButton_Click(object sender, EventArgs e)
        {
            FindEdit.Text = @"";
            FindEdit.Focus();
        }
		
		/// <summary>
		/// Shows the clear button once the box has text and hides it when the box is empty; the
		/// Visible check skips setting it again on each character typed.
		/// </summary>
		private void FindEdit_TextChanged(object sender, EventArgs e)
		{
			if (this.ClearTextButton.Visible == false && this.FindEdit.Text.Length > 0)
			{
				this.ClearTextButton.Visible = true;
			}
			else if (this.FindEdit.Text.Length == 0)
				this.ClearTextButton.Visible = false;
		}

       	/// <summary>
       	/// Handles key presses from FindEdit: Enter while it has focus runs a search with FindEdit
       	/// as sender, so it never counts as first load, and every other key goes to the base form's
       	/// handler.
       	/// </summary>
       	private void ProcessKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( e.KeyChar == '\r' && this.FindEdit.Focused == true)
			{
				FindButton_Click(sender,e);
			}
			else
				base.ProcessKeyPress(sender,e); 
		}
	}
}
