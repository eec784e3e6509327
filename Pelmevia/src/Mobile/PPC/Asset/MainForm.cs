/*
 * Runs the main menu screen of the mobile asset app. It builds a tappable list of asset operations
 * from the logged-on user's permissions and opens the matching modal form when a row is tapped.
 * Afterwards it may upload, then refreshes the upload menu and last-download link and resets the
 * lookup box. Rows and alListItem are filled in step, so a row's index yields its WtFormType.
 * Handlers open WtPpcUtility.cn when it is not open and close it again before returning. The order
 * is constructor, then Load, then the first Activated event, which checks the server version and
 * clock and may offer a full sync; Result tells the caller why the form closed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using System.Data.SqlServerCe;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the row icons loaded in InitializeComponent, at indexes 0 to 8. InitializeListView
		/// picks one per operation: new 0, edit/view 1, move 2, check-out 3, check-in 4, audit 5,
		/// dispose 6, maintenance 7, funding audit 8.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ColumnHeader columnHeader;
        private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ListView MainListView;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuAbout;

		/// <summary>
		/// One WtFormType per list row, added in the same order as MainListView.Items.
		/// MainListView_ItemActivate and CheckOutContextMenu_Popup read it by the focused item's
		/// index, so both collections must be cleared and filled together or taps open the wrong
		/// form.
		/// </summary>
		private System.Collections.ArrayList alListItem = new ArrayList();
		private System.Windows.Forms.TextBox tbAssetSearch;

		private ImageButton btnFind;
		private ClickableImage ClearTextButton;
		private ClickableLabel FindEdit_PlaceHolder;
		/// <summary>
		/// Guards FullSync against re-entry. A second call made while a sync is running returns at
		/// once.
		/// </summary>
		private bool m_bCurrentlySyncing;
		/// <summary>
		/// Counts Activated events, so the startup checks in MainForm_Activated run on the first
		/// activation only.
		/// </summary>
		private int m_nFormActivated;
		/// <summary>
		/// Set once CheckVersionAndTime gets a usable service time, so the clock warning is shown
		/// at most once per form instance.
		/// </summary>
		private bool m_bTimeHasBeenChecked;

		private System.Windows.Forms.MenuItem mnuDeviceInfo;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuUpload;
		private System.Windows.Forms.MenuItem mnuFullSync;
		private System.Windows.Forms.MenuItem mnuAutoUpload;
		private System.Windows.Forms.MenuItem mnuSwitchDb;
        private System.Windows.Forms.MenuItem mnuSwitchFilter;
        private System.Windows.Forms.MenuItem mnuSeparator1;
        private LinkLabel linkLastDnldTime;
        private MenuItem mnuSeparator2;
        private ContextMenu CheckContextMenu;
        private MenuItem mnuAdvancedOut;
        private MenuItem mnuQuickOut;
        private MenuItem mnuAdvancedIn;
        private MenuItem mnuQuickIn;

        /// <summary>
        /// Read by the caller after the form closes, to decide what to do next. The constructor
        /// sets CloseApp, and the menu, license and upgrade paths overwrite it just before calling
        /// Close.
        /// </summary>
        public enum MainFormResult
        {
            CloseApp,
            SwitchFilter,
            SwitchDatabase,
            CheckDeviceLicense,
            UpgradeApp
        }
		public MainFormResult Result
		{ get; set; }

		/// <summary>
		/// Lays out the controls, adjusts them for the device, clears memory logs and builds the
		/// list. Load and Activated do the rest of the startup later.
		/// </summary>
		public MainForm()
		{
            InitializeComponent();
            
            // Close database connection, so we can delete log files.
            if (WtPpcUtility.cn.State != ConnectionState.Closed) WtPpcUtility.cn.Close();
            
            // The MC9090 case moves the search row and the list up 24 pixels and makes the list 20
            // pixels taller. With the designer values the list goes from top 64 and height 205 to
            // top 40 and height 225. Pocket_PC and any other platform keep the designer layout.
            switch (WtMobileUtility.DevicePlatform)
			{
			case WtMobileDevices.Symbol_MC9090:
				MainListView.Top -= 24;
				MainListView.Height += 20;
				FindEdit_PlaceHolder.Top -= 24;
				tbAssetSearch.Top -= 24;
				ClearTextButton.Top -= 24;
                btnFind.Top -= 24;
				break;
			case WtMobileDevices.Pocket_PC:
				break;
			}
            
            // Delete memory log files to allow memory usage monitoring to operate smoothly
            // across multiple sessions
            try
            {
                // Any failure here is swallowed, so a problem with the log files never stops the
                // main form from opening.
                WtPpcUtility.DeleteMemoryLogFiles();
            }
            catch
            {                
            }
            

            
            // Default outcome, so closing the form by any path that does not set Result reports
            // CloseApp.
            Result = MainFormResult.CloseApp;
            m_bCurrentlySyncing = false;
            // Builds the rows now, before Load runs; FullSync callers call it again to rebuild
            // them.
            InitializeListView();
        }

        /// <summary>
        /// Initializes the main list view items
        /// </summary>
		private void InitializeListView()
		{
			// Opens WtPpcUtility.cn for the label lookups below; it is closed again at the end.
			// Each call builds the list from scratch, so it serves both the first fill and the
			// rebuild after a full sync.
			if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }
				
			ResourceManager rm = new ResourceManager(typeof(MainForm));
			columnHeader = new ColumnHeader();
			// One WtLabel serves every row. Its key is form_id plus field, and each block below
			// changes only Field before calling Retrieve. A true result supplies label.Label as
			// the row text. A false result or any exception falls back to the WtLanguageStrings
			// text, so a failed lookup still yields a labelled row.
			WtLabel label = new WtLabel();
			label.AddKeyField("form_id");
			label.FormId = 10200;
			label.AddKeyField("field");

			MainListView.BackColor = Color.WhiteSmoke;
			MainListView.Columns.Add(this.columnHeader);
			MainListView.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
			MainListView.FullRowSelect = true;
			MainListView.HeaderStyle = ColumnHeaderStyle.None;
			
			// Rows and alListItem are emptied together so their indexes stay paired. For example,
			// a user with only CanMove and CanAudit and linking off gets rows View, Move, Audit,
			// alListItem [Edit, Move, Audit], and tapping the third row opens Audit.
			if (MainListView.Items.Count > 0)
			{
				MainListView.Items.Clear();
			}
			alListItem.Clear();

			ListViewItem lvwItemNew;
			// Each operation row is added only when the logged-on user has the matching
			// permission. The edit/view row below is the exception.
			if (WtPpcUtility.UserLoggedOn.CanNewAsset) 
			{
				lvwItemNew = new ListViewItem();
				lvwItemNew.ImageIndex = 0;
				try
				{
					label.Field = "new asset";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemNew.Text = label.Label;
					}
					else
					{
						lvwItemNew.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_NEW_ASSET;
					}
				}
				catch
				{
					lvwItemNew.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_NEW_ASSET;
				}
				MainListView.Items.Add(lvwItemNew);
				alListItem.Add(WtFormType.New);
			}

			ListViewItem lvwItemEdit;
			// The edit/view row is added for every user. Without CanEditAsset it shows the "view
			// asset" text, but it still maps to WtFormType.Edit, so both versions open AssetList.
			if (WtPpcUtility.UserLoggedOn.CanEditAsset) 
			{
				lvwItemEdit = new ListViewItem();
				lvwItemEdit.ImageIndex = 1;
				try
				{
					label.Field = "edit asset";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemEdit.Text = label.Label;
					}
					else
					{
						lvwItemEdit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_EDIT_ASSET;
					}
				}
				catch
				{
					lvwItemEdit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_EDIT_ASSET;
				}
				MainListView.Items.Add(lvwItemEdit);
				alListItem.Add(WtFormType.Edit);
			}
			else
			{
				lvwItemEdit = new ListViewItem();
				lvwItemEdit.ImageIndex = 1;
				try
				{
					label.Field = "view asset";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemEdit.Text = label.Label;
					}
					else
					{
						lvwItemEdit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_VIEW_ASSET;
					}
				}
				catch
				{
					lvwItemEdit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_VIEW_ASSET;
				}
				MainListView.Items.Add(lvwItemEdit);
				alListItem.Add(WtFormType.Edit);
			}

			ListViewItem lvwItemMove;
			if (WtPpcUtility.UserLoggedOn.CanMove)
			{
				lvwItemMove = new ListViewItem();
				lvwItemMove.ImageIndex = 2;
				try
				{
					label.Field = "move";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemMove.Text = label.Label;
					}
					else
					{
						lvwItemMove.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MOVE_ASSET;
					}
				}
				catch
				{
					lvwItemMove.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MOVE_ASSET;
				}
				MainListView.Items.Add(lvwItemMove);
				alListItem.Add(WtFormType.Move);
			}

			ListViewItem lvwItemOut;
			if (WtPpcUtility.UserLoggedOn.CanCheckOut)
			{
				lvwItemOut = new ListViewItem();
				lvwItemOut.ImageIndex = 3;
				try
				{
					label.Field = "check-out";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemOut.Text = label.Label;
					}
					else
					{
						lvwItemOut.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKOUT_ASSET;
					}
				}
				catch
				{
					lvwItemOut.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKOUT_ASSET;
				}
				MainListView.Items.Add(lvwItemOut);
				alListItem.Add(WtFormType.Checkout);
			}

			ListViewItem lvwItemIn;
			if (WtPpcUtility.UserLoggedOn.CanCheckIn)
			{
				lvwItemIn = new ListViewItem();
				lvwItemIn.ImageIndex = 4;
				try
				{
					label.Field = "check-in";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemIn.Text = label.Label;
					}
					else
					{
						lvwItemIn.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKIN_ASSET;
					}
				}
				catch
				{
					lvwItemIn.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKIN_ASSET;
				}
				MainListView.Items.Add(lvwItemIn);
				alListItem.Add(WtFormType.Checkin);
			}

            ListViewItem lvwItemDispose;
            // Dispose is added before Audit, so the row order differs from the image index order:
            // the Dispose row uses image 6 and the Audit row uses image 5.
            if (WtPpcUtility.UserLoggedOn.CanDispose)
            {
                lvwItemDispose = new ListViewItem();
                lvwItemDispose.ImageIndex = 6;
                try
                {
                    label.Field = "dispose";
                    if (label.Retrieve(WtPpcUtility.cn, null))
                    {
                        lvwItemDispose.Text = label.Label;
                    }
                    else
                    {
                        lvwItemDispose.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_DISPOSE_ASSET;
                    }
                }
                catch
                {
                    lvwItemDispose.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_DISPOSE_ASSET;
                }
                MainListView.Items.Add(lvwItemDispose);
                alListItem.Add(WtFormType.Dispose);
            }

            ListViewItem lvwItemAudit;
			if (WtPpcUtility.UserLoggedOn.CanAudit)
			{
				lvwItemAudit = new ListViewItem();
				lvwItemAudit.ImageIndex = 5;
				try
				{
					label.Field = "audit";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemAudit.Text = label.Label;
					}
					else
					{
						lvwItemAudit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_AUDIT_ASSET;
					}
				}
				catch
				{
					lvwItemAudit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_AUDIT_ASSET;
				}
				MainListView.Items.Add(lvwItemAudit);
				alListItem.Add(WtFormType.Audit);

                // The funding audit row exists only when the user can audit and
                // WtPpcUtility.LinkingOn is true. It reuses the audit variable for a new item
                // mapped to GrantAudit.
                if (WtPpcUtility.LinkingOn)
                {
                    lvwItemAudit = new ListViewItem();
                    lvwItemAudit.ImageIndex = 8;
                    try
                    {
                        label.Field = "funding audit";

                        if (label.Retrieve(WtPpcUtility.cn, null))
                        {
                            lvwItemAudit.Text = label.Label;
                        }
                        else
                        {
                            lvwItemAudit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_AUDIT_ASSET;
                        }
                    }
                    catch
                    {
                        lvwItemAudit.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_AUDIT_ASSET;
                    }
                    MainListView.Items.Add(lvwItemAudit);
                    alListItem.Add(WtFormType.GrantAudit);
                }
			}

			ListViewItem lvwItemMaint;
			if (WtPpcUtility.UserLoggedOn.CanMaintenance)
			{
				lvwItemMaint = new ListViewItem();
				lvwItemMaint.ImageIndex = 7;
				try
				{
					label.Field = "maintenance";
					if (label.Retrieve(WtPpcUtility.cn, null))
					{
						lvwItemMaint.Text = label.Label;
					}
					else
					{
						lvwItemMaint.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MAINTENANCE;
					}
				}
				catch
				{
					lvwItemMaint.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MAINTENANCE;
				}
				MainListView.Items.Add(lvwItemMaint);
				alListItem.Add(WtFormType.Maint);
			}

            // Both views share one image list, and its size is set to 30 by 27 here, overriding
            // the 27 by 27 from InitializeComponent.
            MainListView.LargeImageList = imageList;
			MainListView.SmallImageList = imageList;
			imageList.ImageSize = new Size(30,27);

			this.columnHeader.Text = "";
			// The column takes 90% of the list's width using integer division. For example, 100
			// gives 100 / 10 * 9 = 90.
			this.columnHeader.Width = MainListView.ClientSize.Width / 10 * 9;

			// Closes WtPpcUtility.cn so the list build leaves it closed, as it was when the method
			// was entered from the constructor.
			if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close();}        
		}

		/// <summary>
		/// Disposes the form through the base class, then forces a garbage collection at once so
		/// the freed form's memory is reclaimed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            base.Dispose(disposing);
            GC.Collect();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainListView = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuAutoUpload = new System.Windows.Forms.MenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.MenuItem();
            this.mnuUpload = new System.Windows.Forms.MenuItem();
            this.mnuFullSync = new System.Windows.Forms.MenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.MenuItem();
            this.mnuSwitchDb = new System.Windows.Forms.MenuItem();
            this.mnuSwitchFilter = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuDeviceInfo = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuAdvancedOut = new System.Windows.Forms.MenuItem();
            this.mnuQuickOut = new System.Windows.Forms.MenuItem();
            this.mnuAdvancedIn = new System.Windows.Forms.MenuItem();
            this.mnuQuickIn = new System.Windows.Forms.MenuItem();
            this.CheckContextMenu = new System.Windows.Forms.ContextMenu();
            this.tbAssetSearch = new System.Windows.Forms.TextBox();
            this.btnFind = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ClearTextButton = new Pelmevia.Mobile.CustomControl.ClickableImage();
            this.FindEdit_PlaceHolder = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.linkLastDnldTime = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // MainListView
            // 
            this.MainListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.MainListView.Location = new System.Drawing.Point(8, 64);
            this.MainListView.Name = "MainListView";
            this.MainListView.Size = new System.Drawing.Size(222, 205);
            this.MainListView.TabIndex = 0;
            this.MainListView.View = System.Windows.Forms.View.Details;
            this.MainListView.ItemActivate += new System.EventHandler(this.MainListView_ItemActivate);
            this.MainListView.ContextMenu = this.CheckContextMenu;
            this.CheckContextMenu.Popup += new System.EventHandler(this.CheckOutContextMenu_Popup);
            // 
            // mnuAdvancedOut
            // 
            this.mnuAdvancedOut.Text = "*_Advanced";
            this.mnuAdvancedOut.Click += new System.EventHandler(this.mnuAdvancedOut_Click);
            // 
            // mnuQuickOut
            // 
            this.mnuQuickOut.Text = "*_Quick";
            this.mnuQuickOut.Click += new System.EventHandler(this.mnuQuickOut_Click);
            // 
            // mnuAdvancedIn
            // 
            this.mnuAdvancedIn.Text = "*_Advanced";
            this.mnuAdvancedIn.Click += new System.EventHandler(this.mnuAdvancedIn_Click);
            // 
            // mnuQuickIn
            // 
            this.mnuQuickIn.Text = "*_Quick";
            this.mnuQuickIn.Click += new System.EventHandler(this.mnuQuickIn_Click);
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(27, 27);
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuTools);
            this.mainMenu1.MenuItems.Add(this.mnuHelp);
            // 
            // mnuTools
            // 
            this.mnuTools.MenuItems.Add(this.mnuAutoUpload);
            this.mnuTools.MenuItems.Add(this.mnuSeparator1);
            this.mnuTools.MenuItems.Add(this.mnuUpload);
            this.mnuTools.MenuItems.Add(this.mnuFullSync);
            this.mnuTools.MenuItems.Add(this.mnuSeparator2);
            this.mnuTools.MenuItems.Add(this.mnuSwitchDb);
            this.mnuTools.MenuItems.Add(this.mnuSwitchFilter);
            this.mnuTools.Text = "_Tools";
            // 
            // mnuAutoUpload
            // 
            this.mnuAutoUpload.Text = "_AutoUpload";
            this.mnuAutoUpload.Click += new System.EventHandler(this.mnuAutoUpload_Click);
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.Text = "-";
            // 
            // mnuUpload
            // 
            this.mnuUpload.Text = "_UploadData";
            this.mnuUpload.Click += new System.EventHandler(this.mnuUpload_Click);
            // 
            // mnuFullSync
            // 
            this.mnuFullSync.Text = "_FullSync";
            this.mnuFullSync.Click += new System.EventHandler(this.mnuFullSync_Click);
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.Text = "-";
            // 
            // mnuSwitchDb
            // 
            this.mnuSwitchDb.Text = "_Repick DB";
            this.mnuSwitchDb.Click += new System.EventHandler(this.mnuSwitchDb_Click);
            // 
            // mnuSwitchFilter
            // 
            this.mnuSwitchFilter.Text = "_Repick Filter";
            this.mnuSwitchFilter.Click += new System.EventHandler(this.mnuSwitchFilter_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.MenuItems.Add(this.mnuDeviceInfo);
            this.mnuHelp.MenuItems.Add(this.mnuAbout);
            this.mnuHelp.Text = "_Help";
            // 
            // mnuDeviceInfo
            // 
            this.mnuDeviceInfo.Text = "_Device Info";
            this.mnuDeviceInfo.Click += new System.EventHandler(this.mnuDeviceInfo_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "_About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tbAssetSearch
            // 
            this.tbAssetSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbAssetSearch.Location = new System.Drawing.Point(10, 38);
            this.tbAssetSearch.Name = "tbAssetSearch";
            this.tbAssetSearch.Size = new System.Drawing.Size(168, 23);
            this.tbAssetSearch.TabIndex = 1;
            this.tbAssetSearch.TextChanged += new System.EventHandler(this.tbAssetSearch_TextChanged);
            this.tbAssetSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAssetSearch_KeyPress);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Image = null;
            this.btnFind.Location = new System.Drawing.Point(198, 35);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(26, 23);
            this.btnFind.TabIndex = 5;
            this.btnFind.Text = "btnFind";
            this.btnFind.ToolTip = "";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // ClearTextButton
            // 
            this.ClearTextButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ClearTextButton.FontName = "Tahoma";
            this.ClearTextButton.FontSize = 9;
            this.ClearTextButton.FontStyle = System.Drawing.FontStyle.Regular;
            this.ClearTextButton.ImageContent = null;
            this.ClearTextButton.Location = new System.Drawing.Point(178, 36);
            this.ClearTextButton.Name = "ClearTextButton";
            this.ClearTextButton.Size = new System.Drawing.Size(20, 20);
            this.ClearTextButton.TabIndex = 8;
            this.ClearTextButton.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.ClearTextButton.Visible = false;
            this.ClearTextButton.Click += new System.EventHandler(this.ClearTextButton_Click);
            // 
            // FindEdit_PlaceHolder
            // 
            this.FindEdit_PlaceHolder.BackColor = System.Drawing.SystemColors.Window;
            this.FindEdit_PlaceHolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FindEdit_PlaceHolder.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Italic);
            this.FindEdit_PlaceHolder.FontName = "Tahoma";
            this.FindEdit_PlaceHolder.FontSize = 9;
            this.FindEdit_PlaceHolder.FontStyle = System.Drawing.FontStyle.Regular;
            this.FindEdit_PlaceHolder.ForeColor = System.Drawing.Color.Silver;
            this.FindEdit_PlaceHolder.Location = new System.Drawing.Point(8, 35);
            this.FindEdit_PlaceHolder.Name = "FindEdit_PlaceHolder";
            this.FindEdit_PlaceHolder.Size = new System.Drawing.Size(191, 23);
            this.FindEdit_PlaceHolder.TabIndex = 10;
            this.FindEdit_PlaceHolder.TabStop = false;
            this.FindEdit_PlaceHolder.Text = "**Look up asset";
            this.FindEdit_PlaceHolder.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.FindEdit_PlaceHolder.Click += new System.EventHandler(this.FindEdit_PlaceHolder_Click);
            // 
            // linkLastDnldTime
            // 
            this.linkLastDnldTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLastDnldTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.linkLastDnldTime.ForeColor = System.Drawing.Color.Gray;
            this.linkLastDnldTime.Location = new System.Drawing.Point(8, 273);
            this.linkLastDnldTime.Name = "linkLastDnldTime";
            this.linkLastDnldTime.Size = new System.Drawing.Size(210, 16);
            this.linkLastDnldTime.TabIndex = 11;
            this.linkLastDnldTime.TabStop = false;
            this.linkLastDnldTime.Text = " ";
            this.linkLastDnldTime.Click += new System.EventHandler(this.linkLastDnldTime_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 298);
            this.Controls.Add(this.linkLastDnldTime);
            this.Controls.Add(this.FindEdit_PlaceHolder);
            this.Controls.Add(this.tbAssetSearch);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.ClearTextButton);
            this.Controls.Add(this.MainListView);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "** Mobile Asset";
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Finishes startup once the form loads. The steps run in order: hook the context-menu
		/// filter, open WtPpcUtility.cn, size and label the form, seed the next local IDs, read the
		/// saved check-in/out modes and upload state, then close WtPpcUtility.cn before the network
		/// and printer setup.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// MainEntry.ContextMenuMsgFilter is told to watch the list; its ContextMenuPop event
			// reaches ContextMenuMsgFilter_ContextMenuPop, which shows CheckContextMenu.
			MainEntry.ContextMenuMsgFilter.WatchControl(MainListView);
			MainEntry.ContextMenuMsgFilter.ContextMenuPop += new MouseEventHandler(ContextMenuMsgFilter_ContextMenuPop);

            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

            // initialize our form for the current screen size
		    WtMobileUtility.InitializeForm(this);
            LoadLanguageStrings();
            // A single tap raises ItemActivate, so one tap opens an operation.
            MainListView.Activation = ItemActivation.OneClick;

			// Needs WtPpcUtility.cn open, which the lines above guarantee; the ID queries all run
			// on it.
			RetrieveNextIDs();

            // Caches whether unsent transactions exist. ToggleMnuUpload, FullSync and the switch
            // handlers read this flag instead of asking MASync again.
            WtConfigData.IsSdfDirty = MASync.IsDirtyTransactionFile();

            // Only "Advanced" and "Quick" tick a menu item. Any other stored value leaves both
            // unticked, and tapping the check-out row then pops the menu so the user can choose.
            if (WtConfigData.CheckoutType.Equals("Advanced"))
            {
                mnuAdvancedOut.Checked = true;
            }
            else if (WtConfigData.CheckoutType.Equals("Quick"))
            {
                mnuQuickOut.Checked = true;
            }

            if (WtConfigData.CheckinType.Equals("Advanced"))
            {
                mnuAdvancedIn.Checked = true;
            }
            else if (WtConfigData.CheckinType.Equals("Quick"))
            {
                mnuQuickIn.Checked = true;
            }

            // When signatures are required the check-in/out choice menu is removed. ItemActivate
            // then always opens the advanced form.
            if (WtPpcUtility.RequireSignature.Equals("yes"))
            {
                this.MainListView.ContextMenu = null;
            }

            mnuAutoUpload.Checked = WtConfigData.AutoUpload;
			// Enables "upload" only when the cached dirty flag from the line above is true.
			ToggleMnuUpload();

			btnFind.Image = WtImage.Find;
            ClearTextButton.ResizeImageToFit = true;
			ClearTextButton.ImageContent = WtImage.ClearSearch;

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }

            // Runs after WtPpcUtility.cn is closed, so the network check and printer setup do not
            // run with it held open.
            MASync.OperationManager.InitialNetworkConnectionCheck();
            //Check the number of printer command and initialize
            WtPrinterCommand.InitPrinting();

            this.BringToFront();

            // Sets the normal cursor and hides it; later handlers show a wait cursor only while
            // they work.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
		}

		/// <summary>
		/// Runs the startup checks once, on the first activation; later activations only bump the
		/// counter. Activated also fires again when a modal form opened from here closes.
		/// </summary>
		private void MainForm_Activated(object sender, System.EventArgs e)
		{
		    try
		    {
		        ++m_nFormActivated;
		        if (m_nFormActivated == 1)
		        {
		            // A false result means an upgrade was fetched and the form is already closing,
		            // so the download prompt is skipped.
		            bool bContinue = CheckVersionAndTime();
		            if (bContinue)
		            {
		                // With true, CheckLastDownload may ask the user about a full sync; it
		                // returns true only if the user answers Yes to that prompt.
		                bool bDoDownload = CheckLastDownload(true);
		                if (bDoDownload)
		                {
		                    FullSync();
		                    // Rebuilds the rows after the sync, the same way the full-sync menu
		                    // and link handlers do.
		                    this.InitializeListView();
		                }
		            }
				}
			}
			catch (System.Exception ex)
			{
				// Failures in the startup checks are logged and not shown, so the user lands on
				// the usable menu.
				PelmeviaLogger.Log(WtLogLevel.error, "MainForm_Activated: " + ex.Message);
			}
		}



        /// <summary>
        /// Loads all the string needed for localization
        /// </summary>
		private void LoadLanguageStrings()
		{
			// Replaces the designer placeholder texts with localized ones; it is called from Load
			// after the form has been sized. The in and out Advanced/Quick items use the same two
			// strings.
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE;
			mnuAbout.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_ABOUT;
			mnuHelp.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_HELP;
			mnuDeviceInfo.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_DEVICE_INFO;
			mnuTools.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_TOOLS;
			mnuFullSync.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_FULLSYNC;
			mnuUpload.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_UPLOAD;
			mnuAutoUpload.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_AUTOUPLOAD;
			mnuSwitchDb.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_SWITCHDB;
            mnuSwitchFilter.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_MENU_SWITCHFILTER;
            mnuAdvancedOut.Text = WtLanguageStrings.MOBILEASSET_PPC_ADVANCED_CHECKOUT;
            mnuQuickOut.Text = WtLanguageStrings.MOBILEASSET_PPC_QUICK_CHECKOUT;
            mnuAdvancedIn.Text = WtLanguageStrings.MOBILEASSET_PPC_ADVANCED_CHECKOUT;
            mnuQuickIn.Text = WtLanguageStrings.MOBILEASSET_PPC_QUICK_CHECKOUT;
            FindEdit_PlaceHolder.Text = WtLanguageStrings.ASSET_LOOKUP_SEARCH_TEXT;
		}

	    private void MainListView_ItemActivate(object sender, System.EventArgs e)
		{
			// Opens WtPpcUtility.cn, then uses the focused row's index in alListItem to choose a
			// modal form, and disposes that form after it closes. Whatever the choice, the same
			// follow-up then runs: an optional upload, refreshing the upload menu, link and lookup
			// box, closing WtPpcUtility.cn and the license check.
			if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

			if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.New)
			{
				EditAsset frm = new EditAsset();
				frm.ShowDialog();
                ((Component)frm).Dispose();
            }
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Edit)
			{
				AssetList frm = new AssetList();
				frm.ShowDialog();
                ((Component)frm).Dispose();
            }
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Move)
			{
				MoveAsset frm = new MoveAsset();
				frm.ShowDialog();
                ((Component)frm).Dispose();
            }
            else if ((WtFormType)alListItem[MainListView.FocusedItem.Index] == WtFormType.Dispose)
            {
                DisposeAsset frm = new DisposeAsset();
                frm.ShowDialog();
                ((Component)frm).Dispose();
            }
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Checkout)
			{
                // Without required signatures, a stored CheckoutType of "Advanced" or "Quick"
                // opens the form in that mode straight away. Any other value pops CheckContextMenu
                // instead. With required signatures the advanced form (Quick = false) is always
                // used.
                if (!WtPpcUtility.RequireSignature.Equals("yes"))
                {
                    if (WtConfigData.CheckoutType.Equals("Advanced") || WtConfigData.CheckoutType.Equals("Quick"))
                    {
                        if (!WtConfigData.CheckoutType.Equals(""))
                        {
                            CheckOut frm = new CheckOut();

                            if (WtConfigData.CheckoutType.Equals("Quick"))
                            {
                                frm.Quick = true;
                            }
                            else
                            {
                                frm.Quick = false;
                            }

                            frm.ShowDialog();
                            ((Component)frm).Dispose();
                        }
                    }
                    else
                    {
                        // Places the menu at the pointer minus the list's location. A tap at (100,
                        // 150) with the list at (8, 64) shows it at (92, 86) in list coordinates.
                        // The chosen item's handler stores the mode for next time.
                        CheckContextMenu.Show(MainListView, new Point(MainForm.MousePosition.X - MainListView.Location.X, MainForm.MousePosition.Y - MainListView.Location.Y));
                    }
                }
                else
                {
                    CheckOut frm = new CheckOut();
                    frm.Quick = false;
                    frm.ShowDialog();
                    ((Component)frm).Dispose();
                }
			}
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Checkin)
			{
                // Same rules as check-out, using CheckinType and the CheckIn form.
                if (!WtPpcUtility.RequireSignature.Equals("yes"))
                {
                    if (WtConfigData.CheckinType.Equals("Advanced") || WtConfigData.CheckinType.Equals("Quick"))
                    {
                        if (!WtConfigData.CheckinType.Equals(""))
                        {
                            CheckIn frm = new CheckIn();

                            if (WtConfigData.CheckinType.Equals("Quick"))
                            {
                                frm.Quick = true;
                            }
                            else
                            {
                                frm.Quick = false;
                            }

                            frm.ShowDialog();
                            ((Component)frm).Dispose();
                        }
                    }
                    else
                    {
                        CheckContextMenu.Show(MainListView, new Point(MainForm.MousePosition.X - MainListView.Location.X, MainForm.MousePosition.Y - MainListView.Location.Y));
                    }
                }
                else
                {
                    CheckIn frm = new CheckIn();
                    frm.Quick = false;
                    frm.ShowDialog();
                    ((Component)frm).Dispose();
                }
				
			}
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Audit)
			{
				Audit frm = new Audit();
                frm.ShowDialog();
                ((Component)frm).Dispose();
            }
			else if ((WtFormType) alListItem[MainListView.FocusedItem.Index] == WtFormType.Maint)
			{
				Maint frm = new Maint();
				frm.ShowDialog();
                ((Component)frm).Dispose();
            }
            else if ((WtFormType)alListItem[MainListView.FocusedItem.Index] == WtFormType.GrantAudit)
            {
                GrantAudit frm = new GrantAudit();
                frm.ShowDialog();
                ((Component)frm).Dispose();
            }

            // Stays Fail when auto-upload is off. CheckDeviceLicense acts only on
            // DeviceLicenseFail, so Fail leads to no license action.
            MASync.UploadResult upResult = MASync.UploadResult.Fail;
			if (WtConfigData.AutoUpload)
			{
                upResult = MASync.Upload();
			}

			ToggleMnuUpload();
			// False means the link colour and text are refreshed without asking about a sync.
			CheckLastDownload(false);
			ResetAssetLookUp();

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }

            // Runs after WtPpcUtility.cn is closed, because a license failure closes the whole
            // form.
            CheckDeviceLicense(upResult);
		}

		/// <summary>
		/// Shows the about box modally and disposes it when it closes.
		/// </summary>
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			HelpAbout frm = new HelpAbout();
			frm.ShowDialog();
            ((Component)frm).Dispose();
        }

		/// <summary>
		/// Syncs and then rebuilds the rows with InitializeListView.
		/// </summary>
		private void mnuFullSync_Click(object sender, System.EventArgs e)
		{
			FullSync();
            InitializeListView();       // invalidate the mainform so it redraws images
		}

		/// <summary>
		/// Pending changes are uploaded first when the dirty flag is set. GetData runs only when
		/// nothing was pending or the upload succeeded, so a failed upload skips the download. The
		/// context menu is then reattached or removed by RequireSignature, and the link is
		/// refreshed.
		/// </summary>
		private void FullSync()
		{
			// The flag is cleared only at the end of the method.
			if (m_bCurrentlySyncing) { return; }
			m_bCurrentlySyncing = true;

			if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

			Cursor tmpCur = Cursor.Current;
			// The previous cursor is saved and put back once the sync steps finish.
			Cursor.Current = Cursors.Default;

            bool bContinue = true;
            MASync.UploadResult upResult = MASync.UploadResult.Fail;
            if (WtConfigData.IsSdfDirty)
			{
                upResult = MASync.Upload();
                bContinue = upResult == MASync.UploadResult.Success;
            }

            if (bContinue)
            {
                MASync.GetData(false);
            }

			if (WtPpcUtility.RequireSignature.Equals("yes"))
			{
				this.MainListView.ContextMenu = null;
			}
			else
			{
				this.MainListView.ContextMenu = this.CheckContextMenu;
			}

			CheckLastDownload(false);
			Cursor.Current = tmpCur;
			if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }

            // A device license failure closes the form here. The version and time check still runs
            // after it.
            CheckDeviceLicense(upResult);

            // Need to do after we close connection because we might call MessageBox() in CheckVersionAndTime
			CheckVersionAndTime();

            m_bCurrentlySyncing = false;
		}

        /// <summary>
        /// Remembers Advanced in WtConfigData.CheckoutType, so later taps on the check-out row open
        /// that mode directly. It ticks this item and unticks Quick so the pair acts like a radio
        /// choice, then opens the form. The follow-up matches ItemActivate, without the license
        /// check.
        /// </summary>
        private void mnuAdvancedOut_Click(object sender, System.EventArgs e)
        {
            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

            mnuAdvancedOut.Checked = true;
            mnuQuickOut.Checked = false;

            WtConfigData.CheckoutType = "Advanced";

            CheckOut frm = new CheckOut();
            frm.Quick = false;
            frm.ShowDialog();
            ((Component)frm).Dispose();

            if (WtConfigData.AutoUpload)
            {
                MASync.Upload();
            }

            ToggleMnuUpload();
            CheckLastDownload(false);
            ResetAssetLookUp();

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
        }

        /// <summary>
        /// Same as mnuAdvancedOut_Click, but stores "Quick" and opens the check-out form with Quick
        /// = true.
        /// </summary>
        private void mnuQuickOut_Click(object sender, System.EventArgs e)
        {
            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

            mnuQuickOut.Checked = true;
            mnuAdvancedOut.Checked = false;

            WtConfigData.CheckoutType = "Quick";

            CheckOut frm = new CheckOut();
            frm.Quick = true;
            frm.ShowDialog();
            ((Component)frm).Dispose();

            if (WtConfigData.AutoUpload)
            {
                MASync.Upload();
            }

            ToggleMnuUpload();
            CheckLastDownload(false);
            ResetAssetLookUp();

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
        }

        /// <summary>
        /// Check-in version of mnuAdvancedOut_Click: stores "Advanced" in CheckinType and opens
        /// CheckIn with Quick = false.
        /// </summary>
        private void mnuAdvancedIn_Click(object sender, System.EventArgs e)
        {
            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

            mnuAdvancedIn.Checked = true;
            mnuQuickIn.Checked = false;

            WtConfigData.CheckinType = "Advanced";

            CheckIn frm = new CheckIn();
            frm.Quick = false;
            frm.ShowDialog();
            ((Component)frm).Dispose();

            if (WtConfigData.AutoUpload)
            {
                MASync.Upload();
            }

            ToggleMnuUpload();
            CheckLastDownload(false);
            ResetAssetLookUp();

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
        }

        /// <summary>
        /// Check-in version of mnuQuickOut_Click: stores "Quick" in CheckinType and opens CheckIn
        /// with Quick = true.
        /// </summary>
        private void mnuQuickIn_Click(object sender, System.EventArgs e)
        {
            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

            mnuQuickIn.Checked = true;
            mnuAdvancedIn.Checked = false;

            WtConfigData.CheckinType = "Quick";

            CheckIn frm = new CheckIn();
            frm.Quick = true;
            frm.ShowDialog();
            ((Component)frm).Dispose();

            if (WtConfigData.AutoUpload)
            {
                MASync.Upload();
            }

            ToggleMnuUpload();
            CheckLastDownload(false);
            ResetAssetLookUp();

            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
        }

        private void mnuAutoUpload_Click(object sender, System.EventArgs e)
		{
			// Flips the tick and stores the new state. ItemActivate, the check-in/out handlers and
			// the asset lookup read WtConfigData.AutoUpload after each operation.
			bool bNewState = !mnuAutoUpload.Checked;
			mnuAutoUpload.Checked =  bNewState;
			WtConfigData.AutoUpload = bNewState;
		}

		/// <summary>
		/// With no pending changes the form closes at once with SwitchFilter. With pending changes
		/// the user must confirm an upload, and only a successful one lets the switch go ahead.
		/// </summary>
		private void mnuSwitchFilter_Click(object sender, System.EventArgs e)
		{
			bool bContinue = true;
            MASync.UploadResult upResult = MASync.UploadResult.Fail;

            if (WtConfigData.IsSdfDirty)
			{
				DialogResult dr =  MessageBox.Show(WtLanguageStrings.IPSYNC_SWITCH_FILTER_UPLOAD_FIRST, this.Text, MessageBoxButtons.OKCancel,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

				if (dr == DialogResult.OK)
				{
					if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }
                    upResult = MASync.Upload();
					// Only a successful upload lets the filter switch go ahead; else CheckDeviceLicense runs.
					bContinue = (upResult == MASync.UploadResult.Success);

                    if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
				}
				else
				{
					// Cancel keeps the form open. upResult is still Fail, so the license check
					// below does nothing.
					bContinue = false;
				}
			}

			if (bContinue)
			{
                Result = MainFormResult.SwitchFilter;
				this.Close();
			}
            else
            {
                CheckDeviceLicense(upResult);
            }
		}

		/// <summary>
		/// Same flow as mnuSwitchFilter_Click, but with the database prompt and the SwitchDatabase
		/// result.
		/// </summary>
		private void mnuSwitchDb_Click(object sender, System.EventArgs e)
		{
			bool bContinue = true;
            MASync.UploadResult upResult = MASync.UploadResult.Fail;
			if (WtConfigData.IsSdfDirty)
			{
				DialogResult dr =  MessageBox.Show(WtLanguageStrings.IPSYNC_SWITCH_DB_UPLOAD_FIRST, this.Text, MessageBoxButtons.OKCancel,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

				if (dr == DialogResult.OK)
				{
					if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }
                    upResult = MASync.Upload();
					// Only a successful upload lets the database switch go ahead; else CheckDeviceLicense runs.
					bContinue = (upResult == MASync.UploadResult.Success);

                    if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
				}
				else
				{
					bContinue = false;
				}
			}
			if (bContinue)
			{
                Result = MainFormResult.SwitchDatabase;
                this.Close();
			}
            else
            {
                CheckDeviceLicense(upResult);
            }

		}

        /// <summary>
        /// Only DeviceLicenseFail has an effect: it logs, sets Result to CheckDeviceLicense and
        /// closes the form. Success, Fail and any other result are ignored.
        /// </summary>
        private void CheckDeviceLicense(MASync.UploadResult upResult)
        {
            if (upResult == MASync.UploadResult.DeviceLicenseFail)
            {
                PelmeviaLogger.Log(WtLogLevel.warn, "MainForm DeviceLicenseFail.. go to Login screen");
                Result = MainFormResult.CheckDeviceLicense;
                this.Close();
            }
        }

		private void ToggleMnuUpload()
		{
			// Reflects WtConfigData.IsSdfDirty as it stands at this call, so it is called again
			// after each operation and upload.
			mnuUpload.Enabled = WtConfigData.IsSdfDirty;
		}

		/// <summary>
		/// Uploads on request, then refreshes the menu state and closes WtPpcUtility.cn before a
		/// possible license close.
		/// </summary>
		private void mnuUpload_Click(object sender, System.EventArgs e)
		{
			if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }
		    MASync.UploadResult upResult = MASync.Upload();
			ToggleMnuUpload();
            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }

            CheckDeviceLicense(upResult);
		}

        private void linkLastDnldTime_Click(object sender, System.EventArgs e)
        {
            // An underlined font is the overdue marker set by CheckLastDownload. When the link is
            // regular, a click does nothing.
            if (linkLastDnldTime.Font.Style == FontStyle.Underline)
            {
                FullSync();
                this.InitializeListView();       // invalidate the mainform so it redraws images
            }
        }

        /// <summary>
        /// Does nothing and returns false unless WtConfigData.LastDownload holds a DateTime. It is
        /// overdue once now passes the last download plus WtPpcUtility.PromptFullSyncTime minutes:
        /// with a download at 08:00 and 120 minutes, 10:01 counts as overdue. Overdue makes the
        /// link red and underlined; otherwise it turns regular and grey.
        /// </summary>
        private bool CheckLastDownload(bool bFirstTime)
        {
            if (WtConfigData.LastDownload is DateTime)
            {
                DateTime dtLastDnld = (DateTime)WtConfigData.LastDownload;
                int nMinutes = WtPpcUtility.PromptFullSyncTime;

                if (DateTime.Now > dtLastDnld.AddMinutes(nMinutes))
                {
                    System.Drawing.Font font = new Font(linkLastDnldTime.Font.Name, linkLastDnldTime.Font.Size, FontStyle.Underline);
                    linkLastDnldTime.Font = font;
                    linkLastDnldTime.ForeColor = Color.Red;

                    // Only the first-time call asks the user, and the prompt defaults to No
                    // (Button2). Only a Yes returns true; all other paths return false.
                    if (bFirstTime)
                    {
                        DialogResult dr = MessageBox.Show(
                            String.Format(WtLanguageStrings.MOBILEASSET_PPC_ASK_FULL_SYNC, WtPpcUtility.MinutesToString(WtPpcUtility.PromptFullSyncTime)), this.Text, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.Yes)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    System.Drawing.Font font = new Font(linkLastDnldTime.Font.Name, linkLastDnldTime.Font.Size, FontStyle.Regular);
                    linkLastDnldTime.Font = font;
                    linkLastDnldTime.ForeColor = SystemColors.ControlDark;
                }
                // The desktop LinkLabel draws its link in LinkColor, not in ForeColor as the device's does.
                linkLastDnldTime.LinkColor = linkLastDnldTime.ForeColor;
                // The link text is rebuilt on every call that has a date: the localized prefix,
                // then the short date and short time of the last download.
                linkLastDnldTime.Text = WtLanguageStrings.MOBILEASSET_PPC_LAST_DOWNLOAD + dtLastDnld.ToShortDateString() + " " + dtLastDnld.ToShortTimeString();
            }

            return false;
        }

        /// <summary>
        /// Returns false only when a newer version's package was fetched and the form is closing
        /// with UpgradeApp. Every other outcome, caught exceptions included, returns true. The
        /// version check runs on each call; the clock check runs until a usable service time is
        /// obtained once.
        /// </summary>
        private bool CheckVersionAndTime()
        {
            PelmeviaLogger.Log(WtLogLevel.normal, "Enter CheckVersionAndTime");
            Cursor tmpCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (MASync.IsAssetServiceReady())
                {
                    string strLatestVersion = MASync.AssetService.GetLatestMobileVersion(MASync.ConnectionToken);
                    if (!string.IsNullOrEmpty(strLatestVersion))
                    {
                        Version dLatestVersion = null;
                        Version dCurVersion = null;
                        try
                        {
                            // Versions are compared as versions (e.g. 7.1.3). Any parse failure leaves
                            // the value null, and the test below then skips the upgrade.
                            dLatestVersion = new Version(strLatestVersion);
                            PelmeviaLogger.Log(WtLogLevel.normal, "Latest Version: " + dLatestVersion);
                            dCurVersion = new Version(WtLanguageStrings.APPLICATION_VERSIONNUMBER);
                            PelmeviaLogger.Log(WtLogLevel.normal, "Current Version: " + dCurVersion);
                        }
                        catch
                        {
                        }

                        // Version compares each component as a number: latest "7.2" against
                        // current "7.10" gives 2 < 10 in the minor part, so no upgrade is offered.
                        if (dLatestVersion != null && dCurVersion != null && dLatestVersion > dCurVersion)
                        {
                            Cursor.Current = Cursors.Default;
							MessageBox.Show(String.Format(WtLanguageStrings.MOBILEASSET_PPC_DOWNLOAD_CAB, dCurVersion, dLatestVersion), this.Text);
                            // Pending transactions are uploaded before the package download,
                            // opening WtPpcUtility.cn just for that and closing it again.
                            if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }
                            if (MASync.IsDirtyTransactionFile())
                            {
                                MASync.Upload();
                            }
                            if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
                            // If the package cannot be fetched, the method falls through to the
                            // clock check and returns true.
                            if (MASync.GetCABFile())
                            {
                                // app should upgrade
                                this.Result = MainFormResult.UpgradeApp;
                                this.Close();
                                return false;
                            }
                        }
                    }

                    if (!m_bTimeHasBeenChecked)
                    {
                        DateTime dtService = MASync.GetServiceTime();
                        // DateTime.MinValue counts as no answer, and the check is retried on the
                        // next call. The warning fires when service and device differ by more than
                        // 24 hours either way: 49 hours warns, 23 hours does not.
                        if (dtService > DateTime.MinValue)
                        {
                            m_bTimeHasBeenChecked = true;
                            if (Math.Abs((dtService - DateTime.Now).TotalHours) > 24)
                            {
                                Cursor.Current = Cursors.Default;
                                MessageBox.Show(String.Format(WtLanguageStrings.MOBILEASSET_PPC_FIX_DATETIME, dtService.ToShortDateString(), DateTime.Now.ToShortDateString()), this.Text);
                            }
                        }
                    }
                }                    
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "CheckVersionAndTime(): " + ex.Message);
            }
            // Restores the cursor after a success or a caught failure. The upgrade path returns
            // earlier.
            Cursor.Current = tmpCur;

            return true;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // True lets AssetLookUpSearch fall back to the search form when nothing matches.
            AssetLookUpSearch(true);
        }

        private void tbAssetSearch_TextChanged(object sender, EventArgs e)
        {
            // The clear button is shown whenever the box has text and hidden when it is empty, so
            // clearing the text also hides it.
            if (ClearTextButton.Visible == false && tbAssetSearch.Text.Length > 0)
            {
                ClearTextButton.Visible = true;
            }
            else if (tbAssetSearch.Text.Length == 0)
            {
                ClearTextButton.Visible = false;
            }
        }

        private void ClearTextButton_Click(object sender, EventArgs e)
        {
            // Clear the search edit
            tbAssetSearch.Text = "";
			// Setting Text to empty raises TextChanged, which hides this button; focus returns to
			// the box for new input.
			tbAssetSearch.Focus();
        }

        private void FindEdit_PlaceHolder_Click(object sender, EventArgs e)
        {
            // The grey placeholder sits over the text box. Clicking it blanks it, sends it behind
            // and disables it, so taps reach the box. ResetAssetLookUp puts it back.
            FindEdit_PlaceHolder.Text = "";
            FindEdit_PlaceHolder.SendToBack();
            FindEdit_PlaceHolder.Enabled = false;
            tbAssetSearch.Focus();
        }

        private void tbAssetSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) searches without the search-form fallback, unlike the Find
            // button.
            if (e.KeyChar == 13)
            {
                AssetLookUpSearch(false);
            }
        }

        /// <summary>
        /// Empties the box and brings the placeholder back on top with its text; it is called after
        /// every operation that ends here.
        /// </summary>
        private void ResetAssetLookUp()
        {
            tbAssetSearch.Text = "";
            FindEdit_PlaceHolder.Text = WtLanguageStrings.ASSET_LOOKUP_SEARCH_TEXT;
            FindEdit_PlaceHolder.Enabled = true;
            FindEdit_PlaceHolder.BringToFront();
        }

        /// <summary>
        /// Text that is empty or only spaces returns before any cursor or WtPpcUtility.cn change.
        /// GetAssetOrSerial reports through eMatchType whether the text matched an asset, one
        /// serial or several serials. Only the several-serials case asks the user to pick. From the
        /// Find button, a miss then opens SearchForm, and Cancel there ends the search quietly. A
        /// miss from the Enter key shows the not-found message.
        /// </summary>
        private void AssetLookUpSearch(bool bFindClicked)
        {
            string strSearch = tbAssetSearch.Text.Trim();
            if (string.IsNullOrEmpty(strSearch)) { return; }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            try
            {
                if (WtPpcUtility.cn.State != ConnectionState.Open) { WtPpcUtility.cn.Open(); }

                WtAsset asset = new WtAsset();                
                WtAssetRules assetRules = new WtAssetRules();
                bool bMatchFound = false;
                WtAssetRules.MatchType eMatchType = WtAssetRules.MatchType.MatchNone;
                asset = assetRules.GetAssetOrSerial(strSearch, ref eMatchType);

                // Several assets share this serial, so the user picks one. Cancel leaves
                // bMatchFound false, and from the Find button the fallback search form below opens
                // next.
                if (eMatchType == WtAssetRules.MatchType.MatchSerialMultipleAssets)
                {
                    SearchForm frmSearch = new SearchForm(strSearch, WtObjectType.Asset);
                    if (frmSearch.ShowDialog() == DialogResult.OK)
                    {
                        asset = new WtAsset();
                        bMatchFound = assetRules.GetAsset(frmSearch.SelectedValue, ref asset);
                    }
                }
                else if (eMatchType == WtAssetRules.MatchType.MatchSerialOneAsset)
                {
                    bMatchFound = true;
                }
                else if (eMatchType == WtAssetRules.MatchType.MatchAsset)
                {
                    bMatchFound = true;
                }
                
                // For example, the Enter key with no match skips this block and shows the
                // not-found message. The Find button with no match opens SearchForm first.
                if (!bMatchFound && bFindClicked)
                {
                    SearchForm frmSearch = new SearchForm(strSearch, WtObjectType.Asset);

                    if (frmSearch.ShowDialog() == DialogResult.OK)
                    {
                        strSearch = frmSearch.SelectedValue;
                        bMatchFound = true;
                        asset = assetRules.GetAssetOrSerial(strSearch, ref eMatchType);
                        // The picked value is searched again, and the asset it returns is what
                        // AssetLookup receives.
                        frmSearch.Dispose();
                    }
                    else
                    {
                        // This early return does its own cleanup; the finally block repeats it,
                        // and the State checks make the second close a no-op.
                        frmSearch.Dispose();
                        Cursor.Current = Cursors.Default;
                        Cursor.Hide();
                        if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
                        return;
                    }
                }

                // Both checks are needed: a match type can be reported while the returned asset is
                // null, and that case falls to the not-found message.
                if (bMatchFound && asset != null)
                {
                    AssetLookup frm = new AssetLookup(asset);
                    frm.ShowDialog();
                    frm.Dispose();

                    // The follow-up is the same as after the operation forms: optional upload,
                    // menu and link refresh, and a reset of the lookup box.
                    if (WtConfigData.AutoUpload)
                    {
                        MASync.Upload();
                    }

                    ToggleMnuUpload();
                    CheckLastDownload(false);
                    ResetAssetLookUp();
                }
                else
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ASSET_NOT_EXIST, this.Text);
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text. The finally block still restores the cursor and
                // closes WtPpcUtility.cn.
                PelmeviaLogger.Log(WtLogLevel.error, "MainForm.AssetLookUpSearch(): " + ex.ToString());
            }
            finally
            {

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                if (WtPpcUtility.cn.State != ConnectionState.Closed) { WtPpcUtility.cn.Close(); }
            }
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

		/// <summary>
		/// Seeds each WtPpcUtility next-ID from the lowest ID in its local table. A negative
		/// minimum is kept as is, for example notes with minimum -5 give NextNoteID -5. A minimum
		/// of 0 or more, a result without exactly one row, or any failure, such as a value
		/// Int32.Parse rejects, gives 0. WtPpcUtility.cn must already be open.
		/// </summary>
		private void RetrieveNextIDs()
		{
			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("locations");
				sqlSelect.AddSelectColumn("Min(location_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextLocationID = nID;
					}
					else
					{
						WtPpcUtility.NextLocationID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextLocationID = 0;
				}
			}
			catch (Exception )
			{
				WtPpcUtility.NextLocationID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("assets");
				sqlSelect.AddSelectColumn("Min(asset_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextAssetID = nID;
					}
					else
					{
						WtPpcUtility.NextAssetID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextAssetID = 0;
				}
			}
			catch (Exception)
			{
				WtPpcUtility.NextAssetID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				// The minimum of items.item_id goes into WtPpcUtility.NextAssetTypeID.
				sqlSelect.AddFromTable("items");
				sqlSelect.AddSelectColumn("Min(item_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextAssetTypeID = nID;
					}
					else
					{
						WtPpcUtility.NextAssetTypeID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextAssetTypeID = 0;
				}
			}
			catch (Exception)
			{
				WtPpcUtility.NextAssetTypeID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("manufacturers");
				sqlSelect.AddSelectColumn("Min(manufacturer_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextManufacturerID = nID;
					}
					else
					{
						WtPpcUtility.NextManufacturerID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextManufacturerID = 0;
				}
			}
			catch (Exception)
			{
				WtPpcUtility.NextManufacturerID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("maintenance_types");
				sqlSelect.AddSelectColumn("Min(maintenance_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextMaintenanceID = nID;
					}
					else
					{
						WtPpcUtility.NextMaintenanceID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextMaintenanceID = 0;
				}
			}
			catch (Exception)
			{
				WtPpcUtility.NextMaintenanceID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("notes");
				sqlSelect.AddSelectColumn("Min(note_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextNoteID = nID;
					}
					else
					{
						WtPpcUtility.NextNoteID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextNoteID = 0;
				}
			}
			catch (Exception)
			{
				WtPpcUtility.NextNoteID = 0;
			}

			try
			{
				Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
				sqlSelect.AddFromTable("asset_picture");
				sqlSelect.AddSelectColumn("Min(picture_id) AS ID");
				Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

				if (results.GetRowCount() == 1)
				{
					int nID = Int32.Parse(results.GetValueAsString("ID", 0));
					if (nID < 0)
					{
						WtPpcUtility.NextPictureID = nID;
					}
					else
					{
						WtPpcUtility.NextPictureID = 0;
					}
				}
				else
				{
					WtPpcUtility.NextPictureID = 0;
				}
			}
			catch (Exception )
			{
				WtPpcUtility.NextPictureID = 0;
			}

            // Populate the next signature ID to use from the local DB
            try
            {
                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                sqlSelect.AddFromTable("signature");
                sqlSelect.AddSelectColumn("Min(signature_id) AS ID");
                Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

                if (results.GetRowCount() == 1)
                {
                    int nID = Int32.Parse(results.GetValueAsString("ID", 0));
                    if (nID < 0)
                    {
                        WtPpcUtility.NextSignatureID = nID;
                    }
                    else
                    {
                        WtPpcUtility.NextSignatureID = 0;
                    }
                }
                else
                {
                    WtPpcUtility.NextSignatureID = 0;
                }
            }
            catch (Exception)
            {
                WtPpcUtility.NextSignatureID = 0;
            }

            // Populate the next DCF Value ID to use from the local DB
            try
            {
                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                sqlSelect.AddFromTable("DCF_value");
                sqlSelect.AddSelectColumn("Min(DCF_value_id) AS ID");
                Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

                if (results.GetRowCount() == 1)
                {
                    int nID = Int32.Parse(results.GetValueAsString("ID", 0));
                    if (nID < 0)
                    {
                        WtPpcUtility.NextDCFValueID = nID;
                    }
                    else
                    {
                        WtPpcUtility.NextDCFValueID = 0;
                    }
                }
                else
                {
                    WtPpcUtility.NextDCFValueID = 0;
                }
            }
            catch (Exception)
            {
                WtPpcUtility.NextDCFValueID = 0;
            }

            // Customers, employees, departments and suppliers made on the device count down the
            // same way, so a restart does not hand out an ID that is still waiting to upload.
            WtPpcUtility.NextCustomerID = GetLowestNegativeID("customers", "customer_id");
            WtPpcUtility.NextEmployeeID = GetLowestNegativeID("employees", "employee_id");
            WtPpcUtility.NextDepartmentID = GetLowestNegativeID("departments", "department_id");
            WtPpcUtility.NextSupplierID = GetLowestNegativeID("suppliers", "supplier_id");
        }

        /// <summary>
        /// The lowest ID of the table when it is negative, else 0 (also for an empty table or a
        /// failed query).
        /// </summary>
        private int GetLowestNegativeID(string sTable, string sIdColumn)
        {
            // Same rule as the blocks in RetrieveNextIDs, done in one expression. Math.Min turns
            // -7 into -7 and 12 into 0. There is no row-count check: any exception, from reading
            // row 0 or from parsing, returns 0. The table and column names are put straight into
            // the SQL text.
            try
            {
                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                sqlSelect.AddFromTable(sTable);
                sqlSelect.AddSelectColumn("Min(" + sIdColumn + ") AS ID");
                Pelmevia.DataAccess.SqlCe.WtSqlResults results = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);
                return Math.Min(Int32.Parse(results.GetValueAsString("ID", 0)), 0);
            }
            catch (Exception)
            {
                return 0;
            }
        }

		private void mnuStartSync_Click(object sender, System.EventArgs e)
		{
			// Starts the program with the "/remote" argument.
			StartSync(true);
		}

		/// <summary>
		/// Starts the program at the fixed path, adding the argument only when asked, and blocks
		/// this thread in WaitForExit until it ends. Any exception is shown in a message box.
		/// </summary>
		private void StartSync(bool bWithParameter)
		{
			try
			{
				//Launch the utility
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = @"\Windows\Repllog.exe";
				if (bWithParameter)
				{
					p.StartInfo.Arguments = "/remote";
				}
				p.Start();
				p.WaitForExit();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Shows the device information form modally and disposes it when it closes.
		/// </summary>
		private void mnuDeviceInfo_Click(object sender, System.EventArgs e)
		{
			DeviceInfo frm = new DeviceInfo();
			frm.ShowDialog();
            ((Component)frm).Dispose();
        }

        private void CheckOutContextMenu_Popup(object sender, System.EventArgs e)
        {
            // The menu is emptied and refilled on each popup from the row focused in the ListView
            // that raised it. A check-out row gets the out pair, a check-in row gets the in pair,
            // and any other row gets an empty menu.
            CheckContextMenu.MenuItems.Clear();

            if ((WtFormType)alListItem[((ListView)((ContextMenu)sender).SourceControl).FocusedItem.Index] == WtFormType.Checkout)
            {
                CheckContextMenu.MenuItems.Add(mnuAdvancedOut);
                CheckContextMenu.MenuItems.Add(mnuQuickOut);
            }
            else if ((WtFormType)alListItem[((ListView)((ContextMenu)sender).SourceControl).FocusedItem.Index] == WtFormType.Checkin)
            {
                CheckContextMenu.MenuItems.Add(mnuAdvancedIn);
                CheckContextMenu.MenuItems.Add(mnuQuickIn);
            }
        }

        private void ContextMenuMsgFilter_ContextMenuPop(object sender, MouseEventArgs e)
        {
            // Reacts only to MainListView. The menu is placed 40 pixels up and left of the
            // reported point, relative to the list: a point at (120, 200) with the list at (8, 64)
            // gives (72, 96).
            if (sender == MainListView)
            {
                CheckContextMenu.Show(MainListView, new Point(e.X - MainListView.Location.X - 40, e.Y - MainListView.Location.Y - 40));
            }
        }
	}
}
