/*
 * Runs an asset audit on a handheld: the user fills site, location and asset boxes by typing,
 * scanning, picking from search dialogs or selecting from the list, and OK writes the audit to the
 * local SQL CE database. The LostFocus handlers and search dialogs validate entries and record the
 * outcome in the m_DataValid flags. ClickOKButton reads those flags before it opens one
 * transaction that updates the asset or its whole group, optionally moves them, and inserts
 * transaction rows. The list shows assets at the location whose last audit date falls before
 * m_dtAuditStartTime, and the header shows how many are at or after it. SetupGrantAudit, called
 * before the form loads, switches to grant mode, which joins every query to grant_assets for
 * m_grantid and fixes site and location.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.SqlServerCe;
	using System.Drawing;
	using System.Windows.Forms;

	using Microsoft.WindowsCE.Forms;

	using Pelmevia.Mobile;
	using Pelmevia.Mobile.CustomControl;
	using Pelmevia.Mobile.Resources;
	using Pelmevia.Mobile.PPC.Utility;
	using Pelmevia.Mobile.PPC.Asset.Rules;
	using Pelmevia.Mobile.PPC.Asset;
	using Pelmevia.Mobile.Utility;
	using Pelmevia.DataAccess.SqlCe;
	using Pelmevia.Generated;
	using Pelmevia.Utility;
	
	public class Audit : ScannableBaseForm
	{
		/// <summary>
		/// Value of m_grantid for an ad hoc audit. Grant mode is usually tested as m_grantid &gt;
		/// 0, though AssetInfoLabel_Click compares against this constant and the transact-as-whole
		/// check tests m_grantid &lt; 0.
		/// </summary>
		const int NO_GRANT = -1;

		private ClickableLabel SiteLabel;
		private ClickableLabel LocationLabel;
		private ImageButton SiteInfoLabel;
		private ImageButton LocationInfoLabel;
		private ImageButton AssetInfoLabel;
		private ImageButton OKButton;
		private TextBox SiteEdit;
		private TextBox LocationEdit;
		private TextBox AssetEdit;
		private Label AssetLabel;
		private ImageButton CloseButton;
		/// <summary>
		/// Full grant name from SetupGrantAudit; Audit_Load shortens a local copy for
		/// GrantNameLabel and leaves this field as is.
		/// </summary>
		private string m_grant_name ;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Label ListHeaderLabel;
		private System.Windows.Forms.ListView AssetListView;
		private System.Windows.Forms.ColumnHeader chAssetNo;
		private System.Windows.Forms.ColumnHeader chDescription;
		private System.Windows.Forms.ColumnHeader chSerialNo;
		private System.Windows.Forms.TextBox DescriptionTextLabel;
		/// <summary>
		/// Set while a search dialog is open or the form is closing, so LostFocus handlers that
		/// fire as focus leaves an edit box skip their database checks and prompts.
		/// </summary>
		private bool bInfoClicked = false;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Tracks whether each edit box holds a value that validation accepted; ClickOKButton needs
		/// all three, and PopulateListView needs site and location.
		/// </summary>
		protected struct DataValid
		{
			public bool SiteValid;
			public bool LocationValid;
			public bool AssetValid;
		}
		
		private DataValid m_DataValid;

		/// <summary>
		/// Builds all controls, starts with every field invalid, and sets the audit start to the
		/// beginning of today.
		/// </summary>
		public Audit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LoadAllControls();

			m_DataValid.SiteValid = false;
			m_DataValid.LocationValid = false;
			m_DataValid.AssetValid = false;

			// Today.Date is midnight of the current day; the list query uses last_audit_date below
			// this and the count uses at or above it, so the two split a location's assets at this
			// instant.
			m_dtAuditStartTime = System.DateTime.Today.Date;
			m_nCountAssetsAudited = 0;

		}

		//
		// method LoadAllControls
		//
		private void LoadAllControls()
		{
			// One label object serves both lookups: form_id and field are the key fields, the form
			// id stays fixed and only Field changes per lookup.
			Pelmevia.Generated.WtLabel l = new Pelmevia.Generated.WtLabel();
			l.AddKeyField("form_id");
			l.FormId = 10201;
			l.AddKeyField("field");
			
			//
			// Site Label
			//
			SiteLabel = new ClickableLabel();
			SiteLabel.Location = new System.Drawing.Point(8,11);
			SiteLabel.Size = new System.Drawing.Size(88,20);
			// Color must be same as form color.
			SiteLabel.BackColor = Color.WhiteSmoke;
			// A missing label row or a database error both leave the built-in language string as
			// the label text.
			try
			{
				l.Field = "site_name";
				if (l.Retrieve(WtPpcUtility.cn, null))
				{
					SiteLabel.Text = l.Label;
				}
				else
				{
					SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_SITE;
				}
			}
			catch (Exception err)
			{
				SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_SITE;
			}
			// Clicking the label passes the label, its edit box and its search button to
			// ToggleLabel; Audit_Load makes the same calls in grant mode.
			SiteLabel.Click += new System.EventHandler(this.SiteLabel_Click);
			this.Controls.Add(SiteLabel);

			//
			// Site Info Label
			//
			SiteInfoLabel = new ImageButton();
			// Search buttons sit at x=210, right of each edit box, on the same rows as the labels
			// (y 11, 35 and 59).
			SiteInfoLabel.Location = new System.Drawing.Point(210,11);
			SiteInfoLabel.Size = new System.Drawing.Size(24,20);
			SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
			this.Controls.Add(SiteInfoLabel);

			//
			// Location Label
			//
			LocationLabel = new ClickableLabel();
			LocationLabel.Location = new System.Drawing.Point(8,35);
			LocationLabel.Size = new System.Drawing.Size(88,20);
			// Color must be same as form color.
			LocationLabel.BackColor = Color.WhiteSmoke;
			try
			{
				l.Field = "location";
				if (l.Retrieve(WtPpcUtility.cn, null))
				{
					LocationLabel.Text = l.Label;
				}
				else
				{
					LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_LOCATION;
				}
			}
			catch (Exception err)
			{
				LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_LOCATION;
			}
			LocationLabel.Click += new System.EventHandler(this.LocationLabel_Click);
			this.Controls.Add(LocationLabel);

			//
			// Location Info Label
			//
			LocationInfoLabel = new ImageButton();
			LocationInfoLabel.Location = new System.Drawing.Point(210,35);
			LocationInfoLabel.Size = new System.Drawing.Size(24,20);
			LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
			this.Controls.Add(LocationInfoLabel);

			//
			// Asset Info Label
			//
			AssetInfoLabel = new ImageButton();
			AssetInfoLabel.Location = new System.Drawing.Point(210,59);
			AssetInfoLabel.Size = new System.Drawing.Size(24,20);
			AssetInfoLabel.Click += new System.EventHandler(this.AssetInfoLabel_Click);
			this.Controls.Add(AssetInfoLabel);
		}

		/// <summary>
		/// Creates, places and wires the designer controls; the two clickable labels and the search
		/// buttons are added afterwards by LoadAllControls, which the constructor calls next.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SiteEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.LocationEdit = new System.Windows.Forms.TextBox();
			this.AssetEdit = new System.Windows.Forms.TextBox();
			this.AssetLabel = new System.Windows.Forms.Label();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionTextLabel = new System.Windows.Forms.TextBox();
			this.ListHeaderLabel = new System.Windows.Forms.Label();
			this.AssetListView = new System.Windows.Forms.ListView();
			this.chAssetNo = new System.Windows.Forms.ColumnHeader();
			this.chDescription = new System.Windows.Forms.ColumnHeader();
			this.chSerialNo = new System.Windows.Forms.ColumnHeader();
			this.btnAuditTime = new System.Windows.Forms.Button();
			this.GrantNameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// SiteEdit
			// 
			this.SiteEdit.Location = new System.Drawing.Point(104,11);
			this.SiteEdit.Name = "SiteEdit";
			this.SiteEdit.Size = new System.Drawing.Size(104,23);
			this.SiteEdit.TabIndex = 2;
			this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
			this.SiteEdit.LostFocus += new System.EventHandler(this.SiteEdit_LostFocus);
			this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.OKButton.Location = new System.Drawing.Point(170,265);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(32,24);
			this.OKButton.TabIndex = 8;
			this.OKButton.Text = "_OK";
			this.OKButton.ToolTip = "";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(205,265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(32,24);
			this.CloseButton.TabIndex = 9;
			this.CloseButton.Text = "_Close";
			this.CloseButton.ToolTip = "";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// LocationEdit
			// 
			this.LocationEdit.Location = new System.Drawing.Point(104,35);
			this.LocationEdit.Name = "LocationEdit";
			this.LocationEdit.Size = new System.Drawing.Size(104,23);
			this.LocationEdit.TabIndex = 3;
			this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
			this.LocationEdit.LostFocus += new System.EventHandler(this.LocationEdit_LostFocus);
			this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// AssetEdit
			// 
			this.AssetEdit.Location = new System.Drawing.Point(104,59);
			this.AssetEdit.Name = "AssetEdit";
			this.AssetEdit.Size = new System.Drawing.Size(104,23);
			this.AssetEdit.TabIndex = 5;
			this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
			this.AssetEdit.LostFocus += new System.EventHandler(this.AssetEdit_LostFocus);
			this.AssetEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// AssetLabel
			// 
			this.AssetLabel.Location = new System.Drawing.Point(8,59);
			this.AssetLabel.Name = "AssetLabel";
			this.AssetLabel.Size = new System.Drawing.Size(88,20);
			this.AssetLabel.Text = "_Asset Tag:";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(8,83);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(88,20);
			this.DescriptionLabel.Text = "_Desc:";
			// 
			// DescriptionTextLabel
			// 
			this.DescriptionTextLabel.Location = new System.Drawing.Point(104,83);
			this.DescriptionTextLabel.Name = "DescriptionTextLabel";
			this.DescriptionTextLabel.ReadOnly = true;
			this.DescriptionTextLabel.Size = new System.Drawing.Size(104,23);
			this.DescriptionTextLabel.TabIndex = 6;
			// 
			// ListHeaderLabel
			// 
			this.ListHeaderLabel.Location = new System.Drawing.Point(8,108);
			this.ListHeaderLabel.Name = "ListHeaderLabel";
			this.ListHeaderLabel.Size = new System.Drawing.Size(216,16);
			this.ListHeaderLabel.Text = "_Assets not audited at location:";
			// 
			// AssetListView
			// 
			this.AssetListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.AssetListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
			            | System.Windows.Forms.AnchorStyles.Left;
			this.AssetListView.Columns.Add(this.chAssetNo);
			this.AssetListView.Columns.Add(this.chDescription);
			this.AssetListView.Columns.Add(this.chSerialNo);
			this.AssetListView.FullRowSelect = true;
			this.AssetListView.Location = new System.Drawing.Point(8,127);
			this.AssetListView.Name = "AssetListView";
			this.AssetListView.Size = new System.Drawing.Size(216,126);
			this.AssetListView.TabIndex = 0;
			this.AssetListView.View = System.Windows.Forms.View.Details;
			this.AssetListView.ItemActivate += new System.EventHandler(this.AssetListView_ItemActivate);
			this.AssetListView.SelectedIndexChanged += new System.EventHandler(this.AssetListView_SelectedIndexChanged);
			// 
			// chAssetNo
			// 
			this.chAssetNo.Text = "_Asset Tag";
			this.chAssetNo.Width = 68;
			// 
			// chDescription
			// 
			this.chDescription.Text = "_Description";
			this.chDescription.Width = 100;
			// 
			// chSerialNo
			// 
			this.chSerialNo.Text = "_Serial #";
			this.chSerialNo.Width = 68;
			// 
			// btnAuditTime
			// 
			this.btnAuditTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnAuditTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnAuditTime.Location = new System.Drawing.Point(8,265);
			this.btnAuditTime.Name = "btnAuditTime";
			this.btnAuditTime.Size = new System.Drawing.Size(98,20);
			this.btnAuditTime.TabIndex = 10;
			this.btnAuditTime.Text = "_Audit Start Time";
			this.btnAuditTime.Click += new System.EventHandler(this.button1_Click);
			// 
			// GrantNameLabel
			// 
			this.GrantNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.GrantNameLabel.Location = new System.Drawing.Point(8,265);
			this.GrantNameLabel.Name = "GrantNameLabel";
			this.GrantNameLabel.Size = new System.Drawing.Size(161,20);
			this.GrantNameLabel.TabIndex = 10;
			this.GrantNameLabel.Text = "_Gran Name";
			this.GrantNameLabel.Visible = false;
			// 
			// Audit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234,295);
			this.Controls.Add(this.btnAuditTime);
			this.Controls.Add(this.GrantNameLabel);
			this.Controls.Add(this.AssetListView);
			this.Controls.Add(this.ListHeaderLabel);
			this.Controls.Add(this.SiteEdit);
			this.Controls.Add(this.LocationEdit);
			this.Controls.Add(this.AssetLabel);
			this.Controls.Add(this.AssetEdit);
			this.Controls.Add(this.DescriptionTextLabel);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}
			this.Name = "Audit";
			this.Text = "_Audit Assets";
			this.Load += new System.EventHandler(this.Audit_Load);
			this.ResumeLayout(false);
		}

		//
		// event SiteLabel.Click
		//
		private void SiteLabel_Click(object sender, System.EventArgs e)
		{
			ToggleLabel(SiteLabel, SiteEdit, SiteInfoLabel);
		}

		//
		// event LocationLabel.Click
		//
		private void LocationLabel_Click(object sender, System.EventArgs e)
		{
			ToggleLabel(LocationLabel, LocationEdit, LocationInfoLabel);		
		}

		//
		// event SiteInfoLabel.Click
		//
		private void SiteInfoLabel_Click(object sender, System.EventArgs e)
		{
			// The flag keeps SiteEdit_LostFocus from validating while the dialog takes focus; a
			// site picked with OK is marked valid directly, without the access check that
			// SiteEdit_LostFocus performs.
			bInfoClicked = true;
			SearchForm sform = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.SITE);
			if (sform.ShowDialog() == DialogResult.OK)
			{
				SiteEdit.Text = sform.SelectedValue;
				m_DataValid.SiteValid = true;
				// As in SiteEdit_LostFocus, a location that does not exist under the picked site is
				// no longer valid.
				if (WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text) == 0)
					m_DataValid.LocationValid = false;
			}
			sform.Dispose();
			// Cleared after the dialog is disposed so later focus changes validate normally again.
			bInfoClicked = false;
		}

		//
		// event LocationInfoLabel.Click
		//
		private void LocationInfoLabel_Click(object sender, System.EventArgs e)
		{
			// Location search is scoped to the site, so with an empty site box the user gets a
			// prompt and focus moves to the site box.
			if (SiteEdit.Text.Trim().Length > 0)
			{
				bInfoClicked = true;
				SearchForm sform = new SearchForm(SiteEdit.Text.Trim(), LocationEdit.Text.Trim(), WtObjectType.LOCATION);
				// The value is read before the dialog is shown and compared afterwards;
				// LocationEdit_LostFocus runs to validate and refill the list only when it
				// changed. A non-empty SelectedValue is also accepted when the dialog result is
				// not OK.
				string strCurrentLocation = sform.SelectedValue;
				if (sform.ShowDialog() == DialogResult.OK ||
					(sform.SelectedValue != "" && sform.SelectedValue != null))
				{
					LocationEdit.Text = sform.SelectedValue;
					if (strCurrentLocation != sform.SelectedValue)
					{
						// Cleared before the direct call because LocationEdit_LostFocus skips its
						// existence check while the flag is set.
						bInfoClicked = false;
						LocationEdit_LostFocus(null, null);
					}
				}
				sform.Dispose();
				bInfoClicked = false;
			}
			else
			{
				MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, 
					WtLanguageStrings.MOBILEASSET_PPC_AUDIT_TITLE);
				SiteEdit.Focus();
			}
		}

		//
		// event AssetInfoLabel.Click
		//
		private void AssetInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoClicked = true;
			SearchForm sform;
			// In grant mode the search form also receives the grant id as text; ad hoc audits use
			// the two-argument constructor.
			if (m_grantid == NO_GRANT)
			{
				sform = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.ASSET);
			}
			else
			{
				sform = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.ASSET, m_grantid.ToString());
			}
			if (sform.ShowDialog() == DialogResult.OK)
			{
				AssetEdit.Text = sform.SelectedValue;
				// Like the site search, a picked asset becomes valid without the access check in
				// AssetEdit_LostFocus, and the description box is not filled here.
				m_DataValid.AssetValid = true;
			}
			sform.Dispose();
			bInfoClicked = false;
		}		

		//
		// method InitializeControlArray
		//
		private void InitializeControlArray()
		{
			// Rebuilds the base form's control list in order SiteEdit, LocationEdit, AssetEdit;
			// positions 0, 1 and 2 match the values the GotFocus handlers store in
			// gnCurrentControl.
			ControlList.Clear();

			//
			// SiteEdit
			//
			WtControl tmpCtl = new WtControl();
			tmpCtl.ControlObj = SiteEdit;
			tmpCtl.CtlEnabled = true;		// can get focus
			tmpCtl.CtlPinned = false;
			ControlList.Add(tmpCtl);

			//
			// LocationEdit
			//
			tmpCtl = new WtControl();
			tmpCtl.ControlObj = LocationEdit;
			tmpCtl.CtlEnabled = true;		// can get focus
			tmpCtl.CtlPinned = false;
			ControlList.Add(tmpCtl);

			//
			// AssetEdit
			//
			tmpCtl = new WtControl();
			tmpCtl.ControlObj = AssetEdit;
			tmpCtl.CtlEnabled = true;		// can get focus
			tmpCtl.CtlPinned = false;
			ControlList.Add(tmpCtl);
		}

		private System.Windows.Forms.Button btnAuditTime;
		/// <summary>
		/// Audit cut-off: assets at the location last audited before it are listed as still to
		/// audit, those at or after it are counted as audited.
		/// </summary>
		private DateTime m_dtAuditStartTime;
		/// <summary>
		/// Audited count in the list header; recomputed from the database when site or location
		/// loses focus, and raised once per written asset in ClickOKButton.
		/// </summary>
		private int m_nCountAssetsAudited;
		private System.Windows.Forms.Label GrantNameLabel;
		/// <summary>
		/// Becomes true after any committed audit and is read through Dirty; Audit_Load resets it
		/// in grant mode.
		/// </summary>
		private bool m_bDirty = false;
		
		/// <summary>
		/// Must run before the form loads, since Audit_Load reads m_g_site and m_grantid. The
		/// fields are set before the validation calls, so PopulateListView and
		/// GetCountAssetsAudited already join grant_assets and use the grant start date. The
		/// start-time button is hidden because the grant supplies the start.
		/// </summary>
		public void SetupGrantAudit(int grant_id, string grant_name, DateTime start_date, string site, string location)
		{
			m_grantid = grant_id;
			m_grant_name = grant_name;
			m_g_site = site;
			m_g_location = location;
			m_dtAuditStartTime = start_date;

			// Fills the site and location boxes and runs both validations with the grant values
			// so the list and count reflect the grant.
			SiteEdit.Text = site;
			LocationEdit.Text = location;
			// Site runs first because PopulateListView and the new-location prompt in
			// LocationEdit_LostFocus both require SiteValid.
			SiteEdit_LostFocus(null, null);
			LocationEdit_LostFocus(null, null);
			btnAuditTime.Visible = false;
		}

		public bool Dirty
		{
			get
			{
				return m_bDirty;
			}
		}

		/// <summary>
		/// Grant site and location; m_g_site stays null for ad hoc audits, and Audit_Load uses that
		/// to decide whether to apply the default site.
		/// </summary>
		string m_g_site;
		string m_g_location;

		private int m_grantid = NO_GRANT;

		//
		// event Audit.Load
		//
		private void Audit_Load(object sender, System.EventArgs e)
		{
			//
			// Form must inherit from ScannableBaseForm!
			// to get access to this method.
			//
			WtMobileUtility.InitializeForm(this);
			// Label and header texts set here replace the designer texts.
			InitializeControlArray();
			LoadLanguageStrings();
			LoadIcons();

			// For ad hoc audits with a default site, the site is accepted without the access check
			// and focus starts at the location box (index 1); otherwise focus starts at the site
			// box (index 0).
			if (m_g_site == null && WtPpcUtility.DefaultFromSite.Length > 0)
			{
				SiteEdit.Text = WtPpcUtility.DefaultFromSite;
				m_DataValid.SiteValid = true;
				gnCurrentControl = 1;
				LocationEdit.Focus();
			}
			else
			{
				gnCurrentControl = 0;
				SiteEdit.Focus();
			}

			// Grant Audit - Prefill text box entries and disable appropriate buttons
			if ( m_grantid > 0 )
			{
				m_bDirty = false;
				GrantNameLabel.Visible = true;
				string gLbl = m_grant_name;
				Graphics g = this.CreateGraphics();
				SizeF size = new SizeF();
				int idxL = m_grant_name.Length;
				
				size = g.MeasureString(gLbl, GrantNameLabel.Font);
				// Drops one character at a time from the full name and appends "..." until the
				// measured text fits the 161-pixel label. For example, a name measuring 200 pixels
				// loses characters until the shortened text plus ellipsis measures 161 or less.
				while ( size.Width > GrantNameLabel.Width )
				{
					idxL--;
					gLbl = m_grant_name.Substring(0,idxL) + "...";
					size = g.MeasureString(gLbl, GrantNameLabel.Font);
				}

				// Re-applies the grant site and location, toggles both labels, and starts the user
				// at the asset box.
				SiteEdit.Text = m_g_site;
				LocationEdit.Text = m_g_location;
				GrantNameLabel.Text = gLbl;
				ToggleLabel(SiteLabel, SiteEdit, SiteInfoLabel);
				ToggleLabel(LocationLabel, LocationEdit, LocationInfoLabel);
				AssetEdit.Focus();
			}
				
		}

		//
		// method LoadLanguageStrings
		//
		private void LoadLanguageStrings()
		{
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_TITLE;
			// Header stays empty until RefreshAuditedAssetsCount fills it once a location is
			// entered.
			ListHeaderLabel.Text = String.Empty;

			// Column header should have no colons
			Pelmevia.Generated.WtLabel l = new Pelmevia.Generated.WtLabel();
			l.AddKeyField("form_id");
			// These lookups use form id 10203, unlike the 10201 used in LoadAllControls.
			l.FormId = 10203;
			l.AddKeyField("field");

			try
			{
				l.Field = "asset_tag";
				if (l.Retrieve(WtPpcUtility.cn, null))
				{
					AssetLabel.Text = l.Label;
					// Column headers reuse the label text with colons removed, so "Asset Tag:"
					// becomes "Asset Tag".
					chAssetNo.Text = l.Label.Replace(":", "");
				}
				else
				{
					AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_ASSET;
					chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_ASSET.Replace(":", "");
				}
			}
			catch (Exception err)
			{
				AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_ASSET;
				chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_ASSET.Replace(":", "");
			}
			try
			{
				l.Field = "description";
				if (l.Retrieve(WtPpcUtility.cn, null))
				{
					DescriptionLabel.Text = l.Label;
					// The description column uses the built-in string even when a label row is
					// found; only DescriptionLabel takes the retrieved text.
					chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_DESC.Replace(":", "");
				}
				else
				{
					DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_DESC;
					chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_DESC.Replace(":", "");
				}
			}
			catch (Exception err)
			{
				DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_DESC;				
				chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_DESC.Replace(":", "");
			}
			try
			{
				l.Field = "serial_number";
				if (l.Retrieve(WtPpcUtility.cn, null))
				{
					chSerialNo.Text = l.Label.Replace(":", "");
				}
				else
				{
					chSerialNo.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SERIAL_NO.Replace(":", "");
				}
			}
			catch (Exception err)
			{
				chSerialNo.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SERIAL_NO.Replace(":", "");
			}			
			OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
			CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
			btnAuditTime.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_START_TIME_TITLE;
		}

		//
		// IconLoad
		//
		private void LoadIcons()
		{
			// One bitmap instance is shared by all three search buttons.
			Bitmap btnBitmap = WtImage.Find;
			AssetInfoLabel.Image = btnBitmap;
			SiteInfoLabel.Image = btnBitmap;
			LocationInfoLabel.Image = btnBitmap;

			OKButton.Image = WtImage.Save;
			CloseButton.Image = WtImage.Cancel;
		}

		//
		// event SiteEdit.LostFocus
		//
		private void SiteEdit_LostFocus(object sender, System.EventArgs e)
		{
			// The list is cleared first and stays empty unless validation succeeds and
			// PopulateListView refills it.
			AssetListView.Items.Clear();
			if ( SiteEdit.Text.Trim().Length <= 0 )
			{
				m_DataValid.SiteValid = false;
			}
			else if (!bInfoClicked && SiteEdit.Text.Trim().Length > 0)
			{
				try
				{
					bool bSiteAccess = false;
					// A site id of 0 or less counts as not found and takes the same path as a site
					// without access.
					int site_id = WtPpcUtility.GetSiteId(SiteEdit.Text.Trim());
					if (site_id > 0)
					{
						// found a row
						bSiteAccess = Pelmevia.Mobile.PPC.Asset.Rules.WtSiteRules.HaveAccessTo(site_id);
						if (bSiteAccess)
						{
							//
							// User has access to input this site value
							//
							m_DataValid.SiteValid = true;
							// PopulateListView fills the list only when LocationValid is also set.
							PopulateListView();

							//
							// Check if location is still valid for this site
							//
							try
							{
								// An id of 0 means the location does not exist under this site;
								// this check can only clear the location flag, never set it.
								int location_id = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
								if (location_id == 0)
								{
									m_DataValid.LocationValid = false;
								}
							}
							catch (Exception ex)
							{
								m_DataValid.LocationValid = false;
							}
						}
					}
					//
					// Do not bother to check Location Privileges
					// since for most of the time the accountant does not know to which 
					// location a check out asset will go next.
					//
					if (!bSiteAccess)
					{
						// site has been set to unauthorized. clear out all data.
						m_DataValid.SiteValid = false;
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, 
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						// Selecting the whole text lets the next scan or keystroke replace it.
						SiteEdit.SelectionStart = 0;
						SiteEdit.SelectionLength = SiteEdit.Text.Length;
						SiteEdit.Focus();
					}
				}
				catch (Exception ex)
				{
					m_DataValid.SiteValid = false;
					//
					// database error, show unauthorized message
					//
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n" + ex.Message, 
						WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					SiteEdit.SelectionStart = 0;
					SiteEdit.SelectionLength = SiteEdit.Text.Length;
					SiteEdit.Focus();
				}
			}

			// Recomputed on every path; GetCountAssetsAudited returns 0 when either box is empty.
			m_nCountAssetsAudited = GetCountAssetsAudited();
			RefreshAuditedAssetsCount();
		}

		//
		// event SiteEdit.GotFocus
		//
		private void SiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 0;
		}

		//
		// event LocationEdit.LostFocus
		//
		private void LocationEdit_LostFocus(object sender, System.EventArgs e)
		{
			// Set when a non-empty location is not found or its lookup throws; the new-location
			// prompt follows only when the site is valid.
			bool create_new_location = false;
			int site_id = WtPpcUtility.GetSiteId(SiteEdit.Text);
			int location_id = 0;

			AssetListView.Items.Clear();
			if ( LocationEdit.Text.Trim().Length <= 0 )
			{
				m_DataValid.LocationValid = false;
			}
			else if (!bInfoClicked && LocationEdit.Text.Trim().Length > 0)
			{
				//
				// Check if location exists
				//
				try
				{
					location_id = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
					if (location_id != 0)
					{
						m_DataValid.LocationValid = true;
						PopulateListView();
					}
					else
					{
						create_new_location = true; // false, not a valid location for this site
					}
				}
				catch (Exception ex)
				{
					create_new_location = true; // false, not a valid location for this site
				}
			}
			// Three outcomes: without the new-location privilege the entry is rejected; on Yes a
			// location is created under site_id; on No it stays invalid and the text is
			// reselected.
			if (create_new_location && m_DataValid.SiteValid)
			{
				// ask user if he wants to add new location
				if (!WtPpcUtility.UserLoggedOn.CanNewLocation)
				{
					MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR, 
						WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					m_DataValid.LocationValid = false;
					LocationEdit.SelectionStart = 0;
					LocationEdit.SelectionLength = LocationEdit.Text.Length;
					LocationEdit.Focus();		
				}
				else if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, 
						WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					try
					{
						// Records the location box as the current control before focus is moved on
						// after creation.
						gnCurrentControl = 1;
						string strErrorMsg = String.Empty;
						// Create a new location
						WtLocationRules LocationRules = new WtLocationRules(site_id, LocationEdit.Text.Trim());
						if (LocationRules.CreateNew(ref strErrorMsg))
						{
							// A newly created location becomes valid, but the list is not refilled
							// here.
							m_DataValid.LocationValid = true;
							SetFocusOnNextAvailControl();						
						}
						else
						{
							m_DataValid.LocationValid = false;
							WtMobileUtility.HandleException(strErrorMsg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						}
					}
					catch (Exception ex)
					{
						m_DataValid.LocationValid = false;
						WtMobileUtility.HandleException(
							WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + ex.Message, 
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					}
				}
				else
				{
					// location is not valid
					m_DataValid.LocationValid = false;
					LocationEdit.SelectionStart = 0;
					LocationEdit.SelectionLength = LocationEdit.Text.Length;
					LocationEdit.Focus();		
				}
			}
			m_nCountAssetsAudited = GetCountAssetsAudited();
			RefreshAuditedAssetsCount();
		}

		//
		// event LocationEdit.GotFocus
		//
		private void LocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 1;
		}

		//
		// event AssetEdit.LostFocus
		//
		private void AssetEdit_LostFocus(object sender, System.EventArgs e)
		{
			// An empty box clears the flag and returns at once.
			if ( AssetEdit.Text.Trim().Length <= 0 )
			{
				m_DataValid.AssetValid = false;
				return;
			}
			if (!bInfoClicked && AssetEdit.Text.Trim().Length > 0)
			{
				try
				{
					// Cleared first, so a missing asset or one without access stays invalid
					// without a message; only exceptions show an error.
					m_DataValid.AssetValid = false;
					bool bAssetAccess = false;
					WtAsset assetrow = new WtAsset();
					WtAssetRules rule = new WtAssetRules();

                    // SearchAsset looks up the typed text through the rules object and returns the
                    // matching row through the out parameter.
                    if (SearchAsset(rule, AssetEdit, out assetrow))
                    {
						// found a row
						bAssetAccess = WtAssetRules.HasAccessTo(assetrow.AssetId);
						if (bAssetAccess)
						{
							//
							// User has access to input this asset value
							//
                            m_DataValid.AssetValid = true;
							DescriptionTextLabel.Text = assetrow.AssetDescription;
						}
					}
				}
				catch (Exception ex)
				{
					m_DataValid.AssetValid = false;
					//
					// database error, show unauthorized message
					//
					WtMobileUtility.HandleException(
						WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + ex.Message, 
						WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					AssetEdit.SelectionStart = 0;
					AssetEdit.SelectionLength = AssetEdit.Text.Length;
					AssetEdit.Focus();
				}
			}
		}
	
		//
		// event AssetEdit.GotFocus
		//
		private void AssetEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 2;
		}

		//
		// event OKButton.Click
		//
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			ClickOKButton();
		}

		//
		// event ClickOKButton
		//
		protected override void ClickOKButton()
		{
			OKButton.Focus(); // transfer focus in order that all pending event can be processed (ex: LostFocus event is processed also...)

			// Checks run asset, then site, then location; each failure shows a message and selects
			// the text of the box concerned.
			if (m_DataValid.AssetValid)
			{
				//
				// 3 conditions to save To table after OK button1 is pressed:
				//   a) Site is Valid
				//	 b) Location is Valid
				//   c) Asset is Valid
				// Use one transaction for all the updates
				//
				if (m_DataValid.SiteValid)
				{
					if (m_DataValid.LocationValid)
					{	
						// One transaction covers every asset update, move and transaction row for
						// the group; any exception rolls all of it back.
						SqlCeTransaction t = WtPpcUtility.cn.BeginTransaction();
						try
						{
							WtAsset assetrow = new WtAsset();
							WtAssetRules rule = new WtAssetRules();
							if (rule.GetAsset(AssetEdit.Text.Trim(), ref assetrow)) 
							{
								//
								// Found the asset. Prepare to audit the asset:
								//   a) status = In
								//   b) if From Location != To Location, then automatically do a move
								//   c) need to log every transaction to trans table
								//

								// Check if Asset is on grant, if on grant mode
								bool is_ok = true;

								// In grant mode the scanned asset needs a grant_assets row for
								// this grant; without one a message is shown, is_ok turns false
								// and the transaction rolls back.
								if (m_grantid > 0)
								{
									// retrieve grant_asset table
									WtGrantAsset grant_asset = new WtGrantAsset();
									grant_asset.AddKeyField("grant_id");
									grant_asset.GrantId = m_grantid;
									grant_asset.AddKeyField("asset_id");
									grant_asset.AssetId = assetrow.AssetId;
									WtGrantAsset[] grant_asset_rows = grant_asset.RetrieveArray();
									if ( grant_asset_rows.Length <= 0 )
									{
										MessageBox.Show(
											WtLanguageStrings.ASSET_NOT_ON_GRANT,
											this.Text);
										is_ok = false;
									}
								}

                                // Parent transact-as-whole check, only when linking is on.
                                // This prevents the checking of child items of an invalid parent.
                                if (WtPpcUtility.LinkingOn)
                                {
                                    if (is_ok && assetrow.ParentID != 0)
                                    {
                                        if (WtAssetRules.IsParentAssetTransactAsWhole(assetrow.ParentID, false))
                                        {
                                            // A child of a transact-as-whole parent is refused in
                                            // ad hoc mode; in grant mode it is refused only when
                                            // the parent is itself on the grant.
                                            if (m_grantid < 0 || isAssetOnFunding(assetrow.ParentID))
                                            {
                                                is_ok = false;
                                                MessageBox.Show(
                                                    WtLanguageStrings.AUDIT_INVALID_TRANSACT_AS_WHOLE,
                                                    this.Text);
                                                AssetEdit.Focus();
                                                AssetEdit.SelectAll();
                                            }
                                        }
                                    }
                                }

								if (is_ok)
								{	
									// Status 1 means every listed asset is already at this
									// location; 2 means the user chose to move them; 3 means they
									// are audited but left where they are.
									int status_code = 1; // a)

                                    int location_id = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
                                    bool detected_different_loc_in_entire_group = false;

                                    System.Collections.ArrayList asset_list = new System.Collections.ArrayList();

									// A transact-as-whole asset fills the list from
									// GetAllChildAssetIDs, limited to the grant in grant mode;
									// otherwise the list holds only the scanned asset.
									if (WtPpcUtility.ConvertToBoolean(assetrow.TransactAsWhole))
									{
                                        if ( m_grantid > 0 ) // is on grant, strict to grant assets
                                        {
                                            WtAssetRules.GetAllChildAssetIDs(assetrow.AssetId, ref asset_list, m_grantid);
                                        }
                                        else
                                        {
                                            WtAssetRules.GetAllChildAssetIDs(assetrow.AssetId, ref asset_list);
                                        }
									}
                                    else
                                    {
                                        asset_list.Add(assetrow.AssetId);
                                    }


                                    // Sets the flag when any listed asset is elsewhere; the
                                    // scanned asset is checked against the row already loaded, and
                                    // the others are loaded by id.
                                    for (int i = 0; i < asset_list.Count; i++)
                                    {
                                        if (assetrow.AssetId == (int)asset_list[i] && assetrow.LocationId != location_id)
                                        {
                                            detected_different_loc_in_entire_group = true;
                                        }
                                        else
                                        {
                                            WtAsset _asset = WtAssetRules.GetAsset((int)asset_list[i]);

                                            if ( _asset.LocationId != location_id )
                                            {
                                                detected_different_loc_in_entire_group = true;
                                            }
                                        }
                                    }

                                    if (detected_different_loc_in_entire_group)
                                    {
                                        // entire group detected parent or children are different in the current location. Ask user what to do...
                                        if (MessageBox.Show(WtLanguageStrings.AUDIT_DIFFERENT_LOC, this.Text,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                        {
                                            // No = Do not move the assets
                                            status_code = 3;
                                        }
                                        else
                                        {
                                            // Yes = Move the assets
                                            status_code = 2;
                                        }
                                    }

                                    // One timestamp is shared by every LastAuditDate in the group,
                                    // while each transaction row takes DateTime.Now separately.
                                    DateTime audit_time_tick = DateTime.Now;

                                    for (int i = 0; i < asset_list.Count; i++)
                                    {
                                        WtAsset _asset = WtAssetRules.GetAsset((int)asset_list[i]);
                                        WtTrans transrow = new WtTrans();
                                        transrow.AssetId = (int)asset_list[i];
                                        transrow.LocationId = location_id;
                                        transrow.OtherLocationId = _asset.LocationId;
                                        transrow.TransDate = DateTime.Now;

                                        if (m_grantid > 0)
                                        {
                                            transrow.TransType = (int)WtTransType.GrantAudit; // c)
                                        }
                                        else
                                        {
                                            transrow.TransType = (int)WtTransType.Audit; // c)
                                        }

                                        transrow.UserId = WtPpcUtility.UserLoggedOn.UserID;
                                        transrow.SyncStatus = (int)WtSyncStatus.Dirty;
                                        transrow.GUID = Guid.NewGuid().ToString();
                                        // Rows for other group members record the scanned asset in
                                        // OtherId: its id when positive, otherwise its GUID.
                                        if (transrow.AssetId != assetrow.AssetId)
                                        {
                                            if (assetrow.AssetId > 0)
                                            {
                                                transrow.OtherId = assetrow.AssetId.ToString();
                                            }
                                            else
                                            {
                                                transrow.OtherId = assetrow.GUID;
                                            }
                                        }

                                        //
                                        // prepare to update "assets" fields
                                        //
                                        _asset.AuditInd = "1";

                                        // Reached only with status 2 or 3, since a differing
                                        // location always set one of them. Status 2 commits a move
                                        // inside the same transaction, with the move rules' own
                                        // transact-as-whole check and sync turned off. Status 3
                                        // keeps the old location but still marks the asset
                                        // audited.
                                        if (_asset.LocationId != location_id) // b)
                                        {
                                            if (status_code == 2)
                                            {
                                                WtMoveRules wtMoveRule = new WtMoveRules(_asset, location_id);
                                                wtMoveRule.CheckTransAsWhole = false;
                                                wtMoveRule.SyncToService = false;
                                                wtMoveRule.CommitMove(t);
                                            }

                                            if (status_code != 3)
                                            {
                                                _asset.LocationId = location_id;
                                            }
                                        }

                                        if (status_code == 2)
                                        {
                                            // Every transaction row written during a move gets
                                            // CustomerId 1.
                                            transrow.CustomerId = 1;
                                        }

                                        _asset.LastAuditDate = audit_time_tick;
                                        _asset.SyncStatus = (int)WtSyncStatus.Dirty;
                                        _asset.Update(WtPpcUtility.cn, t);

                                        transrow.Insert(WtPpcUtility.cn, t);

                                        // Rises once per written asset; for example, a list of a
                                        // parent and two children adds 3.
                                        m_nCountAssetsAudited++;
                                    }

                                    // also update current asset
                                    assetrow.AuditInd = "1";

                                    // The scanned asset's row is written again from assetrow with
                                    // the same audit flag, date and status-3 location rule.
                                    if ((assetrow.LocationId != location_id) && (status_code != 3))
                                    {
                                        assetrow.LocationId = location_id;
                                    }


                                    assetrow.LastAuditDate = audit_time_tick;
                                    assetrow.SyncStatus = (int)WtSyncStatus.Dirty;
                                    assetrow.Update(WtPpcUtility.cn, t);
								
									// After the commit the form is marked dirty and the upload
									// checker is notified.
									t.Commit();
									m_bDirty = true;
									WtUploadChecker.TransactionHasBeenCommitted();

									//
									// Refresh the list when SiteEdit and LocationEdit
									// are read only; otherwise clear the location
									// edit box and empty the List View.
									//
									if (SiteEdit.ReadOnly && LocationEdit.ReadOnly)
									{
										// The list is refilled only while it holds fewer than 1000
										// items.
										if(AssetListView.Items.Count < 1000)
										{
											PopulateListView();
										}
										RefreshAuditedAssetsCount();
									}
									else if(LocationEdit.ReadOnly)
									{
										if (AssetListView.Items.Count < 1000)
										{
											PopulateListView();
										}
									}
									else
									{
										// With an editable location box, the location is cleared
										// and invalidated, the list emptied and the audited count
										// reset to 0.
										LocationEdit.Text = "";
										m_DataValid.LocationValid = false;
										AssetListView.Items.Clear();
										m_nCountAssetsAudited = 0;
										RefreshAuditedAssetsCount();
									}
									
									AssetEdit.Text = "";
									DescriptionTextLabel.Text = "";
									// The current control is reset to the site box (0) before
									// focus moves on.
									gnCurrentControl = 0;
									SetFocusOnNextAvailControl();		
								}
								else
								{
									// asset can not be audited, release the transaction
									t.Rollback();
								}
							}
							else
							{
								// asset not found, so just skip this transaction
								t.Rollback();
							}
						}
						catch (Exception ex)
						{
							WtMobileUtility.HandleException(
								ex.Message,
								WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							// The rollback runs after the message, so the error is shown before
							// the transaction is released.
							t.Rollback();
						}
					}
					else
					{
						WtMobileUtility.HandleException(
							WtLanguageStrings.MOBILEASSET_PPC_INVALID_LOCATION, 
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						LocationEdit.SelectionStart = 0;
						LocationEdit.SelectionLength = LocationEdit.Text.Length;
						LocationEdit.Focus();
					}
				}
				else
				{
					//
					// According to spec, warning will be shown here
					//
					WtMobileUtility.HandleException(
						WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_SITE_ASSET, 
						WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					SiteEdit.SelectionStart = 0;
					SiteEdit.SelectionLength = SiteEdit.Text.Length;
					SiteEdit.Focus();
				}
			}
			else
			{
				WtMobileUtility.HandleException(
					WtLanguageStrings.MOBILEASSET_PPC_AUDIT_SELECT_ONE_RECORD, 
					WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				AssetEdit.SelectionStart = 0;
				AssetEdit.SelectionLength = AssetEdit.Text.Length;
				AssetEdit.Focus();
			}		
		}

		//
		// event CloseButton.Click
		//
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			ClickCancelButton();
		}
		
		//
		// event ClickCancelButton
		//
		protected override void ClickCancelButton()
		{
			// Set so that LostFocus handlers firing while the form closes skip validation and
			// prompts.
			bInfoClicked = true;			
			DialogResult = DialogResult.Cancel;
			Close();
		}

		//
		// event AssetList item changed
		//
		private void AssetListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A single selection copies the tag and the description (subitem 1) and marks the
			// asset valid without a database lookup.
			if (AssetListView.SelectedIndices.Count == 1)
			{
				AssetEdit.Text = AssetListView.Items[AssetListView.SelectedIndices[0]].Text;
				DescriptionTextLabel.Text = AssetListView.Items[AssetListView.SelectedIndices[0]].SubItems[1].Text;
				m_DataValid.AssetValid = true;
			}
		}

		//
		// event AssetList item activated. On PPC, pressing SP for the list item.
		//
		private void AssetListView_ItemActivate(object sender, System.EventArgs e)
		{
			// With TwoClick activation, activating an item runs the full OK path for the selected
			// asset.
			ClickOKButton();			
		}

        //
        // method isAssetOnFunding
        //
        private bool isAssetOnFunding(int asset_id)
        {
            // Returns true when grant_assets has a row for the current grant and the given asset;
            // this is the same query ClickOKButton runs on the scanned asset.
            bool isok = true;

            WtGrantAsset grant_asset = new WtGrantAsset();
            grant_asset.AddKeyField("grant_id");
            grant_asset.GrantId = m_grantid;
            grant_asset.AddKeyField("asset_id");
            grant_asset.AssetId = asset_id;
            WtGrantAsset[] grant_asset_rows = grant_asset.RetrieveArray();
            if (grant_asset_rows.Length <= 0)
            {
                isok = false;
            }

            return isok;
        }

        //
        // method PopulateListView
        //
        private void PopulateListView()
		{
			// With either flag false the method does nothing, and the existing list is left as is.
			if ( m_DataValid.SiteValid && m_DataValid.LocationValid )
			{
				AssetListView.Items.Clear();
				int nCount = 0;
				try
				{
					int location_id = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
					if ( location_id != 0 )
					{
						WtSqlSelect wSqlSelt = new WtSqlSelect();
						wSqlSelt.AddFromTable("assets");
						if (m_grantid > 0)
						{
							wSqlSelt.AddFromTable("grant_assets");
						}
						wSqlSelt.AddSelectColumn("asset_tag");
						wSqlSelt.AddSelectColumn("serial_number");
						wSqlSelt.AddSelectColumn("asset_description");
						wSqlSelt.AddWhereCriteria("location_id", "=", location_id);
						if (m_grantid > 0)
						{
							wSqlSelt.AddWhereCriteria("assets.asset_id", "=",
								"grant_assets.asset_id", false);
							wSqlSelt.AddWhereCriteria("grant_assets.grant_id", "=", m_grantid);
						}
						// Keeps only assets last audited before the start. For example, with a
						// start at midnight today, an asset audited yesterday is listed and one
						// audited this morning is not; in grant mode the join also limits the list
						// to this grant.
						wSqlSelt.AddWhereCriteria("last_audit_date", "<", m_dtAuditStartTime);
						WtSqlResults wSqlRslts = wSqlSelt.ExecuteSql(WtPpcUtility.cn, null);
						if ( wSqlRslts.GetRowCount() > 0 )
						{
							nCount = wSqlRslts.GetRowCount();
							for (int i = 0; i < nCount; ++i)
							{
								// Sub-items are added in column order (tag, description, serial);
								// SelectedIndexChanged reads the description from SubItems[1].
								ListViewItem HosyLstView = new ListViewItem();
								HosyLstView.SubItems.Add(wSqlRslts.GetValueAsString("asset_description", i));
								HosyLstView.SubItems.Add(wSqlRslts.GetValueAsString("serial_number", i)); 
								HosyLstView.Text = wSqlRslts.GetValueAsString("asset_tag", i); // add @ the end!	
								AssetListView.Items.Add(HosyLstView);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors are only logged, which can leave the list partly filled; the header
					// is refreshed either way.
					PelmeviaLogger.Log(WtLogLevel.Error, "Audit.PopulateListView(): " + ex.ToString());
				}
				RefreshAuditedAssetsCount();
			}
		}

		/// <summary>
		/// Lets the user pick another cut-off for an ad hoc audit; LocationEdit_LostFocus then
		/// reruns to refill the list and count against it.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e) // button1 = timer button for adhoc audits
		{
			AuditStartTime AuditStartTimeForm = new AuditStartTime();
			AuditStartTimeForm.AuditStartDate = m_dtAuditStartTime;
			if (DialogResult.OK == AuditStartTimeForm.ShowDialog())
			{
				m_dtAuditStartTime = AuditStartTimeForm.AuditStartDate;
				this.LocationEdit_LostFocus(null, null);
			}
			AuditStartTimeForm.Dispose();
		}

		private void RefreshAuditedAssetsCount()
		{
			String strHeader = "";
			// The header is blank when the location box is empty; otherwise the format receives
			// the audited count, the listed count and the location text.
			if (!String.IsNullOrEmpty(LocationEdit.Text))
			{
				int numAssetsToAudit = 0;
				if (AssetListView.Items != null)
				{
					numAssetsToAudit = AssetListView.Items.Count;
				}
				strHeader = String.Format(WtLanguageStrings.MOBILEASSET_PPC_AUDIT_LIST_HEADER, 
					m_nCountAssetsAudited, numAssetsToAudit, LocationEdit.Text);
			}
			ListHeaderLabel.Text = strHeader;			
		}

		/// <summary>
		/// Counts the location's assets audited at or after the start, with the same grant filter
		/// as the list; returns 0 for an empty box, an unknown location, a result without exactly
		/// one row, or an error.
		/// </summary>
		private int GetCountAssetsAudited()
		{
			int nCountInLoc = 0;
			try
			{
				//
				// Check if site or location is empty
				//
				if (String.IsNullOrEmpty(SiteEdit.Text) || String.IsNullOrEmpty(LocationEdit.Text))
				{
					return nCountInLoc;
				}
				int location_id = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
				if ( location_id != 0 )
				{
					WtSqlSelect wSqlSelt = new WtSqlSelect();
					wSqlSelt.AddFromTable("assets");
					if (m_grantid > 0)
					{
						wSqlSelt.AddFromTable("grant_assets");
					}
					wSqlSelt.AddSelectColumn("count(assets.asset_id)");
					wSqlSelt.AddWhereCriteria("location_id", "=", location_id);
					if (m_grantid > 0)
					{
						wSqlSelt.AddWhereCriteria("assets.asset_id", "=",
							"grant_assets.asset_id", false);
						wSqlSelt.AddWhereCriteria("grant_assets.grant_id", "=", m_grantid);
					}
					wSqlSelt.AddWhereCriteria("last_audit_date", ">=", m_dtAuditStartTime);
					WtSqlResults wSqlRslts = wSqlSelt.ExecuteSql(WtPpcUtility.cn, null);
					if ( wSqlRslts.GetRowCount() == 1 )
					{
						nCountInLoc = wSqlRslts.GetValueAsInt(0,0);
					}
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "GetCountAssetsAudited(): " + ex.ToString());
			}
            return nCountInLoc;
		}
	}
}
