/*
 * Moves one asset to a target site and location on a Windows CE device and commits the change to
 * the local SQL Server CE database. The user types, scans or picks a destination site, a location
 * and an asset tag. Each edit box checks its value when it loses focus, or when a value is picked
 * from a search dialog, and records the result in the m_DataValid flags. The asset lookup also
 * fills the read-only description and from-site/from-location boxes. ClickOKButton reads the flags
 * in the order site, location, asset, asks for confirmation in special cases, and runs the move
 * inside a transaction. bInfoClicked stops the LostFocus checks from running while a search dialog
 * is open or the form is closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// gnCurrentControl, ControlList, ToggleLabel, SearchAsset, SetFocusOnNextAvailControl and
	/// ProcessKeyPress are not declared here, so they come from ScannableBaseForm.
	/// </summary>
	public class MoveAsset : ScannableBaseForm
	{
		#region Fields
		private Pelmevia.Mobile.CustomControl.ClickableLabel ToSiteLabel;
		private Pelmevia.Mobile.CustomControl.ClickableLabel ToLocationLabel;
		private Pelmevia.Mobile.CustomControl.ImageButton ToSiteInfoLabel;
		private Pelmevia.Mobile.CustomControl.ImageButton ToLocationInfoLabel;
		private Pelmevia.Mobile.CustomControl.ImageButton AssetInfoLabel;
		private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
		private System.Windows.Forms.TextBox ToSiteEdit;
		private System.Windows.Forms.TextBox ToLocationEdit;
		private System.Windows.Forms.TextBox AssetEdit;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Label AssetLabel;
		private System.Windows.Forms.TextBox DescriptionTextLabel;
		private System.Windows.Forms.TextBox FromSiteEdit;
		private System.Windows.Forms.Label FromSiteLabel;
		private System.Windows.Forms.Label FromLocationLabel;
		private System.Windows.Forms.TextBox FromLocationEdit;
		private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;

		/// <summary>
		/// Set to true around each search dialog and on cancel. Opening a dialog or closing the
		/// form takes focus away from an edit box, and the LostFocus handlers check this flag so
		/// they skip their lookups and prompts at those moments.
		/// </summary>
		private bool bInfoClicked;
		/// <summary>
		/// Holds the three flags that ClickOKButton requires before it moves anything. They are set
		/// by the LostFocus handlers, by search picks and by the default site in MoveAsset_Load.
		/// ResetFields clears the location and asset flags after a successful move.
		/// </summary>
		private DataValid m_DataValid;

		protected struct DataValid
		{
			public bool SiteValid;
			public bool LocationValid;
			public bool AssetValid;
		};

		/// <summary>
		/// Stays empty unless the tag constructor is used. MoveAsset_Load copies a non-empty value
		/// into AssetEdit and validates it straight away.
		/// </summary>
		private string m_sPreFillAssetTag;

		#endregion

		#region Constructors

		public MoveAsset()
		{
			InitializeComponent();
			LoadAllControls();

			// All three flags start false, so OK refuses to move until each field has passed its
			// check.
			this.m_DataValid.AssetValid = false;
			this.m_DataValid.SiteValid = false;
			this.m_DataValid.LocationValid = false;
			m_sPreFillAssetTag = "";
		}

		/// <summary>
		/// Chains to the default constructor, so the controls and flags exist before the tag is
		/// stored. The tag itself is used only when the form loads.
		/// </summary>
		public MoveAsset(string sAssetTag)
			: this()
		{
			m_sPreFillAssetTag = sAssetTag;
		}


		#endregion

		#region Methods
		/// <summary>
		/// Builds in code the clickable labels and the three search buttons that
		/// InitializeComponent does not create. Each label's text is looked up by form_id and field
		/// name. When Retrieve returns false or throws, the built-in language string is used
		/// instead. LoadLanguageStrings later sets these same two labels again in the same way.
		/// </summary>
		private void LoadAllControls()
		{
			WtLabel wtLabel = new WtLabel();
			wtLabel.AddKeyField("form_id");
			wtLabel.FormId = 10207;
			wtLabel.AddKeyField("field");

			this.ToSiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.ToSiteLabel.Location = new System.Drawing.Point(8, 8);
			this.ToSiteLabel.Size = new System.Drawing.Size(88, 20);
			this.ToSiteLabel.BackColor = Color.WhiteSmoke;
			
            try
            {
                wtLabel.Field = "to_site";
                // A false return means no label record was found. That case and an exception both
                // fall back to the same language string.
                if (wtLabel.Retrieve(WtPpcUtility.cn)) //Can retrieve without exception
                    this.ToSiteLabel.Text = wtLabel.Label;
                else
                    this.ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_SITE;
            }
            catch (Exception)
            {
                this.ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_SITE;
            }



			// Clicking the label hands the label, its edit box and its search button to the base
			// ToggleLabel.
			this.ToSiteLabel.Click += new System.EventHandler(this.ToSiteLabel_Click);
			this.Controls.Add(this.ToSiteLabel);

			this.ToSiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			// The edit box starts at x=104 and is 104 wide, so it ends at x=208. The button at
			// x=210 sits just to its right, on the same row at y=8.
			this.ToSiteInfoLabel.Location = new System.Drawing.Point(210, 8);
			this.ToSiteInfoLabel.Size = new System.Drawing.Size(24, 21);
			this.ToSiteInfoLabel.Click += new System.EventHandler(this.ToSiteInfoLabel_Click);
			this.Controls.Add(this.ToSiteInfoLabel);

			this.ToLocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.ToLocationLabel.Location = new System.Drawing.Point(8, 32);
			this.ToLocationLabel.Size = new System.Drawing.Size(88, 20);
			this.ToLocationLabel.BackColor = Color.WhiteSmoke;
            
            try
            {
                wtLabel.Field = "to_location";
                if (wtLabel.Retrieve(WtPpcUtility.cn))
                    this.ToLocationLabel.Text = wtLabel.Label;
                else
                    this.ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_LOCATION;
            }
            catch (Exception)
            {
                this.ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_LOCATION;
            }

			
			this.ToLocationLabel.Click += new System.EventHandler(this.ToLocationLabel_Click);
			this.Controls.Add(this.ToLocationLabel);

			this.ToLocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ToLocationInfoLabel.Location = new System.Drawing.Point(210, 32);
			this.ToLocationInfoLabel.Size = new System.Drawing.Size(24, 21);
			this.ToLocationInfoLabel.Click += new System.EventHandler(this.ToLocationInfoLabel_Click);
			this.Controls.Add(this.ToLocationInfoLabel);


			// The asset row has only a search button; its caption is the plain AssetLabel from
			// InitializeComponent.
			this.AssetInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.AssetInfoLabel.Location = new System.Drawing.Point(210, 56);
			this.AssetInfoLabel.Size = new System.Drawing.Size(24, 21);
			this.AssetInfoLabel.Click += new System.EventHandler(this.AssetInfoLabel_Click);
			this.Controls.Add(this.AssetInfoLabel);
		}

		/// <summary>
		/// Lays out the edit boxes, the read-only result boxes and the OK/Close buttons. All three
		/// edit boxes share ProcessKeyPress and each has its own GotFocus and LostFocus handler.
		/// The form is maximized only when the platform reads as Unknown.
		/// </summary>
		private void InitializeComponent()
		{
			this.ToSiteEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ToLocationEdit = new System.Windows.Forms.TextBox();
			this.AssetEdit = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionTextLabel = new System.Windows.Forms.TextBox();
			this.FromSiteEdit = new System.Windows.Forms.TextBox();
			this.AssetLabel = new System.Windows.Forms.Label();
			this.FromSiteLabel = new System.Windows.Forms.Label();
			this.FromLocationLabel = new System.Windows.Forms.Label();
			this.FromLocationEdit = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// ToSiteEdit
			// 
			this.ToSiteEdit.Location = new System.Drawing.Point(104, 8);
			this.ToSiteEdit.Name = "ToSiteEdit";
			this.ToSiteEdit.Size = new System.Drawing.Size(104, 23);
			this.ToSiteEdit.TabIndex = 0;
			this.ToSiteEdit.GotFocus += new System.EventHandler(this.ToSiteEdit_GotFocus);
			this.ToSiteEdit.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
			this.ToSiteEdit.LostFocus += new System.EventHandler(this.ToSiteEdit_LostFocus);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.OKButton.Location = new System.Drawing.Point(170, 265);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(32, 22);
			this.OKButton.TabIndex = 10;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(205, 265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(32, 22);
			this.CloseButton.TabIndex = 11;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ToLocationEdit
			// 
			this.ToLocationEdit.Location = new System.Drawing.Point(104, 32);
			this.ToLocationEdit.Name = "ToLocationEdit";
			this.ToLocationEdit.Size = new System.Drawing.Size(104, 23);
			this.ToLocationEdit.TabIndex = 1;
			this.ToLocationEdit.GotFocus += new System.EventHandler(this.ToLocationEdit_GotFocus);
			this.ToLocationEdit.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
			this.ToLocationEdit.LostFocus += new System.EventHandler(this.ToLocationEdit_LostFocus);
			// 
			// AssetEdit
			// 
			this.AssetEdit.Location = new System.Drawing.Point(104, 56);
			this.AssetEdit.Name = "AssetEdit";
			this.AssetEdit.Size = new System.Drawing.Size(104, 23);
			this.AssetEdit.TabIndex = 3;
			this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
			this.AssetEdit.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
			this.AssetEdit.LostFocus += new System.EventHandler(this.AssetEdit_LostFocus);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 80);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
			this.DescriptionLabel.Text = "_Desc:";
			// 
			// DescriptionTextLabel
			// 
			this.DescriptionTextLabel.Location = new System.Drawing.Point(104, 80);
			this.DescriptionTextLabel.Name = "DescriptionTextLabel";
			this.DescriptionTextLabel.ReadOnly = true;
			this.DescriptionTextLabel.Size = new System.Drawing.Size(104, 23);
			this.DescriptionTextLabel.TabIndex = 4;
			// 
			// FromSiteEdit
			// 
			this.FromSiteEdit.Location = new System.Drawing.Point(104, 104);
			this.FromSiteEdit.Name = "FromSiteEdit";
			this.FromSiteEdit.ReadOnly = true;
			this.FromSiteEdit.Size = new System.Drawing.Size(104, 23);
			this.FromSiteEdit.TabIndex = 7;
			// 
			// AssetLabel
			// 
			this.AssetLabel.Location = new System.Drawing.Point(8, 56);
			this.AssetLabel.Name = "AssetLabel";
			this.AssetLabel.Size = new System.Drawing.Size(88, 20);
			this.AssetLabel.Text = "_Asset Tag:";
			// 
			// FromSiteLabel
			// 
			this.FromSiteLabel.Location = new System.Drawing.Point(8, 104);
			this.FromSiteLabel.Name = "FromSiteLabel";
			this.FromSiteLabel.Size = new System.Drawing.Size(88, 20);
			this.FromSiteLabel.Text = "_From Site:";
			// 
			// FromLocationLabel
			// 
			this.FromLocationLabel.Location = new System.Drawing.Point(8, 128);
			this.FromLocationLabel.Name = "FromLocationLabel";
			this.FromLocationLabel.Size = new System.Drawing.Size(96, 20);
			this.FromLocationLabel.Text = "_From Location:";
			// 
			// FromLocationEdit
			// 
			this.FromLocationEdit.Location = new System.Drawing.Point(104, 128);
			this.FromLocationEdit.Name = "FromLocationEdit";
			this.FromLocationEdit.ReadOnly = true;
			this.FromLocationEdit.Size = new System.Drawing.Size(104, 23);
			this.FromLocationEdit.TabIndex = 9;

			// Control resizing
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.ToSiteEdit);
			this.Controls.Add(this.ToLocationEdit);
			this.Controls.Add(this.AssetLabel);
			this.Controls.Add(this.AssetEdit);
			this.Controls.Add(this.DescriptionTextLabel);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.FromSiteLabel);
			this.Controls.Add(this.FromSiteEdit);
			this.Controls.Add(this.FromLocationLabel);
			this.Controls.Add(this.FromLocationEdit);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			if (SystemSettings.Platform == WinCEPlatform.Unknown)
				this.WindowState = FormWindowState.Maximized;
			this.Name = "MoveAsset";
			this.Text = "_Move";
			this.Load += new System.EventHandler(this.MoveAsset_Load);
			this.ResumeLayout(false);

		}
		private void ToSiteLabel_Click(object sender, System.EventArgs e)
		{
			base.ToggleLabel(ToSiteLabel, ToSiteEdit, ToSiteInfoLabel);
		}

		private void ToLocationLabel_Click(object sender, System.EventArgs e)
		{
			base.ToggleLabel(ToLocationLabel, ToLocationEdit, ToLocationInfoLabel);
		}

		private void ToSiteInfoLabel_Click(object sender, System.EventArgs e)
		{
			// The picked value comes from the search list, so SiteValid is set directly, without
			// the access check that ToSiteEdit_LostFocus makes. As there, a location that does not
			// exist under the picked site is no longer valid.
			this.bInfoClicked = true;
			// The search is seeded with the current site text. On cancel the box text and
			// SiteValid stay as they were.
			SearchForm frmSearch = new SearchForm(ToSiteEdit.Text.Trim(), WtObjectType.Site);
			DialogResult drSearch = frmSearch.ShowDialog();
			if( drSearch == DialogResult.OK )
			{
				this.ToSiteEdit.Text = frmSearch.SelectedValue;
				this.m_DataValid.SiteValid = true;
				if (WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text) == 0)
					this.m_DataValid.LocationValid = false;
			}
			// SelectedValue has already been read at this point, so the dialog can be disposed
			// before the flag is cleared.
			frmSearch.Dispose();
			this.bInfoClicked = false;
		}

		/// <summary>
		/// Unlike the site and location pickers, the picked tag is not trusted. After the dialog
		/// closes, it goes through the same lookup and access check as a typed tag.
		/// </summary>
		private void AssetInfoLabel_Click(object sender, System.EventArgs e)
		{
			this.bInfoClicked = true;
			SearchForm frmSearch = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.Asset);
			DialogResult drSearch = frmSearch.ShowDialog();
			if( drSearch == DialogResult.OK )
			{
				this.AssetEdit.Text = frmSearch.SelectedValue;
			}
			frmSearch.Dispose();
			this.bInfoClicked = false;
			// bInfoClicked must be cleared before this call, otherwise AssetEdit_LostFocus would
			// skip the lookup. After a cancel, this re-checks whatever text the box already holds.
			this.AssetEdit_LostFocus(null,null);
		}

		private void ToLocationInfoLabel_Click(object sender, System.EventArgs e)
		{
			// The location search is scoped by site text, so an empty site box shows a message and
			// sends focus to the site box instead of opening a search.
			if( ToSiteEdit.Text.Trim().Length > 0 )
			{	
				this.bInfoClicked = true;
				SearchForm frmSearch = new SearchForm(ToSiteEdit.Text.Trim(), ToLocationEdit.Text.Trim(), WtObjectType.Location);
				DialogResult drSearch = frmSearch.ShowDialog();
				if( drSearch == DialogResult.OK )
				{
					this.ToLocationEdit.Text = frmSearch.SelectedValue;
					// A picked location is marked valid directly, so the create-new path in
					// ToLocationEdit_LostFocus is not reached.
					this.m_DataValid.LocationValid = true;
				}
				frmSearch.Dispose();
				this.bInfoClicked = false;
			}
			else
			{
				MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_TITLE);
				ToSiteEdit.Focus();
			}
		}

		
		/// <summary>
		/// Rebuilds the base ControlList with three entries in the order site, location, asset.
		/// That order matches the gnCurrentControl values 0, 1 and 2 that the GotFocus handlers
		/// assign.
		/// </summary>
		private void InitializeControlArray()
		{
			this.ControlList.Clear();
			WtControl wtCtrl = new WtControl();
			wtCtrl.ControlObj = this.ToSiteEdit;
			wtCtrl.CtlEnabled = true;
			wtCtrl.CtlPinned = false;
			this.ControlList.Add(wtCtrl);
			wtCtrl = new WtControl();
			wtCtrl.ControlObj = this.ToLocationEdit;
			wtCtrl.CtlEnabled = true;
			wtCtrl.CtlPinned = false;
			this.ControlList.Add(wtCtrl);
			wtCtrl = new WtControl();
			wtCtrl.ControlObj = this.AssetEdit;
			wtCtrl.CtlEnabled = true;
			wtCtrl.CtlPinned = false;
			this.ControlList.Add(wtCtrl);			
		}
		/// <summary>
		/// Setup runs in this order: base form init, control list, label texts, icons. Only after
		/// that are the default site and the prefilled asset applied, so that the focus and
		/// validation below act on fully built controls.
		/// </summary>
		private void MoveAsset_Load(object sender, System.EventArgs e)
		{
			WtMobileUtility.InitializeForm(this);
			this.InitializeControlArray();
			this.LoadLanguageStrings();
			this.LoadIcons();

			// DefaultToSite is updated after each successful move, so later forms start with that
			// site filled in. It is accepted as valid without the access check that
			// ToSiteEdit_LostFocus makes. Focus then goes to the location box, and
			// gnCurrentControl is set to match it.
			if (WtPpcUtility.DefaultToSite.Length > 0)
			{
				this.ToSiteEdit.Text = WtPpcUtility.DefaultToSite;
				this.m_DataValid.SiteValid = true;
				gnCurrentControl = 1;
				this.ToLocationEdit.Focus();
			}

			else
			{
				gnCurrentControl = 0;
				this.ToSiteEdit.Focus();
			}
			
			if (!String.IsNullOrEmpty(m_sPreFillAssetTag))
			{
				AssetEdit.Text = m_sPreFillAssetTag;
				// The asset box does not have focus here, so its LostFocus handler is called
				// directly to fill the description and from-fields.
				AssetEdit_LostFocus(null, null);
			}

			// The cursor is returned to default and hidden.
			Cursor.Current = Cursors.Default;
			Cursor.Hide(); 
		}

		/// <summary>
		/// One WtLabel object is reused for every lookup; only Field is changed before each
		/// Retrieve. Every caption uses the same pattern: the label record if it is found,
		/// otherwise the language string, including when Retrieve throws. The title and the button
		/// tooltips always come from language strings.
		/// </summary>
		private void LoadLanguageStrings()
		{
			//Set Form's title
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_TITLE;

			WtLabel langLabel = new WtLabel();
			langLabel.AddKeyField("form_id");
			langLabel.FormId = 10207;
			langLabel.AddKeyField("field");
            
            //Set Language-neutural labels
            try
            {
                langLabel.Field = "asset_tag";
                if (langLabel.Retrieve(WtPpcUtility.cn) )
                    this.AssetLabel.Text = langLabel.Label;
                else
                    this.AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_ASSET;
            }
            catch (Exception)
            {
                this.AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_ASSET;
            }


            try
            {
                langLabel.Field = "description";
                if (langLabel.Retrieve(WtPpcUtility.cn) )
                    this.DescriptionLabel.Text = langLabel.Label;
                else
                    this.DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_DESC;
            }
            catch (Exception)
            {
                this.DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_DESC;
            }


            try
            {
                langLabel.Field = "from_site";
                if (langLabel.Retrieve(WtPpcUtility.cn) )
                    this.FromSiteLabel.Text = langLabel.Label;
                else
                    this.FromSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_FROM_SITE;
            }
            catch (Exception)
            {
                this.FromSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_FROM_SITE;
            }



            try
            {
                langLabel.Field = "from_loc";
                if (langLabel.Retrieve(WtPpcUtility.cn) )
                    this.FromLocationLabel.Text = langLabel.Label;
                else
                    this.FromLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_FROM_LOC;
            }
            catch (Exception)
            {
                this.FromLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_FROM_LOC;
            }


            try
            {
                langLabel.Field = "to_site";
                if (langLabel.Retrieve(WtPpcUtility.cn) )
                    this.ToSiteLabel.Text = langLabel.Label;
                else
                    this.ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_SITE;
            }
            catch (Exception)
            {
                this.ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_SITE;
            }


            try
            {
                langLabel.Field = "to_location";
                if (langLabel.Retrieve(WtPpcUtility.cn))
                    this.ToLocationLabel.Text = langLabel.Label;
                else
                    this.ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_LOCATION;
            }
            catch (Exception)
            {
                this.ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_LOCATION;
            }


            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
		}

		private void LoadIcons()
		{
			// One Find bitmap is shared by all three search buttons.
			Bitmap img = WtImage.Find;
			AssetInfoLabel.Image = img;
			ToSiteInfoLabel.Image = img;
			ToLocationInfoLabel.Image = img;
			OKButton.Image = WtImage.Save;
			CloseButton.Image = WtImage.Cancel;
		}

		/// <summary>
		/// An empty box marks the site invalid with no message. A non-empty box is looked up only
		/// while no dialog is open. The site must have an id above 0 and the user must have access
		/// to it. The current location is then re-checked under this site. For example, if site id
		/// 5 is accessible but the location text does not exist under it, SiteValid becomes true
		/// and LocationValid false, so the location has to be entered again.
		/// </summary>
		private void ToSiteEdit_LostFocus(object sender, System.EventArgs e)
		{
			if (ToSiteEdit.Text.Trim().Length <= 0)
				m_DataValid.SiteValid = false;

			else
				if (!bInfoClicked && ToSiteEdit.Text.Trim().Length > 0)
				{
					try
					{
						bool bValidSite = false;
						int nToSiteId = WtPpcUtility.GetSiteId(ToSiteEdit.Text.Trim());
						if (nToSiteId > 0)
						{
							bValidSite = WtSiteRules.HaveAccessTo(nToSiteId);
							if (bValidSite)
							{
								m_DataValid.SiteValid = true;
								try
								{
									int nToLocationId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
									if (nToLocationId == 0)
										m_DataValid.LocationValid = false;
								}
								catch(Exception)
								{
									m_DataValid.LocationValid = false;
								}


							}
						}

						// This covers both an unknown site (id 0 or less) and a site without
						// access. The text is selected and focus stays on the box so the user can
						// retype it.
						if (!bValidSite)
						{
							m_DataValid.SiteValid = false;
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							ToSiteEdit.SelectionStart = 0;
							ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
							ToSiteEdit.Focus();
						}

					}//try
					catch(Exception ex)
					{
						m_DataValid.SiteValid = false;
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n"+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						ToSiteEdit.SelectionStart = 0;
						ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
						ToSiteEdit.Focus();
					}//catch
				}//if info label is not clicked
		}

		/// <summary>
		/// Index 0 matches the first ControlList entry.
		/// </summary>
		private void ToSiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 0;		
		}

		/// <summary>
		/// An empty box marks the location invalid. A location found under the site text becomes
		/// valid and the method returns. When the location is not found, or the lookup throws,
		/// creating it is offered, but only if the site is already valid. While a dialog is open
		/// and the box is not empty, nothing is changed.
		/// </summary>
		private void ToLocationEdit_LostFocus(object sender, System.EventArgs e)
		{

			bool bCreateNew = false;
			// The site id is looked up with the untrimmed text before any branch runs. It is used
			// only when creating a new location.
			int nSiteId = WtPpcUtility.GetSiteId(ToSiteEdit.Text);
			int nLocationId = 0;

			if (ToLocationEdit.Text.Trim().Length <= 0)
			{
				m_DataValid.LocationValid = false;
			}
			else
				if( !bInfoClicked && ToLocationEdit.Text.Trim().Length > 0 )
				{
					try
					{
						nLocationId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
						if (nLocationId != 0)
						{
							m_DataValid.LocationValid = true;
							return;
						}
						else //  LocationId = 0
						{
							bCreateNew = true;
						}
					}
					catch (Exception)
					{
						bCreateNew = true;
					}//catch
				}
				else
					bCreateNew = false;
			
			if (bCreateNew && m_DataValid.SiteValid)// need to create new Location record
			{
				// A user without the new-location privilege gets a warning, and the location is
				// marked invalid and selected for retyping.
				if (!WtPpcUtility.UserLoggedOn.CanNewLocation)
				{
					MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR,WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					m_DataValid.LocationValid = false;
					ToLocationEdit.SelectionStart = 0;
					ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
					ToLocationEdit.Focus();
				}
				else
				{
					DialogResult drPrompt = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if(drPrompt == DialogResult.Yes)
					{
						try
						{
							String strCreateNewLocationErrMsg = String.Empty;
							WtLocationRules ruLocation = new WtLocationRules(nSiteId, ToLocationEdit.Text.Trim());
							// CreateNew reports a failure either by returning false, with the
							// message placed in the ref string, or by throwing. Only the exception
							// path puts focus back in the location box.
							if (ruLocation.CreateNew(ref strCreateNewLocationErrMsg))
							{	
								m_DataValid.LocationValid = true;
								// Sets the current index to the location box before asking the
								// base form to move focus on.
								gnCurrentControl = 1;
								SetFocusOnNextAvailControl();
							}
							else
							{
								m_DataValid.LocationValid = false;
								WtMobileUtility.HandleException(strCreateNewLocationErrMsg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							}
						}
						catch (Exception ex)
						{
							m_DataValid.LocationValid = false;
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);

							ToLocationEdit.SelectionStart = 0;
							ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
							ToLocationEdit.Focus();
						}//catch
					}
					else
					{
						// Answering No leaves the location invalid and selects the text so it can
						// be corrected.
						m_DataValid.LocationValid = false;
						ToLocationEdit.SelectionStart = 0;
						ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
						ToLocationEdit.Focus();
					}
				}//else
			}
		}

		private void ToLocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 1;
		}

		private void AssetEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 2;
		}

		/// <summary>
		/// The lookup runs only when the box is not empty and no dialog is open. The flag and the
		/// three read-only boxes are cleared first, so a failed or denied lookup leaves them blank.
		/// The asset must both be found by SearchAsset and pass HasAccessTo before AssetValid is
		/// set.
		/// </summary>
		private void AssetEdit_LostFocus(object sender, System.EventArgs e)
		{

			if (!bInfoClicked && AssetEdit.Text.Trim().Length > 0)
			{
				m_DataValid.AssetValid = false;
				this.DescriptionTextLabel.Text = "";
				this.FromSiteEdit.Text = "";
				this.FromLocationEdit.Text = "";
				try
				{
					WtAsset wtAsset = new WtAsset();
					WtAssetRules wtAssetRule = new WtAssetRules();
					if (this.SearchAsset(wtAssetRule, this.AssetEdit, out wtAsset) && WtAssetRules.HasAccessTo(wtAsset.AssetId))
					{
						m_DataValid.AssetValid = true;
						this.DescriptionTextLabel.Text = wtAsset.AssetDescription;
                       
						//*** Retrieve the location info
						string InfoString = string.Empty, SiteNameAndLocation = string.Empty;
						// If the location details cannot be read, the method returns early.
						// AssetValid is already true at that point, but the from-site and
						// from-location boxes stay blank.
						if (!WtPpcUtility.GetLocation(wtAsset.LocationId, ref InfoString, ref SiteNameAndLocation))
							return;
						this.FromSiteEdit.Text = SiteNameAndLocation;
						this.FromLocationEdit.Text = InfoString;
					}

				}
				catch (System.Exception ex)
				{
					m_DataValid.AssetValid = false;
					// Database errors leave the asset invalid and show the exception text with the
					// DB error prefix.
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				}
			}
		}


		private void OKButton_Click(object sender, System.EventArgs e)
		{
            // Memory is logged around the click path only; the override can also be reached
            // through the base form.
            WtMobileUtility.GetDeviceMemory("start clicking ok buttons");
			this.ClickOKButton();
            WtMobileUtility.GetDeviceMemory("end clicking ok buttons");
		}

		protected override void ClickOKButton()
		{
            WtMobileUtility.GetDeviceMemory("start move assets", false);

            // Moving focus to OK fires the LostFocus handler of the edit box that had focus, so
            // its flag is up to date before the checks below read it.
            this.OKButton.Focus();
			//After move assets: A bug caused by the textbox lost focus event interrupting button click event handling.
			//Holds Enter key event handling, so can press Enter key again to activate the OK button
			if (m_DataValid.SiteValid)
			{
                
				if (m_DataValid.LocationValid)
				{
					if (m_DataValid.AssetValid)
					{
						bool bSuccessMove = false;

						// Both location ids are recomputed from the box texts. When they are
						// equal, the user is asked before moving the asset to where it already is,
						// and No is the default answer.
						int ToLocationId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
						int FromLocationId = WtPpcUtility.GetLocationId(FromSiteEdit.Text.Trim(), FromLocationEdit.Text);
						if (ToLocationId != FromLocationId ||
							ToLocationId == FromLocationId && MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_MOVE_SAME_LOCATION, this.Text, MessageBoxButtons.YesNo ,MessageBoxIcon.Question ,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{//** Ask user whether or not to proceed with the move - same location
						
                            WtAsset wtAsset = new WtAsset();
							WtAssetRules wtAssetRule = new WtAssetRules();
							// The asset is reloaded by its trimmed tag. If it cannot be found,
							// bSuccessMove stays false and the failure message is shown.
							if (wtAssetRule.GetAsset(this.AssetEdit.Text.Trim(), ref wtAsset))
							{
                                //Prompt user if this parent asset has WHOLE transaction flag ON
                                if (WtPpcUtility.LinkingOn && wtAsset.ParentID != 0 
                                    && WtAssetRules.IsParentAssetTransactAsWhole(wtAsset.ParentID, false))
                                {
                                    if (MessageBox.Show(string.Format(WtLanguageStrings.ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE, wtAsset.AssetTag), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        //Focus back the asset edit box after No
                                        AssetEdit.Focus();
                                        AssetEdit.SelectAll();
                                        // No cancels the whole move and leaves the tag selected
                                        // for editing.
                                        return;
                                    }
                                    // This runs before the transaction begins and is not given the
                                    // transaction.
                                    WtAssetRules.TurnOffTransactAsWholeForParents(wtAsset.ParentID, false);

                                }
                                
                                WtMoveRules wtMove = new WtMoveRules(wtAsset, ToLocationId);
								SqlCeTransaction myTransaction = WtPpcUtility.cn.BeginTransaction();
                                WtMobileUtility.GetDeviceMemory("start commit move", false);
								// CommitMove works inside the transaction. True commits the move
								// and false rolls it back.
								if (wtMove.CommitMove(myTransaction))
								{
									myTransaction.Commit();
									bSuccessMove = true;
								}
								else
								{
									myTransaction.Rollback();
								}
                                WtMobileUtility.GetDeviceMemory("end commit move", false);
							}
							if (bSuccessMove)
							{
								// The destination site is remembered as the default for the next
								// move and for new forms.
								if (this.ToSiteEdit.Text != WtPpcUtility.DefaultToSite)
								{
									WtPpcUtility.DefaultToSite = this.ToSiteEdit.Text;
								}
								// Only after a successful move are the fields reset and the upload
								// checker told that a transaction was committed.
								ResetFields();
                                WtUploadChecker.TransactionHasBeenCommitted();
							}
							else
							{
								WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_FAIL, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							}
						}
					}
					else //m_DataValid.AssetValid == false;
					{
						// The asset is checked last, so any site or location problem is reported
						// before an asset problem.
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ASSET_NOT_EXIST, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						AssetEdit.SelectionStart = 0;
						AssetEdit.SelectionLength = AssetEdit.Text.Length;
						AssetEdit.Focus();

					}
				}
				else //m_DataValid.LocationValid == false
				{
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					ToLocationEdit.SelectionStart = 0;
					ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
					ToLocationEdit.Focus();
				}//else
			}
			else
			{
				WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				ToSiteEdit.SelectionStart = 0;
				ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
				ToSiteEdit.Focus();
			}//else

            WtMobileUtility.GetDeviceMemory("end move assets", false);
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.ClickCancelButton();
		}

		/// <summary>
		/// Setting bInfoClicked first makes the LostFocus handlers that fire while the form closes
		/// skip their lookups and prompts, such as the offer to create a new location.
		/// </summary>
		protected override void ClickCancelButton()
		{
			this.bInfoClicked = true;
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Keeps the site text and SiteValid so that consecutive moves can reuse the same
		/// destination site. The location and asset are cleared only when their boxes are editable.
		/// After resetting gnCurrentControl to 0, the base form picks the next focused control.
		/// </summary>
		private void ResetFields()
		{
			if( !this.ToLocationEdit.ReadOnly )
			{
				ToLocationEdit.Text = "";
				m_DataValid.LocationValid = false;
			}
			if( !this.AssetEdit.ReadOnly )
			{
				AssetEdit.Text = "";
				m_DataValid.AssetValid = false;
			}
			DescriptionTextLabel.Text = "";
			FromSiteEdit.Text = "";
			FromLocationEdit.Text = "";
			gnCurrentControl = 0;
			SetFocusOnNextAvailControl();
		}
		#endregion
	}
}
