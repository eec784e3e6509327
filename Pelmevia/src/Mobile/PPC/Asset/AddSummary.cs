/*
 * Shows a summary of assets checked out to a customer and can print an asset-tag label for each
 * one. The form receives a list of asset ids in its constructor. When it loads, it localizes its
 * captions, enables printing only when labels can be printed, and fills a six-column list view by
 * looking up each asset and its site and location. Printing later reads the label values back out
 * of the list view cells, so the subitem order built in PopulateListView and the indices read in
 * PelmeviaPrinting must stay in step. Closing returns DialogResult.Cancel.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
	#region Namespace imports

	using System;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Data.SqlServerCe;
	using Microsoft.WindowsCE.Forms;
    
	using Pelmevia.Generated;
	using Pelmevia.Mobile.Resources;
	using Pelmevia.Mobile.Utility;
	using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.PPC.Asset.Rules;
    using Pelmevia.Mobile.PPC.Utility;
	using Pelmevia.Utility;

	#endregion Namespace imports

	public class AddSummary : System.Windows.Forms.Form
	{
		#region Windows Forms Designer private variables

		private Pelmevia.Mobile.CustomControl.ImageButton PrintButton;
		private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
		private System.Windows.Forms.ColumnHeader chSite;
		private System.Windows.Forms.ColumnHeader chItemId;
		private System.Windows.Forms.ColumnHeader chDescription;
		private System.Windows.Forms.ColumnHeader chLocation;
		private System.Windows.Forms.ColumnHeader chAssetNo;
        private System.Windows.Forms.ColumnHeader chSerialNumber;
		private System.Windows.Forms.ListView AssetListView;
		private System.Windows.Forms.Label ListHeaderLabel;
        /// <summary>
        /// Asset ids passed in by the caller. Each element is cast to int when the list is
        /// populated. The field holds the caller's ArrayList reference, so the list is read as it
        /// stands when the form loads.
        /// </summary>
        private ArrayList m_AssetList;

		#endregion Windows Forms Designer private variables

        /// <summary>
        /// Only stores the id list; nothing is looked up until the Load event runs
        /// PopulateListView.
        /// </summary>
        public AddSummary(ArrayList alAssets)
        {
            InitializeComponent();
            m_AssetList = alAssets;
        }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Forces a garbage collection after the base form has released its resources.
			GC.Collect();
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.PrintButton = new ImageButton();
            this.CloseButton = new ImageButton();
            this.ListHeaderLabel = new System.Windows.Forms.Label();
            this.chAssetNo = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chItemId = new System.Windows.Forms.ColumnHeader();
            this.chLocation = new System.Windows.Forms.ColumnHeader();
            this.chSerialNumber = new System.Windows.Forms.ColumnHeader();
            this.chSite = new System.Windows.Forms.ColumnHeader();
            this.AssetListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PrintButton.Location = new System.Drawing.Point(4, 265);
            this.PrintButton.Size = new System.Drawing.Size(32, 24);
            this.PrintButton.Text = "_Print";
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(204, 265);
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.Text = "_Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ListHeaderLabel
            // 
            this.ListHeaderLabel.Location = new System.Drawing.Point(8, 6);
            this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
            this.ListHeaderLabel.Text = "_Assets checked out to customer:";
            // 
            // chAssetNo
            // 
            this.chAssetNo.Text = "_Asset No";
            this.chAssetNo.Width = 68;
            // 
            // chDescription
            // 
            this.chDescription.Text = "_Description";
            this.chDescription.Width = 60;
            // 
            // chItemId
            // 
            this.chItemId.Text = "_Asset No";
            this.chItemId.Width = 68;
            // 
            // chLocation
            // 
            this.chLocation.Text = "_Asset No";
            this.chLocation.Width = 68;
            // 
            // chSerialNumber
            // 
            this.chSerialNumber.Text = "chSerialNumber";
            this.chSerialNumber.Width = 68;
            // 
            // chSite
            // 
            this.chSite.Text = "chSite";
            this.chSite.Width = 68;
            // 
            // AssetListView
            // 
            this.AssetListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AssetListView.Columns.Add(this.chAssetNo);
            this.AssetListView.Columns.Add(this.chDescription);
            this.AssetListView.Columns.Add(this.chItemId);
            this.AssetListView.Columns.Add(this.chSite);
            this.AssetListView.Columns.Add(this.chLocation);
            this.AssetListView.Columns.Add(this.chSerialNumber);
            this.AssetListView.FullRowSelect = true;
            this.AssetListView.Location = new System.Drawing.Point(8, 24);
            this.AssetListView.Size = new System.Drawing.Size(222, 241);
            this.AssetListView.View = System.Windows.Forms.View.Details;
            // 
            // AddSummary
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.AssetListView);
            this.Controls.Add(this.ListHeaderLabel);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (SystemSettings.Platform == WinCEPlatform.PocketPC)
                this.WindowState = FormWindowState.Maximized;
            this.ControlBox = false;
            this.Text = "_Check-out Summary";
            this.Load += new System.EventHandler(this.AddSummary_Load);
            this.ResumeLayout(false);

        }

		#endregion Windows Forms Designer generated code

		/// <summary>
		/// Runs in a fixed order: common form setup, captions, icons, the print button state, and
		/// the list last, so rows are added after the column headers are localized.
		/// </summary>
		private void AddSummary_Load(object sender, System.EventArgs e)
		{
			WtMobileUtility.InitializeForm(this);
			LoadLanguageStrings();
			LoadIcons();

			// Print stays disabled when label printing isn't available, so PrintButton_Click can
			// only be reached when CanPrintLabels returned true at load time.
			PrintButton.Enabled= WtPpcUtility.CanPrintLabels();
            
			PopulateListView();
		}

		/// <summary>
		/// Each column header first gets a built-in language string with colons removed, so a text
		/// like "Site:" becomes "Site". It is then overridden by the label stored for form 10201
		/// and the matching field name whenever Retrieve returns true.
		/// </summary>
		private void LoadLanguageStrings()
		{
			this.Text								= WtLanguageStrings.MOBILEASSET_PPC_ADD_SUMMARY_TITLE;
			ListHeaderLabel.Text					= WtLanguageStrings.MOBILEASSET_PPC_ADD_SUMMARY_LIST_HEADER;

			// One WtLabel keyed on form_id and field is reused for all six lookups; only Field
			// changes between retrievals.
			WtLabel label = new WtLabel();
			label.AddKeyField("form_id");
            label.FormId = 10201;
            
			label.AddKeyField("field");

			chAssetNo.Text							= WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_ASSET.Replace(":", "");
			// Any failure in a lookup is swallowed, which leaves the built-in text already
			// assigned on the line above.
			try{
				label.Field							= "asset_tag";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
					chAssetNo.Text					= label.Label.Replace(":", "");
				}
			}
			catch{}

			chDescription.Text						= WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DESC.Replace(":", "");
			try{
				label.Field							= "desc";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
					chDescription.Text				= label.Label.Replace(":", "");
				}
			}
			catch{}

			chItemId.Text							= WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_ITEM.Replace(":", "");
			try{
				label.Field							= "item_id";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
					chItemId.Text					= label.Label.Replace(":", "");
				}
			}
			catch{}

			chSite.Text								= WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_SITE.Replace(":", "");
			try{
				label.Field							= "site";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
					chSite.Text						= label.Label.Replace(":", "");
				}
			}
			catch{}

			
			chLocation.Text							= WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_LOCATION.Replace(":", "");
			try{
				label.Field							= "location";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
					chLocation.Text					= label.Label.Replace(":", "");
				}
			}
			catch{}

            chSerialNumber.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_SERIAL_NO.Replace(":", "");
			try{
				label.Field							= "serial_number";		
				if(label.Retrieve(WtPpcUtility.cn , null))
				{
                    chSerialNumber.Text = label.Label.Replace(":", "");
				}
			}
			catch{}

            
			PrintButton.ToolTip						= WtLanguageStrings.PRINT_BUTTON;
			CloseButton.ToolTip						= WtLanguageStrings.CLOSE_BUTTON;
		}

        private void LoadIcons()
		{
			PrintButton.Image = WtImage.Printer;
			CloseButton.Image = WtImage.Cancel;
		}

		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			// Nothing is printed for an empty list; the wait cursor is shown only while labels are
			// being sent.
			if(AssetListView.Items.Count > 0)
			{
				Cursor.Current = Cursors.WaitCursor;

				PelmeviaPrinting();

				Cursor.Current = Cursors.Default;
			}
		}

        /// <summary>
        /// Connects to the printer once and sends one filled AssetTag template per list row. Values
        /// are taken by subitem index: 0 tag, 1 description, 2 item number, 3 site, 4 location, 5
        /// serial number.
        /// </summary>
        private void PelmeviaPrinting()
		{
            try
            {
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    for (int x = 0; x < AssetListView.Items.Count; x++)
                    {
                        // A new template object is loaded and reloaded for each row before its
                        // placeholders are set.
                        WtPrinterZPLTemplate template = new WtPrinterZPLTemplate();
                        template.LoadTemplate(WtPrinterZPLTemplate.TemplateType.AssetTag);

                        template.Reload();

                        //Assign the template value
                        string assettag = AssetListView.Items[x].Text;
                        string desc = AssetListView.Items[x].SubItems[1].Text;
                        string itemid = AssetListView.Items[x].SubItems[2].Text;
                        string location = AssetListView.Items[x].SubItems[4].Text;
                        string serialno = AssetListView.Items[x].SubItems[5].Text;
                        string site = AssetListView.Items[x].SubItems[3].Text;

                        template.SetValue("#ASSETTAG#", assettag);
                        template.SetValue("#DESC#", desc);
                        template.SetValue("#ITEMID#", itemid);
                        template.SetValue("#LOCATION#", location);
                        template.SetValue("#SERIALNO#", serialno);
                        template.SetValue("#SITE#", site);

                        //Print
                        WtPrinterCommand.PrintWString(template.GetString(), template.GetString().Length);
                    }
                }
                else
                {
                    // A connect result of zero or less counts as no printer; returning here still
                    // runs the disconnect in the finally block.
                    MessageBox.Show(WtLanguageStrings.PRINTER_NOTFOUND_ITEMLABEL, this.Text);

                    return;
                }

			}
			catch(Exception e)
			{
				// The full exception is logged, and the user sees only its message. Printing stops
				// at the failing row.
				PelmeviaLogger.Log(WtLogLevel.Error, "AddSummary.PelmeviaPrinting(): " + e.ToString());
				string errMsg = WtLanguageStrings.MOBILEASSET_PPC_ERROR_PRINTING + "\n" + e.Message;
                MessageBox.Show(errMsg, this.Text);
			}
			finally
			{
				// Runs on every path: success, failure and the no-printer return.
				WtPrinterCommand.DisconnectPrinter();
			}

		
		}

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            // Reports Cancel to the caller whether or not any labels were printed.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Rebuilds the list from scratch with one row per id. The asset tag is the item text,
        /// followed by five subitems in column order.
        /// </summary>
        private void PopulateListView()
		{
			AssetListView.Items.Clear();

			try
			{
				//Loop through the AssetList and get info from the Asset table
				for(int i = 0;i < m_AssetList.Count ; i++)
				{
					// An element that isn't a boxed int makes this cast throw, which ends the
					// loop; rows already inserted stay in the list.
					WtAsset asset = WtAssetRules.GetAsset((int)m_AssetList[i]);

					ListViewItem item = new ListViewItem();
					item.SubItems.Add(asset.AssetDescription);
					item.SubItems.Add(asset.ItemNumber);

                    // Site and location start empty and stay that way unless GetLocation assigns
                    // them through its ref parameters.
                    string strSite = string.Empty;
                    string strLocation = string.Empty;
                    WtPpcUtility.GetLocation(asset.LocationId, ref strLocation, ref strSite);

					item.SubItems.Add(strSite);
                    item.SubItems.Add(strLocation);
                    item.SubItems.Add(asset.SerialNumber);
					item.Text = asset.AssetTag;

					// Inserting at index 0 puts each new row on top, so ids [5, 7, 9] are shown as
					// 9, 7, 5.
					AssetListView.Items.Insert(0, item);
				}

			}
			catch(Exception e)
			{
				// Failures go to the shared exception handler with the error title instead of
				// escaping from the Load handler.
				WtMobileUtility.HandleException(e.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
			}
		}
    }
}
