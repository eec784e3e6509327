/*
 * Runs a handheld dialog that creates a new item record from an item ID and optional details such
 * as class, category, manufacturer, supplier, checkout duration and lead time. When each key field
 * loses focus, the code checks what was typed against the local database and records the result in
 * the m_DataValid flags; for manufacturer and supplier it can also offer to create the missing
 * record. The OK action reads those flags in a fixed order, then enforces fields marked required,
 * and only then calls WtItemRules.CreateNew and WtDCFRules.AddGlobalField before closing with
 * DialogResult.OK. The bInfoClicked flag, set by the Cancel action, stops the focus handlers from
 * running lookups or prompts while the form closes.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Drawing;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.CustomControl;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// The dialog result is set to OK only after both the item insert and the global field step
	/// succeed, and to Cancel by the Cancel action.
	/// </summary>
	public class NewItem : ScannableBaseForm
	{	
		////////////////////////////////////////////////////////////////////////
		// Class Stucture 
		////////////////////////////////////////////////////////////////////////
		protected struct DataValid 
		{
			/// <summary>
			/// ItemValid starts false and the other flags start true, so an empty optional field
			/// never blocks OK, but a missing or duplicate item ID always does.
			/// </summary>
			public bool ItemValid; 
			public bool ManufacturerValid; 
			public bool DurationValid;
			public bool SupplierValid;
			public bool LeadTimeValid;
		}
		
		////////////////////////////////////////////////////////////////////////
		// Variables 
		////////////////////////////////////////////////////////////////////////
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Label ClassLabel;
		private System.Windows.Forms.Label CategoryLabel;
		private System.Windows.Forms.Label ManufacturerLabel;
		private System.Windows.Forms.Label ModelNoLabel;		
		private ImageButton OKButton;
		private ImageButton CloseButton;
		private System.Windows.Forms.TextBox ItemEdit;
		private System.Windows.Forms.Label ItemLabel;
		private System.Windows.Forms.TextBox DescriptionEdit;
		private System.Windows.Forms.TextBox ManufacturerEdit;
		private System.Windows.Forms.TextBox ModelNoEdit;
		private System.Windows.Forms.ComboBox ClassCombo;
		private System.Windows.Forms.ComboBox CategoryCombo;
		private System.Windows.Forms.TextBox CODurationEdit;
		private System.Windows.Forms.Label CODurationLabel;

		/// <summary>
		/// Set to true only by ClickCancelButton; while it is true, every LostFocus handler except
		/// the empty-ID check returns without a lookup, prompt or refocus.
		/// </summary>
		private bool bInfoClicked = false;

		/// <summary>
		/// Each flag is written only by its field's LostFocus handler or by NewItem_Load, and is
		/// read only by ClickOKButton.
		/// </summary>
		private DataValid m_DataValid;

		/// <summary>
		/// A caller can set this before showing the form to prefill the item ID; NewItem_Load
		/// copies it into ItemEdit only when it is non-empty.
		/// </summary>
		public string ItemNumber
		{
			set { m_sItemNumber = value; }
			get { return m_sItemNumber; }
		}
		private string m_sItemNumber = string.Empty;


		private System.Windows.Forms.Label SupplierLabel;
		private System.Windows.Forms.TextBox SupplierEdit;
		private System.Windows.Forms.Label LeadTimeLabel;
		private System.Windows.Forms.TextBox LeadTimeEdit;
		private ImageButton ManufacturerInfoLabel;
		private ImageButton SupplierInfoLabel;
		private Label CODMinuteLabel;
		private Label LTMinuteLabel;
		
		public NewItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The item ID is the one field that must prove itself unique before OK can succeed, so
			// it starts invalid; the rest start valid because leaving them blank is accepted.
			m_DataValid.ItemValid = false;
			m_DataValid.ManufacturerValid = true;
			m_DataValid.DurationValid = true;
			m_DataValid.SupplierValid = true;
			m_DataValid.LeadTimeValid = true;
		}

		#region Disposing the class
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			base.Dispose(disposing);
			// Forces a collection right after the base class releases the form's controls.
			GC.Collect();
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
			this.OKButton = new ImageButton();
			this.CloseButton = new ImageButton();
			this.ItemEdit = new System.Windows.Forms.TextBox();
			this.ItemLabel = new System.Windows.Forms.Label();
			this.DescriptionEdit = new System.Windows.Forms.TextBox();
			this.ManufacturerEdit = new System.Windows.Forms.TextBox();
			this.ModelNoEdit = new System.Windows.Forms.TextBox();
			this.ClassCombo = new System.Windows.Forms.ComboBox();
			this.CategoryCombo = new System.Windows.Forms.ComboBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.ClassLabel = new System.Windows.Forms.Label();
			this.CategoryLabel = new System.Windows.Forms.Label();
			this.ManufacturerLabel = new System.Windows.Forms.Label();
			this.ModelNoLabel = new System.Windows.Forms.Label();
			this.CODurationEdit = new System.Windows.Forms.TextBox();
			this.CODurationLabel = new System.Windows.Forms.Label();
			this.SupplierLabel = new System.Windows.Forms.Label();
			this.SupplierEdit = new System.Windows.Forms.TextBox();
			this.LeadTimeLabel = new System.Windows.Forms.Label();
			this.LeadTimeEdit = new System.Windows.Forms.TextBox();
			this.ManufacturerInfoLabel = new ImageButton();
			this.SupplierInfoLabel = new ImageButton();
			this.CODMinuteLabel = new System.Windows.Forms.Label();
			this.LTMinuteLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.OKButton.Location = new System.Drawing.Point(168, 265);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(32, 24);
			this.OKButton.TabIndex = 19;
			this.OKButton.Text = "_OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(204, 265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(32, 24);
			this.CloseButton.TabIndex = 21;
			this.CloseButton.Text = "_Cancel";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ItemEdit
			// 
			this.ItemEdit.Location = new System.Drawing.Point(104, 8);
			this.ItemEdit.Name = "ItemEdit";
			this.ItemEdit.Size = new System.Drawing.Size(104, 23);
			this.ItemEdit.TabIndex = 1;
			this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
			this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ItemEdit.LostFocus += new System.EventHandler(this.ItemEdit_LostFocus);
			// 
			// ItemLabel
			// 
			this.ItemLabel.Location = new System.Drawing.Point(8, 8);
			this.ItemLabel.Name = "ItemLabel";
			this.ItemLabel.Size = new System.Drawing.Size(88, 20);
			this.ItemLabel.Text = "_Item ID:";
			// 
			// DescriptionEdit
			// 
			this.DescriptionEdit.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.DescriptionEdit.Location = new System.Drawing.Point(104, 32);
			this.DescriptionEdit.Name = "DescriptionEdit";
			this.DescriptionEdit.Size = new System.Drawing.Size(104, 21);
			this.DescriptionEdit.TabIndex = 3;
			this.DescriptionEdit.GotFocus += new System.EventHandler(this.DescriptionEdit_GotFocus);
			this.DescriptionEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// ManufacturerEdit
			// 
			this.ManufacturerEdit.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.ManufacturerEdit.Location = new System.Drawing.Point(104, 104);
			this.ManufacturerEdit.Name = "ManufacturerEdit";
			this.ManufacturerEdit.Size = new System.Drawing.Size(104, 21);
			this.ManufacturerEdit.TabIndex = 9;
			this.ManufacturerEdit.GotFocus += new System.EventHandler(this.ManufacturerEdit_GotFocus);
			this.ManufacturerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ManufacturerEdit.LostFocus += new System.EventHandler(this.ManufacturerEdit_LostFocus);
			// 
			// ModelNoEdit
			// 
			this.ModelNoEdit.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.ModelNoEdit.Location = new System.Drawing.Point(104, 127);
			this.ModelNoEdit.Name = "ModelNoEdit";
			this.ModelNoEdit.Size = new System.Drawing.Size(104, 21);
			this.ModelNoEdit.TabIndex = 11;
			this.ModelNoEdit.GotFocus += new System.EventHandler(this.ModelNoEdit_GotFocus);
			this.ModelNoEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// ClassCombo
			// 
			this.ClassCombo.Location = new System.Drawing.Point(104, 56);
			this.ClassCombo.Name = "ClassCombo";
			this.ClassCombo.Size = new System.Drawing.Size(104, 23);
			this.ClassCombo.TabIndex = 5;
			this.ClassCombo.SelectedIndexChanged += new System.EventHandler(this.ClassCombo_SelectedIndexChanged);
			this.ClassCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ClassCombo.GotFocus += new System.EventHandler(this.ClassCombo_GotFocus);
			// 
			// CategoryCombo
			// 
			this.CategoryCombo.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.CategoryCombo.Location = new System.Drawing.Point(104, 80);
			this.CategoryCombo.Name = "CategoryCombo";
			this.CategoryCombo.Size = new System.Drawing.Size(104, 21);
			this.CategoryCombo.TabIndex = 7;
			this.CategoryCombo.SelectedIndexChanged += new System.EventHandler(this.CategoryCombo_SelectedIndexChanged);
			this.CategoryCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.CategoryCombo.GotFocus += new System.EventHandler(this.CategoryCombo_GotFocus);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 32);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
			this.DescriptionLabel.Text = "_Description:";
			// 
			// ClassLabel
			// 
			this.ClassLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClassLabel.Location = new System.Drawing.Point(8, 56);
			this.ClassLabel.Name = "ClassLabel";
			this.ClassLabel.Size = new System.Drawing.Size(88, 20);
			this.ClassLabel.Text = "_Class:";
			// 
			// CategoryLabel
			// 
			this.CategoryLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CategoryLabel.Location = new System.Drawing.Point(8, 80);
			this.CategoryLabel.Name = "CategoryLabel";
			this.CategoryLabel.Size = new System.Drawing.Size(88, 20);
			this.CategoryLabel.Text = "_Category:";
			// 
			// ManufacturerLabel
			// 
			this.ManufacturerLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ManufacturerLabel.Location = new System.Drawing.Point(8, 104);
			this.ManufacturerLabel.Name = "ManufacturerLabel";
			this.ManufacturerLabel.Size = new System.Drawing.Size(88, 20);
			this.ManufacturerLabel.Text = "_Manufacturer:";
			// 
			// ModelNoLabel
			// 
			this.ModelNoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ModelNoLabel.Location = new System.Drawing.Point(8, 127);
			this.ModelNoLabel.Name = "ModelNoLabel";
			this.ModelNoLabel.Size = new System.Drawing.Size(88, 20);
			this.ModelNoLabel.Text = "_Model #:";
			// 
			// CODurationEdit
			// 
			this.CODurationEdit.Location = new System.Drawing.Point(104, 173);
			this.CODurationEdit.Name = "CODurationEdit";
			this.CODurationEdit.Size = new System.Drawing.Size(64, 23);
			this.CODurationEdit.TabIndex = 15;
			this.CODurationEdit.GotFocus += new System.EventHandler(this.CODurationEdit_GotFocus);
			this.CODurationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.CODurationEdit.LostFocus += new System.EventHandler(this.CODurationEdit_LostFocus);
			// 
			// CODurationLabel
			// 
			this.CODurationLabel.Location = new System.Drawing.Point(8, 173);
			this.CODurationLabel.Name = "CODurationLabel";
			this.CODurationLabel.Size = new System.Drawing.Size(88, 20);
			this.CODurationLabel.Text = "_C.O. Duration:";
			// 
			// SupplierLabel
			// 
			this.SupplierLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SupplierLabel.Location = new System.Drawing.Point(8, 150);
			this.SupplierLabel.Name = "SupplierLabel";
			this.SupplierLabel.Size = new System.Drawing.Size(88, 20);
			this.SupplierLabel.Text = "_Supplier:";
			// 
			// SupplierEdit
			// 
			this.SupplierEdit.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular);
			this.SupplierEdit.Location = new System.Drawing.Point(104, 150);
			this.SupplierEdit.Name = "SupplierEdit";
			this.SupplierEdit.Size = new System.Drawing.Size(104, 21);
			this.SupplierEdit.TabIndex = 13;
			this.SupplierEdit.GotFocus += new System.EventHandler(this.SupplierEdit_GotFocus);
			this.SupplierEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SupplierEdit.LostFocus += new System.EventHandler(this.SupplierEdit_LostFocus);
			// 
			// LeadTimeLabel
			// 
			this.LeadTimeLabel.Location = new System.Drawing.Point(8, 198);
			this.LeadTimeLabel.Name = "LeadTimeLabel";
			this.LeadTimeLabel.Size = new System.Drawing.Size(88, 20);
			this.LeadTimeLabel.Text = "_Lead Time";
			// 
			// LeadTimeEdit
			// 
			this.LeadTimeEdit.Location = new System.Drawing.Point(104, 198);
			this.LeadTimeEdit.Name = "LeadTimeEdit";
			this.LeadTimeEdit.Size = new System.Drawing.Size(64, 23);
			this.LeadTimeEdit.TabIndex = 17;
			this.LeadTimeEdit.GotFocus += new System.EventHandler(this.LeadTimeEdit_GotFocus);
			this.LeadTimeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.LeadTimeEdit.LostFocus += new System.EventHandler(this.LeadTimeEdit_LostFocus);
			// 
			// ManufacturerInfoLabel
			//             
			this.ManufacturerInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ManufacturerInfoLabel.Location = new System.Drawing.Point(210, 104);
			this.ManufacturerInfoLabel.Name = "ManufacturerInfoLabel";
			this.ManufacturerInfoLabel.Size = new System.Drawing.Size(24, 21);
			this.ManufacturerInfoLabel.TabIndex = 22;
			this.ManufacturerInfoLabel.TabStop = false;
			this.ManufacturerInfoLabel.Click += new System.EventHandler(this.ManufacturerInfoLabel_Click);
			// 
			// SupplierInfoLabel
			// 
			this.SupplierInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SupplierInfoLabel.Location = new System.Drawing.Point(210, 150);
			this.SupplierInfoLabel.Name = "SupplierInfoLabel";
			this.SupplierInfoLabel.Size = new System.Drawing.Size(24, 21);
			this.SupplierInfoLabel.TabIndex = 23;
			this.SupplierInfoLabel.TabStop = false;
			this.SupplierInfoLabel.Click += new System.EventHandler(this.SupplierInfoLabel_Click);
			// 
			// CODMinuteLabel
			// 
			this.CODMinuteLabel.Location = new System.Drawing.Point(172, 176);
			this.CODMinuteLabel.Name = "CODMinuteLabel";
			this.CODMinuteLabel.Size = new System.Drawing.Size(66, 20);
			this.CODMinuteLabel.Text = "_(Minutes)";
			// 
			// LTMinuteLabel
			// 
			this.LTMinuteLabel.Location = new System.Drawing.Point(172, 198);
			this.LTMinuteLabel.Name = "LTMinuteLabel";
			this.LTMinuteLabel.Size = new System.Drawing.Size(66, 20);
			this.LTMinuteLabel.Text = "_(Minutes)";
			// 
			// NewItem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.LTMinuteLabel);
			this.Controls.Add(this.CODMinuteLabel);
			this.Controls.Add(this.SupplierInfoLabel);
			this.Controls.Add(this.ManufacturerInfoLabel);
			this.Controls.Add(this.LeadTimeLabel);
			this.Controls.Add(this.LeadTimeEdit);
			this.Controls.Add(this.SupplierLabel);
			this.Controls.Add(this.SupplierEdit);
			this.Controls.Add(this.ItemLabel);
			this.Controls.Add(this.ItemEdit);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.DescriptionEdit);
			this.Controls.Add(this.ClassLabel);
			this.Controls.Add(this.ClassCombo);
			this.Controls.Add(this.CategoryLabel);
			this.Controls.Add(this.CategoryCombo);
			this.Controls.Add(this.ManufacturerLabel);
			this.Controls.Add(this.ManufacturerEdit);
			this.Controls.Add(this.ModelNoLabel);
			this.Controls.Add(this.ModelNoEdit);
			this.Controls.Add(this.CODurationLabel);
			this.Controls.Add(this.CODurationEdit);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewItem";
			this.Text = "_New Item";
			if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}
			this.Load += new System.EventHandler(this.NewItem_Load);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Fills the inherited ControlList that the base form navigates with gnCurrentControl and
		/// SetFocusOnNextAvailControl; ItemEdit is entry 0, the position NewItem_Load sets before
		/// focusing it, and the add order defines the order in which focus advances.
		/// </summary>
		private void InitializeControlArray()
		{
			// Clearing first keeps the list from growing if this runs again on the same form.
			ControlList.Clear();

			// Every entry is enabled and unpinned, so all nine input controls take part in
			// navigation.
			WtControl objControl = new WtControl();
			objControl.ControlObj = ItemEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);

			objControl = new WtControl();
			objControl.ControlObj = DescriptionEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);

			objControl = new WtControl();
			objControl.ControlObj = ClassCombo;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);

			objControl = new WtControl();
			objControl.ControlObj = CategoryCombo;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);

			objControl = new WtControl();
			objControl.ControlObj = ManufacturerEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);

			objControl = new WtControl();
			objControl.ControlObj = ModelNoEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);
			
			objControl = new WtControl();
			objControl.ControlObj = SupplierEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);
			
			objControl = new WtControl();
			objControl.ControlObj = CODurationEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);
			
			objControl = new WtControl();
			objControl.ControlObj = LeadTimeEdit;
			objControl.CtlEnabled = true;
			objControl.CtlPinned = false;
			ControlList.Add(objControl);
		}

		////////////////////////////////////////////////////////////////////////
		// Events
		////////////////////////////////////////////////////////////////////////
		private void NewItem_Load(object sender, System.EventArgs e)
		{
			// Check whether or not user has privilege to create new item (asset type).
			if (!WtPpcUtility.UserLoggedOn.CanNewAssetType	)
			{
				// Users without the new-item privilege get a warning and the form closes before
				// any strings, lists or controls are loaded.
				MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_ASSET_TYPE_ERROR, 
					WtLanguageStrings.MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE,
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				this.Close();
				return;
			}

			// Base form setup runs before the control list and label texts are built on top of it.
			WtMobileUtility.InitializeForm(this);
			
			// populate the array that will contain the objects
			InitializeControlArray();					
			
			// Required for Windows MultiLanguage Support
			LoadLanguageStrings();

			// Load Icons
			LoadIcons();

			// Classes and categories are filled from existing item rows, so the combos offer only
			// values already in use, plus a New entry when privileges allow.
			LoadClasses();
			
			LoadCategory();

			// A prefilled ID is shown but not checked here; ItemValid stays false until ItemEdit
			// loses focus, which ClickOKButton forces by focusing the OK button first.
			if (m_sItemNumber.Length > 0)
				ItemEdit.Text = m_sItemNumber;

			// Clear data before showing new asset information.
			CODurationEdit.Text = "";
			// The numeric fields are cleared and their flags reset so that a blank duration and
			// lead time count as valid.
			m_DataValid.DurationValid = true;
			
			LeadTimeEdit.Text = "";
			m_DataValid.LeadTimeValid = true;

			// Puts the navigation position on the item ID, matching the focus call that follows.
			gnCurrentControl = 0;
			ItemEdit.Focus();
		}

		/// <summary>
		/// Replaces each label caption with a database-configured text when one exists and stores
		/// that field's required marker in the label's Tag, which IsValid reads later.
		/// </summary>
		private void LoadLanguageStrings()
		{
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_TITLE;
		
			// The same lookup object is reused for every field: form id and field are its key
			// fields, and only Field changes between lookups.
			WtLabel objWtLabel = new WtLabel();
			objWtLabel.AddKeyField("form_id");
			objWtLabel.FormId = 10201;
			objWtLabel.AddKeyField("field");

			try
			{
				// ItemLabel gets only its text from the lookup, not a required marker; the item ID
				// is enforced through ItemValid instead.
				objWtLabel.Field = "item_id";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					ItemLabel.Text = objWtLabel.Label;
				}
				else
				{
					// Tag "0" is the fallback for a lookup miss or failure; IsValid only enforces
					// a field whose Tag reads "T", so a fallback label is never required.
					ItemLabel.Tag = "0";
					ItemLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_ITEM;
				}
			}
			catch (Exception)
			{
				ItemLabel.Tag = "0";
				ItemLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_ITEM;
			}
			
			try
			{
				objWtLabel.Field = "description";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					DescriptionLabel.Text = objWtLabel.Label;
					// A successful lookup copies the stored Required value into Tag, which makes
					// the field mandatory when that value is "T".
					DescriptionLabel.Tag = objWtLabel.Required;
				}
				else
				{
					DescriptionLabel.Tag = "0";
					DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_DESC;
				}
			}
			catch (Exception)
			{
				DescriptionLabel.Tag = "0";
				DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_DESC;
			}

			try
			{
				objWtLabel.Field = "class_name";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					ClassLabel.Text = objWtLabel.Label;
					ClassLabel.Tag = objWtLabel.Required;
				}
				else
				{
					ClassLabel.Tag = "0";
					ClassLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_CLASS;
				}
			}
			catch (Exception)
			{
				ClassLabel.Tag = "0";
				ClassLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_CLASS;
			}
			
			try
			{
				objWtLabel.Field = "category";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					CategoryLabel.Text = objWtLabel.Label;
					CategoryLabel.Tag = objWtLabel.Required;
				}
				else
				{
					CategoryLabel.Tag = "0";
					CategoryLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_CATEGORY;
				}
			}
			catch (Exception)
			{
				CategoryLabel.Tag = "0";
				CategoryLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_CATEGORY;
			}
			
			try
			{
				objWtLabel.Field = "manufacturer";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					ManufacturerLabel.Text = objWtLabel.Label;
					ManufacturerLabel.Tag = objWtLabel.Required;
				}
				else
				{
					ManufacturerLabel.Tag = "0";
					ManufacturerLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_MFG;
				}
			}
			catch (Exception)
			{
				ManufacturerLabel.Tag = "0";
				ManufacturerLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_MFG;
			}
			
			try
			{
				objWtLabel.Field = "model";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					ModelNoLabel.Text = objWtLabel.Label;
					ModelNoLabel.Tag = objWtLabel.Required;
				}
				else
				{
					ModelNoLabel.Tag = "0";
					ModelNoLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_MODEL;
				}
			}
			catch (Exception)
			{
				ModelNoLabel.Tag = "0";
				ModelNoLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_MODEL;
			}
			
			try
			{
				objWtLabel.Field = "checkout_duration";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					CODurationLabel.Text = objWtLabel.Label;
					CODurationLabel.Tag = objWtLabel.Required;
				}
				else
				{
                    CODurationLabel.Tag = "0";
					CODurationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_DURATION;
				}
			}
			catch (Exception)
			{
                CODurationLabel.Tag = "0";
				CODurationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_DURATION;
			}
			
			try
			{
				objWtLabel.Field = "supplier_number";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					SupplierLabel.Text = objWtLabel.Label;
					SupplierLabel.Tag = objWtLabel.Required;
				}
				else
				{
					SupplierLabel.Tag = "0";
					SupplierLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER;
				}
			}
			catch (Exception)
			{
				SupplierLabel.Tag = "0";
				SupplierLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER;
			}
			
			try
			{
				objWtLabel.Field = "lead_time";
				if (objWtLabel.Retrieve(WtPpcUtility.cn))
				{
					LeadTimeLabel.Text = objWtLabel.Label;
					LeadTimeLabel.Tag = objWtLabel.Required;
				}
				else
				{
					LeadTimeLabel.Tag = "0";
					LeadTimeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LEAD_TIME;
				}
			}
			catch (Exception)
			{
				LeadTimeLabel.Tag = "0";
				LeadTimeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LEAD_TIME;
			}
			
			// Both minute suffix labels share one localized string because duration and lead time
			// are entered in the same unit.
			CODMinuteLabel.Text = WtLanguageStrings.LABEL_MINUTE;
			LTMinuteLabel.Text = WtLanguageStrings.LABEL_MINUTE;

			// Ok & Cancel Button Tooltips
			OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
			CloseButton.ToolTip = WtLanguageStrings.CANCEL_BUTTON;
		}

        /// <summary>
        /// One find bitmap is shared by the manufacturer and supplier search buttons; OK and Cancel
        /// get the save and cancel images.
        /// </summary>
        private void LoadIcons()
        {
            Bitmap bmpFind = WtImage.Find;
            this.ManufacturerInfoLabel.Image = bmpFind;
            this.SupplierInfoLabel.Image = bmpFind;

            this.OKButton.Image = WtImage.Save;
            this.CloseButton.Image = WtImage.Cancel;
        }

		/// <summary>
		/// Rebuilds the class list: a New entry at index 0 when the user may create classes, then
		/// every distinct class value found in items.
		/// </summary>
		private void LoadClasses()
		{
			ClassCombo.Items.Clear();
			// ClassCombo_SelectedIndexChanged opens the create dialog when this entry is picked,
			// and inserts the new value at index 1, just after it.
			if (WtPpcUtility.UserLoggedOn.CanNewDepreciationClass)
			{
				ClassCombo.Items.Add(WtLanguageStrings.NEW);
			}

			try
			{
				// Runs a DISTINCT select of the class column over the items table; if the query
				// throws, the error is swallowed and the combo keeps only the optional New entry.
				WtSqlSelect objSqlCommand = new WtSqlSelect();
				objSqlCommand.AddFromTable("items");
                objSqlCommand.AddSelectColumn("class");
				objSqlCommand.Distinct = true;
				WtSqlResults objResult = objSqlCommand.ExecuteSql(WtPpcUtility.cn);
				if (objResult.GetRowCount() > 0)
				{
					for (int i = 0; i < objResult.GetRowCount(); i++)
					{
						ClassCombo.Items.Add(objResult.GetValueAsString("class", i));
					}
				}
			}
			catch(Exception) {}
		}
		
		/// <summary>
		/// Builds the category list the same way as LoadClasses, but reads the category column and
		/// gates the New entry on CanNew rather than on the class privilege.
		/// </summary>
		private void LoadCategory()
		{
			CategoryCombo.Items.Clear();
			// The New entry sits at index 0, which is why CategoryCombo_SelectedIndexChanged
			// inserts new values at index 1.
			if (WtPpcUtility.UserLoggedOn.CanNew)
			{
				CategoryCombo.Items.Add(WtLanguageStrings.NEW);
			}

			try
			{
				WtSqlSelect objSqlCommand = new WtSqlSelect();
				objSqlCommand.AddFromTable("items");
				objSqlCommand.AddSelectColumn("category");
				objSqlCommand.Distinct = true;
				WtSqlResults objResult = objSqlCommand.ExecuteSql(WtPpcUtility.cn);
				if(objResult.GetRowCount() > 0 )
				{
					for(int i = 0; i < objResult.GetRowCount() ; i ++)
						CategoryCombo.Items.Add(objResult.GetValueAsString("category",i));
				}
				
			}
			catch(Exception) {}
		}
		
		/********************************************************************************************/
		// Events
		/********************************************************************************************/
		private void ItemEdit_LostFocus(object sender, System.EventArgs e)
		{
			// A blank or whitespace-only ID is always invalid, even while cancelling; a non-blank
			// ID keeps its earlier flag when the lookup below is skipped.
			if (ItemEdit.Text.Trim().Length <= 0)
			{
				m_DataValid.ItemValid = false;
			}

			// GetItem returning true means an item with this ID already exists, so the ID is
			// rejected as a duplicate; false means the ID is free.
			if (!bInfoClicked && ItemEdit.Text.Trim().Length > 0)
			{
				try
				{
					WtItem objItem = new WtItem();
					WtItemRules objRules = new WtItemRules();
					// The lookup uses the trimmed text, so " A1 " and "A1" are treated as the same
					// ID.
					if (objRules.GetItem(ItemEdit.Text.Trim(), ref objItem))
					{
						// Show Message and Stop at this field.
						m_DataValid.ItemValid = false;
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ITEM_ALREADY_EXIST + ": " + ItemEdit.Text,
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						ItemEdit.SelectionStart = 0;
						ItemEdit.SelectionLength = ItemEdit.Text.Length;
						ItemEdit.Focus();
					}
					else
					{
						// Save value to the variable
						m_DataValid.ItemValid = true;
						// Returns at once so an accepted ID leaves focus where the user moved it.
						return;
					}
				}
				catch (Exception ex)
				{
					// Show Message and Stop at this field.
					m_DataValid.ItemValid = false;
					// A database failure is treated like a duplicate: the flag is cleared, the
					// text is selected and focus returns, so the user cannot move on silently.
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_DB_ERROR + ": " + ex.Message,
						WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					ItemEdit.SelectionStart = 0;
					ItemEdit.SelectionLength = ItemEdit.Text.Length;
					ItemEdit.Focus();
				}
			}
		}

		private void ItemEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 0;
		}

		private void DescriptionEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 1;
		}
		

		/// <summary>
		/// Picking the New entry opens the create dialog for an item class; any other selection
		/// changes nothing here.
		/// </summary>
		private void ClassCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ClassCombo.Text == WtLanguageStrings.NEW)
			{
				NewCustomer frmNewCustomer = new NewCustomer(WtObjectType.ItemClass);
				if (frmNewCustomer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (!ClassCombo.Items.Contains(frmNewCustomer.EnteredValue))
					{
						// An unseen value goes in at index 1, just below New; setting
						// SelectedIndex raises this event again, but the new text is not New, so
						// that second call does nothing.
						ClassCombo.Items.Insert(1, frmNewCustomer.EnteredValue);
						ClassCombo.SelectedIndex = 1;
					}
					else
					{
						ClassCombo.SelectedIndex = ClassCombo.Items.IndexOf(frmNewCustomer.EnteredValue);
					}
					ClassCombo.Focus();
					SetFocusOnNextAvailControl();
				}
				else
				{
					// On cancel the selection moves to an empty class row if the query returned
					// one; otherwise IndexOf gives -1 and the combo is left with no selection.
					ClassCombo.SelectedIndex = ClassCombo.Items.IndexOf("");
				}
				// The dialog is disposed on both paths, and focus then advances past the class
				// combo.
				frmNewCustomer.Dispose();
				ClassCombo.Focus();
				SetFocusOnNextAvailControl();
			}
		}

		private void ClassCombo_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 2;		
		}

		/// <summary>
		/// Mirrors the class handler for categories: New opens the create dialog, a new value is
		/// inserted after New and selected, and an existing one is selected in place.
		/// </summary>
		private void CategoryCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CategoryCombo.Text == WtLanguageStrings.NEW)
			{
				NewCustomer frmNewCustomer = new NewCustomer(WtObjectType.ItemCategory);
				if (frmNewCustomer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (!CategoryCombo.Items.Contains(frmNewCustomer.EnteredValue))
					{
						CategoryCombo.Items.Insert(1, frmNewCustomer.EnteredValue);
						CategoryCombo.SelectedIndex = 1;
					}
					else
					{
						CategoryCombo.SelectedIndex = CategoryCombo.Items.IndexOf(frmNewCustomer.EnteredValue);
					}
				}
				else
				{
					// IndexOf("") returns -1 when no empty category exists, which clears the
					// selection so the New text is not left in the field.
					CategoryCombo.SelectedIndex = CategoryCombo.Items.IndexOf("");
				}
				frmNewCustomer.Dispose();
				CategoryCombo.Focus();
				SetFocusOnNextAvailControl();
			}		
		}

		private void CategoryCombo_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 3;		
		}

		/// <summary>
		/// Empty text, or a close in progress, counts as valid via the final else. Otherwise the
		/// name must resolve to a non-zero manufacturer id, or the user is offered the chance to
		/// create one.
		/// </summary>
		private void ManufacturerEdit_LostFocus(object sender, System.EventArgs e)
		{
			bool bInvalid = false;
			int nManufacturerId = 0;
			// The lookup uses the untrimmed text, while the emptiness test uses the trimmed text.
			if (!bInfoClicked && ManufacturerEdit.Text.Trim().Length > 0 )
			{
				// Find the Manufacturer name
				try
				{
					// An id of 0 and a thrown exception are both treated as "not found".
					nManufacturerId = WtPpcUtility.GetManufacturerId(ManufacturerEdit.Text);
					if (nManufacturerId != 0)
					{
						m_DataValid.ManufacturerValid = true;
					}
					else
					{
						bInvalid = true;
					}
				}
				catch(Exception)
				{
					bInvalid = true;
				}
			}

			if (bInvalid)
			{
				// Check whether or not user has privilege to create new manufacturer.
				if (!WtPpcUtility.UserLoggedOn.CanNewManufacturer)
				{
					// Without the create privilege the user is only warned, and focus returns to
					// the field with its text selected so it can be corrected.
					MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_MANUFACTURER_ERROR, 
						WtLanguageStrings.MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					m_DataValid.ManufacturerValid = false;
					ManufacturerEdit.SelectionStart = 0;
					ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
					ManufacturerEdit.Focus();
				}
				else
				{
					// Answering Yes inserts a manufacturer row at once, before the item itself is
					// saved, so the row stays even if the item is later cancelled.
					if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_MFG, WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_TITLE,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						try
						{
							WtManufacturer obj = new WtManufacturer();
							// The id comes from the next-id helper, the row is marked Dirty so a
							// later sync picks it up, and a fresh GUID identifies it.
							obj.ManufacturerId = WtPpcUtility.NextManufacturerID;
							obj.ManufacturerName = ManufacturerEdit.Text;
							obj.SyncStatus = (int)WtSyncStatus.Dirty;
							obj.GUID = System.Guid.NewGuid().ToString();
							obj.Insert(WtPpcUtility.cn);
							m_DataValid.ManufacturerValid = true;
							ManufacturerEdit.Focus();
							SetFocusOnNextAvailControl();
						}
						catch (Exception ex)
						{
							// If the insert fails, the flag is cleared and the error shown, but
							// focus is not forced back; ClickOKButton reports the invalid
							// manufacturer later.
							m_DataValid.ManufacturerValid = false;
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MFG 
								+ "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						}
					}
					else
					{
						m_DataValid.ManufacturerValid = false;
						ManufacturerEdit.SelectionStart = 0;
						ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
						ManufacturerEdit.Focus();
					}
				}
			}
			else
			{
				// Reached when the field is blank or the form is closing; a blank manufacturer is
				// optional, so it is valid.
				m_DataValid.ManufacturerValid = true;
			}
		}

		private void ManufacturerEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 4;
		}

		/// <summary>
		/// Starts from valid so an emptied field clears an earlier error; a non-blank value must
		/// parse as a non-negative Int32.
		/// </summary>
		private void CODurationEdit_LostFocus(object sender, System.EventArgs e)
		{
			m_DataValid.DurationValid = true;
			if (!bInfoClicked && CODurationEdit.Text.Trim().Length > 0)
			{
				try
				{
					// Inside the length check the trimmed text is never empty, so this always
					// passes the trimmed text to the parser.
					string asTime = (CODurationEdit.Text.Trim() == string.Empty) ? "0" : CODurationEdit.Text.Trim();
					int nTime = System.Convert.ToInt32(asTime);
					// Example: "15" is valid; "-5" is rejected with a message and focus returns;
					// "abc" or "99999999999" makes ToInt32 throw and is handled by the catch
					// below.
					if (nTime >= 0)
					{
						m_DataValid.DurationValid = true;
					}
					else
					{
						m_DataValid.DurationValid = false;
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_DURATION,
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						CODurationEdit.SelectionStart = 0;
						CODurationEdit.SelectionLength = CODurationEdit.Text.Length;
						CODurationEdit.Focus();
					}
				}
				catch(Exception)
				{
					// A value that fails to parse is marked invalid with no message here; the
					// message appears when ClickOKButton reaches the duration check.
					m_DataValid.DurationValid = false;
				}
			
			}
		}

		private void CODurationEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 6;
		}

		private void ModelNoEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 5;
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			ClickOKButton();
		}

		/// <summary>
		/// Shared by the OK button and the scanner form's OK action; it checks the flags in the
		/// order item, manufacturer, supplier, duration, lead time, and reports and focuses only
		/// the first failing field.
		/// </summary>
		protected override void ClickOKButton()
		{
			// Taking focus first makes the control being edited lose focus, so its LostFocus
			// handler refreshes its flag before the flags are read.
			OKButton.Focus();

			if (m_DataValid.ItemValid)
			{
				if (m_DataValid.ManufacturerValid)
				{
					if (m_DataValid.SupplierValid)
					{
						if (m_DataValid.DurationValid)
						{
							if (m_DataValid.LeadTimeValid)
							{
								if (CheckRequired())
								{	
									// Blank numeric fields are sent as "0"; for example, an empty
									// lead time becomes "0" when the item is created.
									string sDuration = (CODurationEdit.Text.Trim() == string.Empty) ? "0" : CODurationEdit.Text.Trim();
									string sLeadTime = (LeadTimeEdit.Text.Trim() == string.Empty) ? "0" : LeadTimeEdit.Text.Trim();

									WtItemRules objRules = new WtItemRules(ItemEdit.Text.Trim(), DescriptionEdit.Text.Trim(),
										ClassCombo.Text.Trim(), CategoryCombo.Text.Trim(), ManufacturerEdit.Text.Trim(),
										ModelNoEdit.Text.Trim(), sDuration, SupplierEdit.Text.Trim(), sLeadTime);
									string sReason = string.Empty;
									// CreateNew reports failure through its return value and fills
									// sReason with the text shown to the user.
									if (objRules.CreateNew(ref sReason))
									{
										// add global DCF
										if (WtDCFRules.AddGlobalField(WtItemRules.GetItemId(ItemEdit.Text.Trim())) == true)
										{
											// The form closes with OK only after the global field
											// step also succeeds; if that step fails, the item
											// already exists but the form stays open with an
											// error.
											this.DialogResult = System.Windows.Forms.DialogResult.OK;
											this.Close();
										}
										else
										{
											WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_GLOBAL_DCF_SAVE_ERROR,
												WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
										}
									}
									else
									{
										WtMobileUtility.HandleException(sReason, 
											WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
									}

								}
							}
							else
							{
								WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_LEADTIME, 
									WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
									
								LeadTimeEdit.SelectionStart = 0;
								LeadTimeEdit.SelectionLength = LeadTimeEdit.Text.Length;
								LeadTimeEdit.Focus();
							}
						}
						else
						{
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_DURATION, 
								WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							CODurationEdit.SelectionStart = 0;
							CODurationEdit.SelectionLength = CODurationEdit.Text.Length;
							CODurationEdit.Focus();
						}
					}
					else
					{
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SUPPLIER, 
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						SupplierEdit.SelectionStart = 0;
						SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
						SupplierEdit.Focus();
					}
				}
				else
				{
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_MFG, 
						WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					ManufacturerEdit.SelectionStart = 0;
					ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
					ManufacturerEdit.Focus();
				}
			}
			else
			{
				WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_INVALID_ITEM, 
					WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				ItemEdit.SelectionStart = 0;
				ItemEdit.SelectionLength = ItemEdit.Text.Length;
				ItemEdit.Focus();
			}
		}

		/// <summary>
		/// Checks the optional fields in screen order and stops at the first required one that is
		/// blank, which IsValid has already reported and focused; the item ID is not checked here
		/// because ItemValid covers it.
		/// </summary>
		private bool CheckRequired()
		{
			if (!IsValid(DescriptionLabel, DescriptionEdit)) return false;
			if (!IsValid(ClassLabel, ClassCombo)) return false;
			if (!IsValid(CategoryLabel, CategoryCombo)) return false;
			if (!IsValid(ManufacturerLabel, ManufacturerEdit)) return false;
			if (!IsValid(ModelNoLabel, ModelNoEdit)) return false;
			if (!IsValid(SupplierLabel, SupplierEdit)) return false;
			if (!IsValid(CODurationLabel, CODurationEdit)) return false;
			if (!IsValid(LeadTimeLabel, LeadTimeEdit)) return false;
			
			return true;
		}

		/********************************************************************************************/
		// Function: IsValid
		// Description: Check the user input. If required is T and textbox is empty.
		//				Show error message.
		// Parameters: System.Windows.Forms.Control: Label 
		//			   System.Windows.Forms.Control: Textbox
		// Return: True/False
		/********************************************************************************************/
		private bool IsValid(System.Windows.Forms.Control ctrLabel, System.Windows.Forms.Control ctrEdit)
		{
			// A field counts as missing only when its label's Tag is "T" and the control holds no
			// value.
			bool bValid = true;
			if (ctrLabel.Tag.ToString() == "T")
			{
				if (ctrEdit is System.Windows.Forms.DateTimePicker)
				{
					// A date picker counts as empty when it still holds a new picker's MinDate;
					// the controls passed from this form are text boxes and combos, so the text
					// branch below applies to them.
					if(((System.Windows.Forms.DateTimePicker)ctrEdit).Value == new System.Windows.Forms.DateTimePicker().MinDate)
						bValid = false;
				}
				else
				{
					if(ctrEdit.Text.Trim() == "") bValid = false;
				}
			}

			// The message names the field using the label's current caption, which may be the
			// database-configured text.
			if (!bValid)
			{
				WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, ctrLabel.Text),
					WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				ctrEdit.Focus();
			}
			
			return bValid;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			ClickCancelButton();
		}

		/// <summary>
		/// Also reached from the scanner form's cancel action.
		/// </summary>
		protected override void ClickCancelButton()
		{
			// Set before Close so that focus changes caused by closing do not run lookups or show
			// prompts.
			bInfoClicked = true;
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Opens the manufacturer search seeded with the trimmed text and copies the chosen value
		/// back on OK; assigning Text does not change the validity flags, which change only in the
		/// edit's LostFocus handler.
		/// </summary>
		private void ManufacturerInfoLabel_Click(object sender, System.EventArgs e)
		{
			SearchForm frmSearch = new SearchForm(ManufacturerEdit.Text.Trim(), WtObjectType.Manufacturer);
			if (frmSearch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				ManufacturerEdit.Text = frmSearch.SelectedValue;
			}
		}

		/// <summary>
		/// Same search flow as for manufacturers, seeded with the current supplier text and limited
		/// to suppliers.
		/// </summary>
		private void SupplierInfoLabel_Click(object sender, System.EventArgs e)
		{
			SearchForm frmSearch = new SearchForm(SupplierEdit.Text.Trim(), WtObjectType.Supplier);

			if (frmSearch.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				SupplierEdit.Text = frmSearch.SelectedValue;
			}
		}

		private void SupplierEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 6;		
		}

		private void LeadTimeEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 8;		
		}

		/// <summary>
		/// Follows the manufacturer pattern, except that Yes opens the supplier creation dialog
		/// rather than inserting directly, and the result is confirmed by a fresh lookup.
		/// </summary>
		private void SupplierEdit_LostFocus(object sender, System.EventArgs e)
		{
			bool bInvalid = false;
			int nVendorId = 0;
			// Blank text or a close in progress skips the lookup and falls through to the valid
			// branch.
			if (!bInfoClicked && SupplierEdit.Text.Trim().Length > 0)
			{
				// Find the Supplier name
				try
				{
					nVendorId = WtPpcUtility.GetSupplierId(SupplierEdit.Text);
					if (nVendorId != 0)
					{
						m_DataValid.SupplierValid = true;
					}
					else
					{
						bInvalid = true;
					}
				}
				catch(Exception)
				{
					bInvalid = true;
				}
			}

			if (bInvalid)
			{
				// Check whether or not user has privilege to create new supplier.
				if (!WtPpcUtility.UserLoggedOn.CanNewVendor)
				{
					MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_VENDOR_ERROR, 
						WtLanguageStrings.MOBILEASSET_PPC_NEW_SUPPLIER_TITLE,
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					m_DataValid.SupplierValid = false;
					SupplierEdit.SelectionStart = 0;
					SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
					SupplierEdit.Focus();
				}
				else
				{
					if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SUPPLIER_CREATE, WtLanguageStrings.MOBILEASSET_PPC_NEWITEM_TITLE,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						try
						{
							// Show New Supplier Form.
							NewCustomer frmNewSupplier = new NewCustomer(WtObjectType.Supplier);
							// The dialog is prefilled with the trimmed text, and whatever the user
							// finally enters replaces the field's text.
							frmNewSupplier.EnteredValue = SupplierEdit.Text.Trim();
							if (frmNewSupplier.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								SupplierEdit.Text = frmNewSupplier.EnteredValue;

								WtSupplier objSupplier = new WtSupplier();
								WtSupplierRules objRules = new WtSupplierRules();
								// The supplier is looked up again after the dialog returns OK, and
								// the flag is set only if that lookup finds it.
								bool bHasSupplier = objRules.GetSupplier(SupplierEdit.Text.Trim(), ref objSupplier);

								if (bHasSupplier)
								{									
									m_DataValid.SupplierValid = true;
									SetFocusOnNextAvailControl();
								}
								else
								{
									m_DataValid.SupplierValid = false;
									SupplierEdit.SelectionStart = 0;
									SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
									SupplierEdit.Focus();
								}
							}
							else
							{
								m_DataValid.SupplierValid = false;
								SupplierEdit.SelectionStart = 0;
								SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
								SupplierEdit.Focus();
							}
						}
						catch (Exception ex)
						{
							m_DataValid.SupplierValid = false;
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_SUPPLIER 
								+ "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
							SupplierEdit.SelectionStart = 0;
							SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
							SupplierEdit.Focus();
						}
					}
					else
					{
						m_DataValid.SupplierValid = false;
						SupplierEdit.SelectionStart = 0;
						SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
						SupplierEdit.Focus();
					}
				}
			}
			else
			{
				// A blank supplier is optional, so clearing the field makes it valid again.
				m_DataValid.SupplierValid = true;
			}		
		}

		/// <summary>
		/// Same rules as the duration check: blank is valid, negative is rejected with a message
		/// and refocus, and unparseable or overflowing text is marked invalid without a message
		/// until OK is pressed.
		/// </summary>
		private void LeadTimeEdit_LostFocus(object sender, System.EventArgs e)
		{
			m_DataValid.LeadTimeValid = true;
			if (!bInfoClicked && LeadTimeEdit.Text.Trim().Length > 0)
			{
				try
				{
					string asTime = (LeadTimeEdit.Text.Trim() == string.Empty) ? "0" : LeadTimeEdit.Text.Trim();
					int nTime = System.Convert.ToInt32(asTime);
					if (nTime >= 0)
					{
						m_DataValid.LeadTimeValid = true;
					}
					else
					{
						m_DataValid.LeadTimeValid = false;
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_LEADTIME,
							WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						LeadTimeEdit.SelectionStart = 0;
						LeadTimeEdit.SelectionLength = LeadTimeEdit.Text.Length;
						LeadTimeEdit.Focus();
					}
				}
				catch(Exception)
				{
					// Parse and overflow failures end here, leaving LeadTimeValid false for
					// ClickOKButton to report.
					m_DataValid.LeadTimeValid = false;
				}
			
			}		
		}
	}
}
