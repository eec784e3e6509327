/*
 * Runs one check-out screen on a Windows CE device: the user names a customer or employee, enters
 * or scans asset tags, chooses how the due date is set and where each asset goes, and each
 * accepted asset is checked out. Validating and LostFocus handlers each resolve one field against
 * the local SQL Server CE data and record the outcome in m_DataValid, and ClickOKButton goes on
 * only when all six flags hold. In quick mode each accepted asset is committed at once inside a
 * transaction and, with reservations on, logged in asset_availability. Otherwise each becomes a
 * WtCheckOutRules in pendingTrans, the customer field locks, and the Summary button hands the list
 * to CheckOutSummary. The constructor must run InitializeComponent before LoadAllControls, and
 * Load must build ControlList before DisableAdvancedControls indexes into it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.CustomControl;
using OpenNETCF.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using DateTimePicker = System.Windows.Forms.DateTimePicker;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// ControlList, gnCurrentControl, SetFocusOnNextAvailControl, SetCurrentControl, SearchAsset,
	/// ToggleLabel and ProcessKeyPress come from ScannableBaseForm. ClickOKButton and
	/// ClickCancelButton override it, so they may also be reached through the base form as well as
	/// through the buttons here.
	/// </summary>
	public class CheckOut : ScannableBaseForm
	{
		/// <summary>
		/// Holds one flag per input, and ClickOKButton reads them in the order customer or
		/// employee, asset, due date, due time, site, location. The first false flag decides which
		/// error is shown and which control gets focus. The constructor, the field handlers,
		/// ResetFields and ClickOKButton's site and location recheck all write them.
		/// </summary>
		protected struct DataValid
		{
			public bool CustEmpValid;
			public bool AssetValid;
			public bool DueDateValid;
			public bool DueTimeValid;
			public bool ToSiteValid;
			public bool ToLocationValid;
		}

		/// <summary>
		/// The values double as the Id of the WtDualObject items in cboDueDateOption.
		/// LoadAllControls adds those items in this order, so each item's index equals its Id and
		/// index 0 is CheckOutLength. CheckOutLength takes the due date from the asset's
		/// CheckOutDuration, None leaves it unset, and Custom lets the user pick date and time.
		/// </summary>
		private enum CheckOutOption : int
		{
			CheckOutLength = 0,
			None = 1,
			Custom = 2,
		}

		private ClickableLabel CustomerLabel;
		private ImageButton SelectorButton;
		private ClickableLabel DueDateLabel;
		private ClickableLabel TimeLabel;
		private ClickableLabel DateLabel;
		private ClickableLabel ToSiteLabel;
		private ClickableLabel ToLocationLabel;
		private ImageButton ToSiteInfoLabel;
		private ImageButton ToLocationInfoLabel;
		private ImageButton CustomerInfoLabel;
		private ImageButton AssetInfoLabel;
        private Label NoDueDateLabel;
		private ImageButton OKButton;
		private TextBox AssetEdit;
		private Label AssetLabel;
		private ImageButton CloseButton;
		private ImageButton SummaryButton;
		private Label DescriptionLabel;
		private TextBox CustomerEdit;
		private TextBox DescriptionTextLabel;
		private DateTimePicker dtpDueDate;
		private ComboBox LabelSelectionCombo;
		private DateTimePicker dtpDueTime;
		private TextBox ToSiteEdit;
		private TextBox ToLocationEdit;
		/// <summary>
		/// True when CustomerEdit names a customer, false for an employee. It chooses the lookup in
		/// CustomerEdit_Validating and ReloadReservations, the search type of the info button, the
		/// column written in asset_availability and the flag given to WtCheckOutRules.
		/// </summary>
		private bool bCustomer = true;
		/// <summary>
		/// Raised while a SearchForm is open and again by ClickCancelButton. The Validating and
		/// LostFocus handlers skip their database lookups while it is set, so moving focus to a
		/// dialog or closing the form does not start a lookup.
		/// </summary>
		private bool bInfoClicked;
        private CheckOut.DataValid m_DataValid;
		/// <summary>
		/// Start time of the current session. Load sets it, a new session from the summary dialog
		/// resets it, and it is passed to CheckOutSummary.
		/// </summary>
		private DateTime dtSessionStart = DateTime.MinValue;
		private ComboBox cboDueDateOption;
        private ComboBox cboReservation;
        private Label lblReservationNum;
        /// <summary>
        /// Queued WtCheckOutRules objects in non-quick mode, one per accepted asset, all for the
        /// customer or employee locked in CustomerEdit. The list is emptied when the summary starts
        /// a new session or when the user agrees to discard on close.
        /// </summary>
        private ArrayList pendingTrans = new ArrayList();
        private bool m_bCapturedSignature = false;
        /// <summary>
        /// Set once ClickOKButton has passed all field checks. The Summary button does nothing
        /// while it is false, and ValidateClose asks before discarding while it is true.
        /// CommitButton_Click clears it around the summary dialog and sets it again when the
        /// session continues.
        /// </summary>
        private bool bStartedSession = false;
        /// <summary>
        /// Tag handed to the second constructor; Load puts it into AssetEdit and validates it. An
        /// empty value means no prefill.
        /// </summary>
        private string m_sPreFillAssetTag;
        private bool bContinueSession = false;
        /// <summary>
        /// Set by CloseButton_Click; while it is true, CustomerEdit_Validating does nothing.
        /// </summary>
        private bool bClosePressed = false;
        /// <summary>
        /// Re-entry guard for AssetEdit_Validating. It is raised while that method shows its own
        /// message boxes, and any call made meanwhile returns at once.
        /// </summary>
        private bool bMessageShowing = false;
        /// <summary>
        /// Follows DisableAllControls and EnableAllControls. While it is true, the asset, site and
        /// location info buttons and the Summary button ignore clicks.
        /// </summary>
        private bool bDisabled = false;
        /// <summary>
        /// True once the latest OK queued an asset. ResetFields clears it, and ClickOKButton sets
        /// it after that reset. CommitButton_Click reads it to decide whether to open the summary
        /// after its own OK attempt.
        /// </summary>
        private bool bAddedToPending = false;
        /// <summary>
        /// Signature and print choices read back from the summary dialog and handed to the next
        /// one, so they carry over between openings within a session.
        /// </summary>
        private bool bSignaturePersist = false;
        private bool bPrintPersist = false;
        /// <summary>
        /// In quick mode each asset is committed at once, and the destination, due date and
        /// reservation inputs are switched off. Load and LoadLanguageStrings read this flag, so it
        /// has to be set through Quick before the form loads.
        /// </summary>
        private bool m_bQuick = false;
        /// <summary>
        /// True when the current asset has no positive CheckOutDuration. With the CheckOutLength
        /// option, it makes ClickOKButton leave the due date unset and lets NoDueDateLabel show.
        /// </summary>
        private bool m_defaultNoDueDate = false;

		/// <summary>
		/// Registry value holding the last customer/employee choice: 1 for customer, 2 for
		/// employee. The selector writes it and Load reads it.
		/// </summary>
		private const string CUSTOREMP_REG = "CustOrEmp";

        /// <summary>
        /// Reset when the summary starts a new session; otherwise copied from the summary dialog's
        /// bSignatureSaved.
        /// </summary>
        public bool CapturedSignature
        {
            get { return m_bCapturedSignature; }
            set { m_bCapturedSignature = value; }
        }

        /// <summary>
        /// Must be set before the form loads, because Load and LoadLanguageStrings read m_bQuick.
        /// </summary>
        public bool Quick
        {
            get { return m_bQuick; }
            set { m_bQuick = value; }
        }

        /// <summary>
        /// InitializeComponent has to run first, because LoadAllControls places NoDueDateLabel at
        /// dtpDueDate's location and fills combo boxes created there. Customer, asset, due date and
        /// due time start invalid, so OK is refused until each has been validated.
        /// </summary>
        public CheckOut()
        {
			InitializeComponent();
            LoadAllControls();
            m_DataValid.AssetValid = false;
            m_DataValid.CustEmpValid = false;
            m_DataValid.DueDateValid = false;
            m_DataValid.DueTimeValid = false;
            // Site and location start valid because the LostFocus handlers accept an empty box.
            m_DataValid.ToSiteValid = true;
            m_DataValid.ToLocationValid = true;
            m_sPreFillAssetTag = "";
		}

        /// <summary>
        /// Runs the default constructor first, then stores the tag for Load to apply.
        /// </summary>
        public CheckOut(string sAssetTag) : this()
        {
            this.m_sPreFillAssetTag = sAssetTag;
        }

        /// <summary>
        /// Load the Additional component: Puting Lable Selection combo on the same location as CustomerLabel
        /// </summary>
        private void LoadAllControls()
        {
            // Placed exactly over the due date picker, so when an asset has no check-out length
            // this label stands where the hidden date was. SetDefaultNoDueDateLabel and
            // HideDefaultNoDueDateLabel control whether it shows.
            NoDueDateLabel = new Label();
            NoDueDateLabel.Location = this.dtpDueDate.Location;
            NoDueDateLabel.Size = new Size(104, 23);
            NoDueDateLabel.BackColor = System.Drawing.Color.WhiteSmoke;

            NoDueDateLabel.Text = WtLanguageStrings.CHECKOUT_OPTION_NONE;
            NoDueDateLabel.Visible = false; // Only visible when Asset doesn't have Duration.
            this.Controls.Add(NoDueDateLabel);

            // One WtLabel, keyed on form_id and field, is reused for every caption. Each block
            // sets Field, and when Retrieve finds a row its Label replaces the built-in language
            // string. A false result or any exception falls back to the language string.
            WtLabel wl = new WtLabel();
            wl.AddKeyField("form_id");
            wl.FormId = 10205;
            wl.AddKeyField("field");

            // The combo gets exactly two items: the customer caption at index 0 and the employee
            // caption at index 1. Load's registry restore and
            // LabelSelectorCombo_SelectedIndexChanged depend on that order.
            LabelSelectionCombo.Items.Clear();

            // Create the customer label and add these attributes
            CustomerLabel = new ClickableLabel();
            // Occupies the same spot as LabelSelectionCombo; SelectorButton_Click and the combo's
            // handlers swap which of the two is visible.
            CustomerLabel.Location = new Point(8, 8);
            CustomerLabel.Size = new Size(82, 20);
            CustomerLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                wl.Field = "customer";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    CustomerLabel.Text = wl.Label;
                    LabelSelectionCombo.Items.Add(wl.Label);
                }
                else
                {
                    CustomerLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER;
                    LabelSelectionCombo.Items.Add(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER);
                }
            }
            catch (Exception)
            {
                CustomerLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER;
                LabelSelectionCombo.Items.Add(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER);
            }
            // The click only acts in quick mode; see CustomerLabel_Click.
            CustomerLabel.Click += new EventHandler(CustomerLabel_Click);
            this.Controls.Add(CustomerLabel);
            // Customer is the starting mode; Load may switch to employee from the registry.
            this.bCustomer = true;

            try
            {
                wl.Field = "employee";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    LabelSelectionCombo.Items.Add(wl.Label);
                }
                else
                {
                    LabelSelectionCombo.Items.Add(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_EMPLOYEE);
                }

            }
            catch (Exception)
            {
                LabelSelectionCombo.Items.Add(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_EMPLOYEE);
            }

            // Selector (put the selector button to the combo box popup button
            this.SelectorButton = new ImageButton();
            this.SelectorButton.Image = WtImage.Selector;				
            // Starts where CustomerLabel ends (8 + 82 = 90) and ends at 102, inside the combo's
            // span that reaches 104. It sits where the combo's drop-down arrow would appear.
            this.SelectorButton.Location = new Point(90, 8);
            this.SelectorButton.Size = new Size(12, 20);
            this.SelectorButton.Click += new EventHandler(SelectorButton_Click);
            this.Controls.Add(this.SelectorButton);

            // Bring Customer Info Label to the right 
            CustomerInfoLabel = new ImageButton();
            // Each info button sits at x 210, just right of the 104-wide edit boxes that run from
            // x 104 to 208, and opens a SearchForm for its row.
            CustomerInfoLabel.Location = new Point(210, 8);
            CustomerInfoLabel.Size = new Size(24, 21);
            CustomerInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            CustomerInfoLabel.Text = "i";
            CustomerInfoLabel.Click += new EventHandler(CustomerInfoLabel_Click);
            this.Controls.Add(CustomerInfoLabel);

            // Move Asset info to the same line as asset tag edit box.
            AssetInfoLabel = new ImageButton();
            AssetInfoLabel.Location = new Point(210, 32);
            AssetInfoLabel.Size = new Size(24, 21);
            AssetInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            AssetInfoLabel.Text = "i";
            AssetInfoLabel.Click += new EventHandler(AssetInfoLabel_Click);
            this.Controls.Add(AssetInfoLabel);

			// Create the Due Date label and add these attributes
			DueDateLabel = new ClickableLabel();
			DueDateLabel.Location = new Point(8, 128);
			DueDateLabel.Size = new Size(88, 20);
			DueDateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                wl.Field = "due_date";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    DueDateLabel.Text = wl.Label;
                }
                else
                {
                    DueDateLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DUE_DATE;
                }
            }
            catch (Exception)
            {
                DueDateLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DUE_DATE;
            }
			DueDateLabel.Click += new EventHandler(DueDateLabel_Click);
			this.Controls.Add(DueDateLabel);
	
			// Sits at x 50, left of the date picker at x 104. With TimeLabel, it is shown, hidden
			// and enabled together with its picker by ShowDateTime, HideDateTime and the Custom
			// option.
			DateLabel = new ClickableLabel();
			DateLabel.Location = new Point(50, 152);
			DateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			DateLabel.Size = new Size(88, 20);
			DateLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DATE;			
			DateLabel.Click += new EventHandler(DateLabel_Click);
			this.Controls.Add(DateLabel);

			TimeLabel = new ClickableLabel();
			TimeLabel.Location = new Point(50, 177);
			TimeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			TimeLabel.Size = new Size(88, 20);
			TimeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TIME;
			TimeLabel.Click += new EventHandler(TimeLabel_Click);
			this.Controls.Add(TimeLabel);

			// Create the TO site label and add attributes
			ToSiteLabel = new ClickableLabel();
			ToSiteLabel.Location = new Point(8, 80);
			ToSiteLabel.Size = new Size(88, 20);
			ToSiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                wl.Field = "site_name";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    ToSiteLabel.Text = wl.Label;
                }
                else
                {
                    ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SITE;
                }
            }
            catch (Exception)
            {
                ToSiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SITE;
            }
			ToSiteLabel.Click += new EventHandler(ToSiteLabel_Click);
			this.Controls.Add(ToSiteLabel);

			ToSiteInfoLabel = new ImageButton();
			ToSiteInfoLabel.Location = new Point(210, 80);
			ToSiteInfoLabel.Size = new Size(24, 21);
			ToSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ToSiteInfoLabel.Text = "i";
			ToSiteInfoLabel.Click += new EventHandler(ToSiteInfoLabel_Click);
			this.Controls.Add(ToSiteInfoLabel);

			// Create the TO location label and add attributes
			ToLocationLabel = new ClickableLabel();
			ToLocationLabel.Location = new Point(8, 104);
			ToLocationLabel.Size = new Size(88, 20);
			ToLocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                wl.Field = "location";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    ToLocationLabel.Text = wl.Label;
                }
                else
                {
                    ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_LOCATION;
                }
            }
            catch (Exception)
            {
                ToLocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_LOCATION;
            }
			ToLocationLabel.Click += new EventHandler(ToLocationLabel_Click);
			this.Controls.Add(ToLocationLabel);

			ToLocationInfoLabel = new ImageButton();
			ToLocationInfoLabel.Location = new Point(210, 104);
			ToLocationInfoLabel.Size = new Size(24, 21);
			ToLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ToLocationInfoLabel.Text = "i";
			ToLocationInfoLabel.Click += new EventHandler(ToLocationInfoLabel_Click);
			this.Controls.Add(ToLocationInfoLabel);
	
			// Fill the Duedate option combo box
			cboDueDateOption.Items.Clear();

            // The three options are added in enum order, so each item's index equals its Id. Code
            // elsewhere finds the chosen option by casting SelectedItem to WtDualObject and
            // reading Id.
            WtDualObject doCO_checkoutLength = new WtDualObject();
            doCO_checkoutLength.Id = (int)CheckOut.CheckOutOption.CheckOutLength;
            doCO_checkoutLength.Name = WtLanguageStrings.CHECKOUT_OPTION_CHECK_OUT_LENGTH;
			this.cboDueDateOption.Items.Add(doCO_checkoutLength);

            WtDualObject doCO_none = new WtDualObject();
            doCO_none.Id = (int)CheckOut.CheckOutOption.None;
            doCO_none.Name = WtLanguageStrings.CHECKOUT_OPTION_NONE;
			this.cboDueDateOption.Items.Add(doCO_none);

            WtDualObject doCO_custom = new WtDualObject();
            doCO_custom.Id = (int)CheckOut.CheckOutOption.Custom;
            doCO_custom.Name = WtLanguageStrings.CHECKOUT_OPTION_CUSTOM;
			this.cboDueDateOption.Items.Add(doCO_custom);

            // Selecting index 0 raises cboDuteDateOption_SelectedIndexChanged, which is already
            // wired. The form therefore opens with the CheckOutLength layout: read-only date and
            // time pickers set to now.
            cboDueDateOption.SelectedIndex = 0;
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.SummaryButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.AssetEdit = new System.Windows.Forms.TextBox();
			this.AssetLabel = new System.Windows.Forms.Label();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionTextLabel = new System.Windows.Forms.TextBox();
			this.CustomerEdit = new System.Windows.Forms.TextBox();
			this.LabelSelectionCombo = new System.Windows.Forms.ComboBox();
			this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
			this.dtpDueTime = new System.Windows.Forms.DateTimePicker();
			this.ToSiteEdit = new System.Windows.Forms.TextBox();
			this.ToLocationEdit = new System.Windows.Forms.TextBox();
			this.cboDueDateOption = new System.Windows.Forms.ComboBox();
			this.cboReservation = new System.Windows.Forms.ComboBox();
			this.lblReservationNum = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.OKButton.Location = new System.Drawing.Point(133, 265);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(32, 24);
			this.OKButton.TabIndex = 17;
			this.OKButton.Text = "_OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(205, 265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(32, 24);
			this.CloseButton.TabIndex = 19;
			this.CloseButton.Text = "_Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SummaryButton
			// 
			this.SummaryButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.SummaryButton.Location = new System.Drawing.Point(169, 265);
			this.SummaryButton.Name = "SummaryButton";
			this.SummaryButton.Size = new System.Drawing.Size(32, 24);
			this.SummaryButton.TabIndex = 21;
			this.SummaryButton.Text = "_Summary";
			this.SummaryButton.Click += new System.EventHandler(this.CommitButton_Click);
			// 
			// AssetEdit
			// 
			this.AssetEdit.Location = new System.Drawing.Point(104, 32);
			this.AssetEdit.Name = "AssetEdit";
			this.AssetEdit.Size = new System.Drawing.Size(104, 23);
			this.AssetEdit.TabIndex = 2;
			this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
			this.AssetEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.AssetEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssetEdit_Validating);
			// 
			// AssetLabel
			// 
			this.AssetLabel.Location = new System.Drawing.Point(8, 32);
			this.AssetLabel.Name = "AssetLabel";
			this.AssetLabel.Size = new System.Drawing.Size(88, 20);
			this.AssetLabel.Text = "_Asset Tag:";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 56);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
			this.DescriptionLabel.Text = "_Desc:";
			// 
			// DescriptionTextLabel
			// 
			this.DescriptionTextLabel.Location = new System.Drawing.Point(104, 56);
			this.DescriptionTextLabel.Name = "DescriptionTextLabel";
			this.DescriptionTextLabel.ReadOnly = true;
			this.DescriptionTextLabel.Size = new System.Drawing.Size(104, 23);
			this.DescriptionTextLabel.TabIndex = 3;
			// 
			// CustomerEdit
			// 
			this.CustomerEdit.Location = new System.Drawing.Point(104, 8);
			this.CustomerEdit.Name = "CustomerEdit";
			this.CustomerEdit.Size = new System.Drawing.Size(104, 23);
			this.CustomerEdit.TabIndex = 1;
			this.CustomerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.CustomerEdit.Validating += new System.ComponentModel.CancelEventHandler(this.CustomerEdit_Validating);
			// 
			// LabelSelectionCombo
			// 
			this.LabelSelectionCombo.Location = new System.Drawing.Point(8, 8);
			this.LabelSelectionCombo.Name = "LabelSelectionCombo";
			this.LabelSelectionCombo.Size = new System.Drawing.Size(96, 23);
			this.LabelSelectionCombo.TabIndex = 0;
			this.LabelSelectionCombo.Visible = false;
			this.LabelSelectionCombo.LostFocus += new System.EventHandler(this.LabelSelectionCombo_LostFocus);
			this.LabelSelectionCombo.SelectedIndexChanged += new System.EventHandler(this.LabelSelectorCombo_SelectedIndexChanged);
			// 
			// dtpDueDate
			// 
			this.dtpDueDate.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDueDate.Location = new System.Drawing.Point(104, 152);
			this.dtpDueDate.Name = "dtpDueDate";
			this.dtpDueDate.Size = new System.Drawing.Size(104, 23);
			this.dtpDueDate.TabIndex = 7;
			this.dtpDueDate.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
			this.dtpDueDate.ValueChanged += new System.EventHandler(this.dtpDueDate_ValueChanged);
			this.dtpDueDate.Click += new System.EventHandler(this.dtpDueDate_Click);
			this.dtpDueDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// dtpDueTime
			// 
			this.dtpDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpDueTime.Location = new System.Drawing.Point(104, 177);
			this.dtpDueTime.Name = "dtpDueTime";
			this.dtpDueTime.ShowUpDown = true;
			this.dtpDueTime.Size = new System.Drawing.Size(104, 24);
			this.dtpDueTime.TabIndex = 8;
			this.dtpDueTime.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
			this.dtpDueTime.GotFocus += new System.EventHandler(this.dtpDueTime_GotFocus);
			this.dtpDueTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// ToSiteEdit
			// 
			this.ToSiteEdit.Location = new System.Drawing.Point(104, 80);
			this.ToSiteEdit.Name = "ToSiteEdit";
			this.ToSiteEdit.Size = new System.Drawing.Size(104, 23);
			this.ToSiteEdit.TabIndex = 4;
			this.ToSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ToSiteEdit.LostFocus += new System.EventHandler(this.ToSiteEdit_LostFocus);
			this.ToSiteEdit.GotFocus += new System.EventHandler(this.ToSiteEdit_GotFocus);
			// 
			// ToLocationEdit
			// 
			this.ToLocationEdit.Location = new System.Drawing.Point(104, 104);
			this.ToLocationEdit.Name = "ToLocationEdit";
			this.ToLocationEdit.Size = new System.Drawing.Size(104, 23);
			this.ToLocationEdit.TabIndex = 5;
			this.ToLocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ToLocationEdit.LostFocus += new System.EventHandler(this.ToLocationEdit_LostFocus);
			this.ToLocationEdit.GotFocus += new System.EventHandler(this.ToLocationEdit_GotFocus);
			// 
			// cboDueDateOption
			// 
			// A pick list, the device's default style: the code reads SelectedItem, which an
			// editable box can leave empty.
			this.cboDueDateOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDueDateOption.Location = new System.Drawing.Point(104, 128);
			this.cboDueDateOption.Name = "cboDuteDateOption";
			this.cboDueDateOption.Size = new System.Drawing.Size(104, 23);
			this.cboDueDateOption.TabIndex = 6;
			this.cboDueDateOption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.cboDueDateOption.SelectedIndexChanged += new System.EventHandler(this.cboDuteDateOption_SelectedIndexChanged);
			// 
			// cboReservation
			// 
			this.cboReservation.Location = new System.Drawing.Point(104, 203);
			this.cboReservation.Name = "cboReservation";
			this.cboReservation.Size = new System.Drawing.Size(104, 23);
			this.cboReservation.TabIndex = 9;
			this.cboReservation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// lblReservationNum
			// 
			this.lblReservationNum.Location = new System.Drawing.Point(13, 203);
			this.lblReservationNum.Name = "lblReservationNum";
			this.lblReservationNum.Size = new System.Drawing.Size(91, 20);
			this.lblReservationNum.Text = "Reservation:";
			// 
			// CheckOut
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.lblReservationNum);
			this.Controls.Add(this.cboReservation);
			this.Controls.Add(this.cboDueDateOption);
			this.Controls.Add(this.ToLocationEdit);
			this.Controls.Add(this.ToSiteEdit);
			this.Controls.Add(this.dtpDueTime);
			this.Controls.Add(this.LabelSelectionCombo);
			this.Controls.Add(this.CustomerEdit);
			this.Controls.Add(this.AssetLabel);
			this.Controls.Add(this.AssetEdit);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.DescriptionTextLabel);
			this.Controls.Add(this.dtpDueDate);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SummaryButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
			{
				this.WindowState = FormWindowState.Maximized;
			}
			this.Name = "CheckOut";
			this.Text = "_Check-out";
			this.Load += new System.EventHandler(this.CheckOut_Load);
			this.ResumeLayout(false);

		}

		
		/// <summary>
		/// Acts only in quick mode, the reverse of the other caption clicks. After ToggleLabel, the
		/// selector button shows only while CustomerEdit is editable.
		/// </summary>
		private void CustomerLabel_Click(object sender, EventArgs e)
		{
            if (m_bQuick)
            {
                ToggleLabel(CustomerLabel, CustomerEdit, CustomerInfoLabel);
                SelectorButton.Visible = CustomerEdit.ReadOnly ? false : true;
            }
		}

		/// <summary>
		/// Outside quick mode, clicking the caption hands it and the option box to ToggleLabel. The
		/// date, time, site and location captions follow the same pattern with their own controls.
		/// </summary>
		private void DueDateLabel_Click(object sender, EventArgs e)
		{
            if (!m_bQuick)
            {
                ToggleLabel(DueDateLabel, cboDueDateOption);
            }
		}

		private void TimeLabel_Click(object sender, EventArgs e)
		{
            if (!m_bQuick)
            {
                ToggleLabel(TimeLabel, dtpDueTime);
            }
		}

		private void DateLabel_Click(object sender, EventArgs e)
		{
            if (!m_bQuick)
            {
                ToggleLabel(DateLabel, dtpDueDate);
            }
		}

		/// <summary>
		/// Opens a customer or employee search, chosen by bCustomer and seeded with the trimmed box
		/// text. Unlike the other info buttons, it does not check bDisabled, so it works before the
		/// rest of the form is enabled.
		/// </summary>
		private void CustomerInfoLabel_Click(object sender, EventArgs e)
		{
	        bInfoClicked = true;
			SearchForm calldlg;
			if (bCustomer)
			{
				calldlg = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.CUSTOMER);
			}
			else
			{
				calldlg = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.EMPLOYEE);
			}
			if (calldlg.ShowDialog() == DialogResult.OK)
			{
				CustomerEdit.Text = calldlg.SelectedValue;
				// set to true so CustomerEdit_Validating won't create a new customer if the customer does not exist in database.
                m_DataValid.CustEmpValid = true;
			}
			// The dialog is disposed whether or not a value was chosen, and bInfoClicked is
			// lowered only after that.
			calldlg.Dispose();
			bInfoClicked = false;
		}
		private void AssetInfoLabel_Click(object sender, EventArgs e)
		{
            // Does nothing while DisableAllControls is in effect.
            if (bDisabled == false)
            {
                bInfoClicked = true;
                SearchForm calldlg = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.ASSET);
                if (calldlg.ShowDialog() == DialogResult.OK)
                {
                    AssetEdit.Text = calldlg.SelectedValue;
                }
                calldlg.Dispose();
                bInfoClicked = false;
                // Runs after bInfoClicked is lowered, so the description, due date, destination
                // and reservations refresh for the chosen tag. It also runs when the dialog was
                // cancelled, revalidating the text already there. The handler never reads its
                // arguments, so null is passed.
                AssetEdit_Validating(null, null);   // force the certain events to happen on asset tag.
            }
		}

		private void ToSiteLabel_Click(object sender, EventArgs e)
		{
            if (!m_bQuick)
            {
                ToggleLabel(ToSiteLabel, ToSiteEdit, ToSiteInfoLabel);
            }
		}

		private void ToLocationLabel_Click(object sender, EventArgs e)
		{
            if (!m_bQuick)
            {
                ToggleLabel(ToLocationLabel, ToLocationEdit, ToLocationInfoLabel);
            }
        }

		private void ToSiteInfoLabel_Click(object sender, EventArgs e)
		{
            if (bDisabled == false)
            {
                // Focus goes to the site box before the dialog opens. The LostFocus this triggers
                // finds bInfoClicked set and skips its lookup, so the chosen name is checked only
                // when focus later leaves the box.
                ToSiteEdit.Focus();
                bInfoClicked = true;
                SearchForm calldlg = new SearchForm(ToSiteEdit.Text.Trim(), WtObjectType.SITE);
                if (calldlg.ShowDialog() == DialogResult.OK)
                {
                    ToSiteEdit.Text = calldlg.SelectedValue;
                }
                calldlg.Dispose();
                bInfoClicked = false;
            }
		}

		private void ToLocationInfoLabel_Click(object sender, EventArgs e)
		{
            // Does nothing while DisableAllControls is in effect.
            if (bDisabled == false)
            {
                this.ToLocationEdit.Focus();
                // Locations are searched within a site, so the trimmed site text is required.
                // Without it, the user is told to pick a site and focus moves to the site box.
                if (this.ToSiteEdit.Text.Trim().Length > 0)
                {
                    bInfoClicked = true;
                    SearchForm calldlg = new SearchForm(ToSiteEdit.Text.Trim(), ToLocationEdit.Text.Trim(), WtObjectType.LOCATION);
                    if (calldlg.ShowDialog() == DialogResult.OK)
                    {
                        this.ToLocationEdit.Text = calldlg.SelectedValue;
                    }
                    calldlg.Dispose();
                    bInfoClicked = false;
                }
                else
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE);
                    this.ToSiteEdit.Focus();
                }
            }
		}

        /// <summary>
        /// Fills the base form's ControlList, which it uses when moving to the next available
        /// control. The order fixes the indexes: 0 customer, 1 asset, 2 site, 3 location, 4 due
        /// date option, 5 date picker, 6 time picker. Load sets gnCurrentControl to 0,
        /// AssetEdit_GotFocus sets it to 1, and DisableAdvancedControls switches off entries 2 to 6
        /// by position.
        /// </summary>
        private void InitializeControlArray()
        {
            // Cleared first so that a repeated call does not add duplicate entries.
            this.ControlList.Clear();

            // create an CustomerControl object and add it to the collection
            WtControl wtCustomer = new WtControl();	// 0: Cust/Empl TextBox
            wtCustomer.ControlObj = this.CustomerEdit;
            wtCustomer.CtlEnabled = true;
            wtCustomer.CtlPinned = false;
            wtCustomer.CtlName = wtCustomer.ControlObj.Name;
            this.ControlList.Add(wtCustomer);

            // create an AssetEdit object and add it to the collection
            WtControl wtAssetEdit = new WtControl();	// 1: Asset TextBox
            wtAssetEdit.ControlObj = this.AssetEdit;
            wtAssetEdit.CtlEnabled = true;
            wtAssetEdit.CtlPinned = false;
            wtAssetEdit.CtlName = wtAssetEdit.ControlObj.Name;
            this.ControlList.Add(wtAssetEdit);

            WtControl wtToSite = new WtControl();   // 2: To Site TextBox
            wtToSite.ControlObj = this.ToSiteEdit;
            wtToSite.CtlEnabled = true;
            wtToSite.CtlPinned = false;
            wtToSite.CtlName = wtToSite.ControlObj.Name;
            this.ControlList.Add(wtToSite);

            WtControl wtToLocation = new WtControl(); // 3: To Location TextBox
            wtToLocation.ControlObj = this.ToLocationEdit;
            wtToLocation.CtlEnabled = true;
            wtToLocation.CtlPinned = false;
            wtToLocation.CtlName = wtToLocation.ControlObj.Name;
            this.ControlList.Add(wtToLocation);

            WtControl wtDuteDateOption = new WtControl();   // 4: Due Date Combo Box
            wtDuteDateOption.ControlObj = this.cboDueDateOption;
            wtDuteDateOption.CtlEnabled = true;
            wtDuteDateOption.CtlPinned = false;
            wtDuteDateOption.CtlName = wtDuteDateOption.ControlObj.Name;
            this.ControlList.Add(wtDuteDateOption);

            WtControl wtDueDatePicker = new WtControl();    // 5: Due Date Picker
            wtDueDatePicker.ControlObj = this.dtpDueDate;
            wtDueDatePicker.CtlEnabled = true;
            wtDueDatePicker.CtlPinned = false;
            wtDueDatePicker.CtlName = wtDueDatePicker.ControlObj.Name;
            this.ControlList.Add(wtDueDatePicker);

            WtControl wtDueTimePicker = new WtControl();    // 6: Due Time Picker
            wtDueTimePicker.ControlObj = this.dtpDueTime;
            wtDueTimePicker.CtlEnabled = true;
            wtDueTimePicker.CtlPinned = false;
            wtDueTimePicker.CtlName = wtDueTimePicker.ControlObj.Name;
            this.ControlList.Add(wtDueTimePicker);
        }

        /// <summary>
        /// The order matters here. The control list must exist before DisableAdvancedControls runs.
        /// The pickers and session start are set to the current time before a prefilled tag is
        /// validated, so a due date computed from that tag is not overwritten afterwards.
        /// </summary>
        private void CheckOut_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);

            // Populate the Control Array
            InitializeControlArray();
            LoadLanguageStrings();
            LoadIcons();

            this.dtpDueDate.Value = DateTime.Now;
            dtSessionStart = DateTime.Now;
            this.dtpDueTime.Value = DateTime.Now;

            try
            {
                //Loading previously selected customer or employee label
                PelmeviaRegistry.RootKey rk = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                // A nonzero handle means the app's registry key opened. Value 2 selects the
                // employee item, whose SelectedIndexChanged handler sets bCustomer to false,
                // updates the caption and writes the value back. Any other value or any exception
                // keeps customer mode.
                int i = PelmeviaRegistry.OpenKey(rk, "\\SOFTWARE\\Apps\\Pelmevia MobileAsset");
                if (i != 0)
                {
                    int nValue = PelmeviaRegistry.QueryValueInteger(i, CUSTOREMP_REG);
                    if (nValue == 2)    // customer equals to 1, employee equals to 2
                    {
                        LabelSelectionCombo.SelectedIndex = 1;
                    }
                }
            }
            catch
            {
            }
            // Reservation entry appears only when reservations are enabled.
            this.lblReservationNum.Visible = WtPpcUtility.ReservationOn;
            this.cboReservation.Visible = WtPpcUtility.ReservationOn;

            // The prefilled tag is validated as if the user had left the asset box, which fills
            // the description, due date and destination.
            if (!string.IsNullOrEmpty(m_sPreFillAssetTag))
            {
                AssetEdit.Text = m_sPreFillAssetTag;
                AssetEdit_Validating(null, null);   // force the certain events to happen on asset tag.
            }

            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            // Quick mode leaves customer and asset as the only inputs. Otherwise the entry
            // controls stay disabled until CustomerEdit_Validating accepts a customer or employee
            // and calls EnableAllControls.
            if (m_bQuick)
            {
                DisableAdvancedControls();
            }
            else
            {
                // Disable commit buttons until they at least have done one checkout
                SummaryButton.Enabled = false;
                DisableAllControls();
            }
            // Entry 0 of ControlList is CustomerEdit, matching the focus set next.
            gnCurrentControl = 0;
            CustomerEdit.Focus();
        }

        /// <summary>
        /// Asset and description captions use the same WtLabel lookup and fallback as
        /// LoadAllControls. The OK tooltip reads as commit in quick mode and as check-out
        /// otherwise, so m_bQuick must already be set.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE;

            WtLabel wl = new WtLabel();
            wl.AddKeyField("form_id");
            wl.FormId = 10205;
            wl.AddKeyField("field");
            try
            {
                wl.Field = "asset_tag";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    AssetLabel.Text = wl.Label;
                }
                else
                {
                    AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_ASSET;
                }
            }
            catch (Exception)
            {
                AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_ASSET;
            }

            try
            {
                wl.Field = "description";
                if (wl.Retrieve(WtPpcUtility.cn, null))
                {
                    DescriptionLabel.Text = wl.Label;
                }
                else
                {
                    DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DESC;
                }
            }
            catch (Exception)
            {
                DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DESC;
            }
            this.SummaryButton.ToolTip = WtLanguageStrings.FINISH_BUTTON;
            if (m_bQuick)
            {
                this.OKButton.ToolTip = WtLanguageStrings.COMMIT_BUTTON;
            }
            else
            {
                this.OKButton.ToolTip = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_BUTTON;
            }
            this.CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }

        private void LoadIcons()
        {
            this.OKButton.Image = WtImage.Add;
            this.CloseButton.Image = WtImage.Cancel;
            this.SummaryButton.Image = WtImage.Save;
            // One Find bitmap is shared by all four info buttons.
            System.Drawing.Bitmap FindButtonBitmap = WtImage.Find;
            this.ToSiteInfoLabel.Image = FindButtonBitmap;
            this.ToLocationInfoLabel.Image = FindButtonBitmap;
            this.AssetInfoLabel.Image = FindButtonBitmap;
            this.CustomerInfoLabel.Image = FindButtonBitmap;
        }

        /// <summary>
        /// Returns false only when all of these hold: reservations are on, an availability row for
        /// this asset overlaps the check-out window, that row names another customer or employee,
        /// and the user answers No. Every other path returns true, including a query error.
        /// </summary>
        private bool CheckConflict(int nAssetID, int nCheckOutID, System.DateTime dtCheckOutDueDate)
        {
            bool bNoConflict = true;

            if (WtPpcUtility.ReservationOn)
            {
                try
                {
                    // A fixed en-US culture with "/" and ":" separators produces the MM/dd/yyyy
                    // HH:mm:ss text used in the where clause, whatever the device's regional
                    // settings are.
                    System.Globalization.CultureInfo bc = new System.Globalization.CultureInfo("en-US");
                    bc.DateTimeFormat.DateSeparator = "/";
                    bc.DateTimeFormat.TimeSeparator = ":";

                    DateTime now = DateTime.Now;
                    // The window starts one minute before now.
                    string sCheckOutDate  = now.AddMinutes(-1).ToString("MM/dd/yyyy HH:mm:ss", bc);
                    // A default due date means no due date, so the window is stretched to the same
                    // far-future end that UpdateAssetAvailabilityTable writes.
                    if (dtCheckOutDueDate == default(System.DateTime))
                    {
                        dtCheckOutDueDate = new System.DateTime(2099, 12, 31, 0, 0, 0);
                    }
                    string sCheckOutDueDate = dtCheckOutDueDate.ToString("MM/dd/yyyy HH:mm:ss", bc);
                    // A row overlaps when it starts no later than the due date and ends no earlier
                    // than the window start. Example: the window runs from 09:59 today to 12:00
                    // tomorrow. A row from 11:00 to 15:00 tomorrow overlaps; a row ending at 09:30
                    // today does not.
                    string sWhere = "( ";
                    sWhere += "start_date <= '" + sCheckOutDueDate + "'";
                    sWhere += " and ";
                    sWhere += "end_date >= '" + sCheckOutDate + "'";
                    sWhere += " )";

                    WtSqlSelect ss = new WtSqlSelect();
                    ss.AddFromTable("asset_availability");
                    ss.AddSelectColumn("customer_id");
                    ss.AddSelectColumn("employee_id");
                    ss.AddWhereCriteria("asset_id", "=", nAssetID);
                    ss.AddWhereCriteria(sWhere);
                    WtSqlResults wr = ss.ExecuteSql();
                    for (int i = 0; i < wr.RowCount; i++)
                    {
                        int nCustomerID = wr.GetValueAsInt("customer_id", i);
                        int nEmployeeID = wr.GetValueAsInt("employee_id", i);
                        // A row conflicts when it carries a nonzero customer or employee id that
                        // differs from the checking-out id. Both columns are compared with that
                        // one id in either mode. Only the first conflicting row is asked about,
                        // since either answer leaves the loop.
                        if ((nCustomerID != 0 && nCustomerID != nCheckOutID) ||
                            (nEmployeeID != 0 && nEmployeeID != nCheckOutID))
                        {
                            //Display warning msg if conflict exists
                            string sConflict = String.Format(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CONFLICT,
                                                            AssetEdit.Text.Trim(), sCheckOutDate, sCheckOutDueDate);

                            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(sConflict, 
                                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                //Yes select
                                bNoConflict = true;
                                break;
                            }
                            else
                            {
                                //No select
                                bNoConflict = false;
                                break;
                            }
                        }
                    }
                }
                catch (Exception e5)
                {
                    // The error is reported, but bNoConflict stays true, so the check-out goes
                    // ahead.
                    Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CHECK_ASSET_AVAILABILITY + e5.Message,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
            return bNoConflict;
        }

        /// <summary>
        /// Find the whether the reservation number already exist in the asset availablitity
        /// If not return the reservation id of the record.
        /// If one already exist it should cancel and modify that reservation so return 0
        /// </summary>
        /// <param name="nAssetID">Asset id</param>
        /// <param name="nCheckOutID">Customer or Employee id</param>
        /// <param name="sReservationNum">Reservation number need to add</param>
        /// <returns></returns>
        private int GetReservationIDByNumber(int nAssetID, int nCheckOutID, string sReservationNum)
        {
            // Looks up one asset_availability row keyed by asset id, the trimmed reservation combo
            // text, and customer_id or employee_id chosen by bCustomer. Returns its ReservationId,
            // or 0 when no row matches. The only caller passes that same combo text as
            // sReservationNum.
            int nReservationID = 0;
            {
                WtAssetAvailability aa = new WtAssetAvailability();
                aa.ShouldThrowRetrieveError = false;    // If not found, don't throw exception.
                aa.AddKeyField("asset_id");
                aa.AssetId = nAssetID;
                aa.AddKeyField("reservation_number");
                aa.ReservationNumber = this.cboReservation.Text.Trim();
                if (bCustomer)
                {
                    aa.AddKeyField("customer_id");
                    aa.CustomerId = nCheckOutID;
                }
                else
                {
                    aa.AddKeyField("employee_id");
                    aa.EmployeeId = nCheckOutID;
                }
                if (aa.Retrieve())
                {
                    nReservationID = aa.ReservationId;
                }
            }
            return nReservationID;
        }

		/// <summary>
		/// ResetFields(); 
		/// Clears the customer, asset tag, description, to site, to location, and
		/// datetimes to default values, then moves the focus to the next available control. 
		/// Does not alter the SiteName or LocationName variables. 
		/// </summary> 
		private void ResetFields()
		{
            // Prepares the form for the next asset. bAddedToPending is cleared here, which is why
            // ClickOKButton's queueing path sets it only after calling this method.
            this.bAddedToPending = false; 
			// A read-only customer box, as after the first asset is queued, keeps its text and its
			// valid flag, so the next asset goes to the same customer or employee.
			if (CustomerEdit.ReadOnly == false)
			{
				CustomerEdit.Text = "";

				// set the Customer validation status to false if we clear the customer
				// edit box.
                m_DataValid.CustEmpValid = false;
			}
			if (AssetEdit.ReadOnly == false)
			{
				AssetEdit.Text = "";
                m_DataValid.AssetValid = false;
			}

			this.DescriptionTextLabel.Text = "";

            // When the option box is usable, or in quick mode, index 0 is selected again; the
            // change handler runs only if another option was selected. Otherwise the chosen option
            // is kept. CheckOutLength then resets both pickers to today and now, Custom resets
            // each picker that is still enabled, and both due flags are marked valid.
            if (cboDueDateOption.Enabled || this.m_bQuick)
            {
                cboDueDateOption.SelectedIndex = 0;
            }
            else
            {
                if (((WtDualObject)this.cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.CheckOutLength)
                {
                    dtpDueDate.Value = DateTime.Today;
                    dtpDueTime.Value = DateTime.Now;
                }
                else if (((WtDualObject)this.cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.Custom)
                {
                    if (dtpDueDate.Enabled || this.m_bQuick)
                    {
                        dtpDueDate.Value = DateTime.Today;
                    }
                    if (dtpDueTime.Enabled || this.m_bQuick)
                    {
                        dtpDueTime.Value = DateTime.Now;
                    }
                }
                m_DataValid.DueDateValid = true;
                m_DataValid.DueTimeValid = true;
            }

            // The destination boxes are cleared when editable, and always in quick mode, where
            // they are read-only but filled from the asset. Their flags drop to false until
            // AssetEdit_Validating or the LostFocus handlers set them again.
            if (!ToSiteEdit.ReadOnly || this.m_bQuick == true)
			{
				ToSiteEdit.Text = "";

				// set the site validation status to false if we clear the site
				// edit box.
				m_DataValid.ToSiteValid = false;
			}
			if (!ToLocationEdit.ReadOnly || this.m_bQuick == true)
			{
				ToLocationEdit.Text = "";

				// set the location validation status to false if we clear the location
				// edit box.
				m_DataValid.ToLocationValid = false;
			}

            // With both ids 0, ReloadReservations resolves them from the box text, so after the
            // reset only a kept customer or employee can still list reservations.
            ReloadReservations(0, 0);

            // -1 puts the current position before ControlList entry 0 when the base form picks the
            // next available control.
            gnCurrentControl = -1;
			this.SetFocusOnNextAvailControl();
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			this.ClickOKButton();
		}

        /// <summary>
        /// Handles the whole check-out of one asset. It moves focus so pending Validating handlers
        /// fire, rechecks site and location, and walks the six validity flags, reporting the first
        /// failure. It then checks pendingTrans for the same tag, builds and checks the due date,
        /// re-reads the asset and the customer or employee, and asks about reservation conflicts.
        /// Finally it commits in quick mode or queues otherwise.
        /// </summary>
        protected override void ClickOKButton()
        {
            // Taking the focus runs the Validating of the edit box being left. The OK button is
            // hidden in quick mode and a hidden button takes no focus, so the commit button does.
            if (!this.OKButton.Focus())
            {
                this.SummaryButton.Focus();
            }

            // On a Pocket PC the validation events may run out of order,
            // so make sure the site and location are checked again here.
            if (m_DataValid.ToSiteValid && m_DataValid.ToLocationValid)
            {
                // The recheck runs only when both flags are already true, and it recomputes them
                // from the box text.
                int siteId = 0;
                int locId = 0;
                // A known site clears the location flag and leaves the block below to decide it
                // from the location text. An unknown or empty site fails, so an empty site box,
                // which ToSiteEdit_LostFocus accepts, is refused here with the invalid-site
                // message.
                if (ToSiteEdit.Text.Trim().Length > 0)
                {
                    siteId = WtPpcUtility.GetSiteId(this.ToSiteEdit.Text.Trim());
                    if (siteId == 0)
                    {
                        m_DataValid.ToSiteValid = false;
                    }
                    else
                    {
                        m_DataValid.ToLocationValid = false;
                    }
                }
                else
                {
                    m_DataValid.ToSiteValid = false;
                }

                // The location is looked up with the trimmed site text but the location text as
                // typed. Example: a known site with an empty location box ends with
                // ToLocationValid false and the invalid-location message.
                if (ToLocationEdit.Text.Trim().Length > 0)
                {
                    locId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
                    if (locId == 0)
                    {
                        m_DataValid.ToLocationValid = false;
                    }
                    else
                    {
                        m_DataValid.ToLocationValid = true;
                    }
                }
                else
                {
                    m_DataValid.ToLocationValid = false;
                }
            }

            // Each nested level tests one flag. On failure, the matching else branch near the end
            // of the method reports it and selects and focuses the offending field.
            if (m_DataValid.CustEmpValid)
            {
                if (m_DataValid.AssetValid)
                {
                    if (m_DataValid.DueDateValid)
                    {
                        if (m_DataValid.DueTimeValid)
                        {
                            if (m_DataValid.ToSiteValid)
                            {
                                if (m_DataValid.ToLocationValid)
                                {
                                    bool bGo = true;
                                    try
                                    {
                                        // Set as soon as every flag passes, before the duplicate
                                        // and due-date checks. The close prompt and the Summary
                                        // button therefore treat the session as started even if
                                        // this asset is then refused.
                                        this.bStartedSession = true;
                                        //The customer cannot have previously added this asset to the pending transactions
                                        //warn him or her if this is the case
                                        foreach (WtCheckOutRules pendingCheckOut in pendingTrans)
                                        {
                                            // Tags are compared exactly with the trimmed box text.
                                            // A Yes answer removes the earlier queued check-out
                                            // and leaves the loop at once. The break is what stops
                                            // the foreach from going on over the changed
                                            // ArrayList, which would throw.
                                            if (pendingCheckOut.Asset.AssetTag == AssetEdit.Text.Trim())
                                            {
                                                DialogResult res = MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ASSET_ALREADY_CHECK_OUT,
                                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                                if (res == DialogResult.No)
                                                {
                                                    bGo = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    bGo = true;
                                                    //They accepted to remove the asset from the pending transactions
                                                    pendingTrans.Remove(pendingCheckOut);
                                                    break;
                                                }
                                            } // end if the asset has already been checked out in the pending transactions
                                        } // end foreach pending transaction
                                    }
                                    catch (Exception e2)
                                    {
                                        // A failure in this scan is only logged; bGo keeps its
                                        // value and the check-out goes on.
                                        PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckOut.ClickOKButton().1: " + e2.ToString()); 
                                    }

                                    if (bGo)
                                    {
                                        // Combine date and time together
                                        bGo = true;
                                        SqlCeTransaction sTrans = null;
                                        try
                                        {
                                            // The default DateTime stands for no due date. It
                                            // stays when the option is None, or when the option is
                                            // CheckOutLength and the asset has no check-out
                                            // length. CheckConflict and
                                            // UpdateAssetAvailabilityTable replace it with a
                                            // far-future end date.
                                            System.DateTime dDueDateTime = default(System.DateTime);

                                            // The pickers are read only for Custom, or for
                                            // CheckOutLength when the asset has a positive
                                            // check-out length.
                                            if (((WtDualObject)this.cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.Custom ||
                                                (((WtDualObject)this.cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.CheckOutLength && !IsDefaultNoDueDate()))
                                            {
                                                // The day comes from the date picker and the hour
                                                // and minute from the time picker, with seconds set
                                                // to zero. Example: the 5th in the date picker and
                                                // 14:37:52 in the time picker give 14:37:00 on the
                                                // 5th.
                                                dDueDateTime = new DateTime(
                                                dtpDueDate.Value.Year, dtpDueDate.Value.Month, dtpDueDate.Value.Day,
                                                dtpDueTime.Value.Hour, dtpDueTime.Value.Minute, 0);

                                                // The due date may not lie in the past
                                                if (dDueDateTime < DateTime.Now.AddMinutes(-1))
                                                {
                                                    bGo = false;
                                                }
                                            }

                                            // A past due date is the only thing that can make bGo
                                            // false at this point.
                                            if (bGo == false)
                                            {
                                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_DATETIME_SELECTION_PAST_DUE,
                                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                            }
                                            else
                                            {
                                                bGo = true;
                                            }
                                            if (bGo)
                                            {
                                                // For pending transactions
                                                int nConflictCheckOutID = 0;    // customer or employee ID which has the asset already
                                                // The asset is fetched again by tag at commit time.
                                                // If it is no longer found, the check-out stops with
                                                // the not-exist message.
                                                WtAsset wtAsset = new WtAsset();
                                                if (bGo)
                                                {
                                                    WtAssetRules wtAssetRules = new WtAssetRules();
                                                    if (wtAssetRules.GetAsset(this.AssetEdit.Text.Trim(), ref wtAsset))
                                                    {
                                                        // The id is read from the filled object whether or
                                                        // not the lookup reports success. It serves as the
                                                        // checking-out id for the conflict check, the
                                                        // reservation lookup and the rules object.
                                                        if (bCustomer)
                                                        {
                                                            WtCustomer wtCustomer = new WtCustomer();
                                                            WtCustomerRules wtCustomerRules = new WtCustomerRules();
                                                            wtCustomerRules.GetCustomer(this.CustomerEdit.Text.Trim(), ref wtCustomer);
                                                            nConflictCheckOutID = wtCustomer.CustomerId;
                                                        }
                                                        else
                                                        {
                                                            WtEmployee emp = new WtEmployee();
                                                            WtEmployeeRules empRules = new WtEmployeeRules();
                                                            empRules.GetEmployee(this.CustomerEdit.Text.Trim(), ref emp);
                                                            nConflictCheckOutID = emp.EmployeeId;
                                                        }
                                                        //If we are in a reservation environment
                                                        //verify the checkout doesn't overlap a reservation
                                                        bGo = CheckConflict(wtAsset.AssetId, nConflictCheckOutID, dDueDateTime);
                                                    }
                                                    else
                                                    {
                                                        bGo = false;
                                                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ASSET_NOT_EXIST + ": " + AssetEdit.Text,
                                                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                                    }
                                                }

                                                if (bGo)
                                                {
                                                    // Commit the CheckOut thru the WtCheckOutRules class, or keep it pending
                                                    sTrans = WtPpcUtility.cn.BeginTransaction();
                                                    // Stays false unless a quick-mode commit succeeds,
                                                    // and a false value selects the failure message
                                                    // below.
                                                    bGo = false;
                                                    int nLocationId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
                                                    bool bMoveLocation = true;
                                                    // bMoveLocation is false only when the asset already
                                                    // sits at the target location and
                                                    // CheckChildrenLocNeedMove finds no child elsewhere.
                                                    // Example: asset and target are both location 12,
                                                    // one child is at 15, so bMoveLocation stays true.
                                                    if (nLocationId == wtAsset.LocationId)
                                                    {
                                                        //Asset is already at the location
                                                        if (this.CheckChildrenLocNeedMove(wtAsset, nLocationId) == false)
                                                        {
                                                            bMoveLocation = false;
                                                        }
                                                    }

                                                    int nReservationID = 0;
                                                    // A reservation id is looked up only when the
                                                    // reservation box has text; otherwise 0 is passed.
                                                    if (this.cboReservation.Text.Trim() != string.Empty)
                                                    {
                                                        nReservationID = GetReservationIDByNumber(wtAsset.AssetId, nConflictCheckOutID, this.cboReservation.Text.Trim());
                                                    }

                                                    WtCheckOutRules wtCheckOutRules = null;
                                                    // The due date is split into its date and a short
                                                    // time string; an unset due date passes DateTime's
                                                    // default date.
                                                    wtCheckOutRules = new WtCheckOutRules(wtAsset,
                                                        dDueDateTime.Date, dDueDateTime.ToShortTimeString(),
                                                        nConflictCheckOutID, bCustomer, nLocationId, bMoveLocation,
                                                        nReservationID);
                                                    if (this.m_bQuick)
                                                    {
                                                        // The availability row is written after the commit
                                                        // and outside the transaction. A failure there is
                                                        // only reported and does not undo the check-out.
                                                        if (wtCheckOutRules.CommitCheckOut(sTrans))
                                                        {
                                                            sTrans.Commit();
                                                            sTrans = null;
                                                            bGo = true;
                                                            UpdateAssetAvailabilityTable(wtAsset.AssetId, nConflictCheckOutID, dDueDateTime);
                                                        }
                                                        else
                                                        {
                                                            sTrans.Rollback();
                                                            sTrans = null;
                                                        }

                                                        if (bGo)
                                                        {
                                                            // Only a committed transaction notifies
                                                            // WtUploadChecker; the fields are then cleared for
                                                            // the next asset.
                                                            WtUploadChecker.TransactionHasBeenCommitted();
                                                            ResetFields();
                                                        }
                                                        else
                                                        {
                                                            WtMobileUtility.HandleException(
                                                                WtLanguageStrings.MOBILEASSET_PPC_CHECKOUTASSET_FAIL,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Nothing is written outside quick mode. The rules
                                                        // object is queued and the customer controls are
                                                        // locked, so every queued check-out shares one
                                                        // customer or employee until the summary starts a
                                                        // new session.
                                                        sTrans.Rollback();
                                                        sTrans = null;
                                                        pendingTrans.Add(wtCheckOutRules);
                                                        this.CustomerInfoLabel.Enabled = false;
                                                        this.CustomerEdit.ReadOnly = true;
                                                        this.CustomerEdit.Enabled = false;
                                                        this.LabelSelectionCombo.Enabled = false;
                                                        this.SelectorButton.Enabled = false;
                                                        ResetFields();
                                                        AssetEdit.Focus();
                                                        // Set after ResetFields, which clears it.
                                                        bAddedToPending = true;
                                                        this.SummaryButton.Enabled = true;
                                                        this.SummaryButton.Refresh();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e3)
                                        {
                                            // The error is logged and an open transaction is
                                            // rolled back. sTrans is set to null after each commit
                                            // or rollback above, so it is never rolled back twice.
                                            PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckOut.ClickOKButton().3: " + e3.ToString());
                                            if (sTrans != null)
                                            {
                                                sTrans.Rollback();
                                            }
                                        }
                                    } // if not older transaction
                                }
                                else
                                {
                                    // Each failure branch shows its message, selects the field's
                                    // whole text so a new entry replaces it, and focuses the
                                    // field.
                                    WtMobileUtility.HandleException(
                                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_LOCATION,
                                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                    this.ToLocationEdit.SelectionStart = 0;
                                    this.ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                                    this.ToLocationEdit.Focus();
                                }
                            }
                            else
                            {
                                WtMobileUtility.HandleException(
                                    WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE,
                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.ToSiteEdit.SelectionStart = 0;
                                this.ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
                                this.ToSiteEdit.Focus();
                            }
                        }
                        else
                        {
                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_INVALID_DATETIME_SELECTION,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            this.dtpDueTime.Focus();
                        }
                    }
                    else
                    {
                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_INVALID_DATETIME_SELECTION,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        this.dtpDueDate.Focus();
                    }
                }
                else
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_ASSET_NOT_EXIST,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);

                    this.AssetEdit.SelectionStart = 0;
                    this.AssetEdit.SelectionLength = AssetEdit.Text.Length;
                    AssetEdit.Focus();
                }
            }
            else
            {
                // The message names a customer or an employee according to the selector.
                if (bCustomer)
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_CUSTOMER,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
                else
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_EMPLOYEE,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
                this.CustomerEdit.SelectionStart = 0;
                this.CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                this.CustomerEdit.Focus();
            }
        }

        /// <summary>
        /// Handles the Summary button. In quick mode it simply commits like OK. Otherwise it acts
        /// only once a session has started and the controls are enabled. Text left in the asset box
        /// first goes through ClickOKButton, and the summary opens when bAddedToPending is true or
        /// the box was empty. ResetFields is the only place that clears bAddedToPending, so it can
        /// still be true from an earlier queued asset.
        /// </summary>
        private void CommitButton_Click(object sender, EventArgs e)
        {
            if (this.m_bQuick == false)
            {
                if (bStartedSession)
                {
                    if (bDisabled == false)
                    {
                        bool bPendingExists = false;
                        // The length is untrimmed, so any text, even spaces, triggers an OK
                        // attempt.
                        if (this.AssetEdit.Text.Length > 0)
                        {
                            bPendingExists = true;
                            this.ClickOKButton();
                        }

                        if (bAddedToPending || !bPendingExists)
                        {
                            // The summary receives the session start, the started flag and
                            // pendingTrans, plus the signature and print choices kept from its
                            // last showing.
                            CheckOutSummary csSummary = new CheckOutSummary(dtSessionStart, bStartedSession, pendingTrans);
                            bStartedSession = false;
                            csSummary.SignatureValue = this.bSignaturePersist;
                            csSummary.PrintValue = this.bPrintPersist;
                            csSummary.ShowDialog();
                            // A new session unlocks the customer controls and clears the customer
                            // box and pendingTrans. It also records a new session time and
                            // disables the entry controls again until a customer or employee is
                            // validated.
                            if (csSummary.NewSession)
                            {
                                this.CapturedSignature = false;
                                csSummary.Dispose();
                                dtSessionStart = DateTime.Now;
                                bStartedSession = false;
                                this.LabelSelectionCombo.Enabled = true;
                                this.SelectorButton.Enabled = true;
                                this.CustomerInfoLabel.Enabled = true;
                                this.CustomerEdit.Enabled = true;
                                this.CustomerEdit.ReadOnly = false;
                                this.CustomerEdit.Text = "";
                                this.CustomerEdit.Focus();
                                this.DisableAllControls();
                                pendingTrans.Clear();
                            }
                            else
                            {
                                bStartedSession = true; // lets the user browse back and forth with the summary screen.
                                // Otherwise the queue is kept, and the signature and print choices
                                // carry over to the next showing.
                                this.CapturedSignature = csSummary.bSignatureSaved;
                                this.bSignaturePersist = csSummary.SignatureValue;
                                this.bPrintPersist = csSummary.PrintValue;
                                
                                csSummary.Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                ClickOKButton();
            }
        }

        private bool ValidateClose()
        {
            // Asks only when a non-quick session has started. Yes empties pendingTrans and allows
            // closing; No refuses. Quick mode and unstarted sessions close without asking.
            if (bStartedSession && m_bQuick == false)
            {
                DialogResult res = MessageBox.Show("Are you sure you want to discard the transactions?", "Warning",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.Yes)
                {
                    this.pendingTrans.Clear();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

		private void CloseButton_Click(object sender, EventArgs e)
		{
            // bClosePressed is raised first, so CustomerEdit_Validating does nothing during the
            // close. Declining the discard opens the summary through CommitButton_Click instead,
            // and the flag is then lowered.
            this.bClosePressed = true;
            if (ValidateClose() == true)
            {
                this.ClickCancelButton();
            }
            else
            {
                CommitButton_Click(null, null);
                this.bClosePressed = false;
            }
		}

        protected override void ClickCancelButton()
        {   
            // bInfoClicked is raised so that Validating and LostFocus handlers running as the form
            // closes skip their lookups. The form then closes with Cancel.
            this.bInfoClicked = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

		private void SelectorButton_Click(object sender, EventArgs e)
		{
			// Swaps CustomerLabel for the selector combo at the same spot. An empty combo text is
			// seeded from the caption before the combo takes focus.
			CustomerLabel.Visible = false;
			this.LabelSelectionCombo.Visible = true;

			if (this.LabelSelectionCombo.Text.Trim() == "")
			{
				this.LabelSelectionCombo.Text = this.CustomerLabel.Text;
			}
			this.LabelSelectionCombo.Focus();
		}

		private void LabelSelectorCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 means customer and any other index means employee. The caption takes the
			// chosen item's text and the combo hides again. The choice is stored in the registry
			// as 1 or 2 so Load restores it next time; registry failures are ignored.
			if (this.LabelSelectionCombo.SelectedIndex == 0)
			{
				this.bCustomer = true;
			}
			else
			{
				this.bCustomer = false;
			}
			
			this.CustomerLabel.Text = LabelSelectionCombo.SelectedItem.ToString();

			this.LabelSelectionCombo.Visible = false;
			this.CustomerLabel.Visible = true;
			this.CustomerEdit.Focus();

            // Write out to the registry
            try
            {
                PelmeviaRegistry.RootKey rk = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int i = PelmeviaRegistry.OpenKey(rk, "\\SOFTWARE\\Apps\\Pelmevia MobileAsset");
                if (i != 0)
                {
                    if (this.bCustomer)
                    {
                        PelmeviaRegistry.SetValue(i, CUSTOREMP_REG, (int)1);
                    }
                    else
                    {
                        PelmeviaRegistry.SetValue(i, CUSTOREMP_REG, (int)2);
                    }
                    PelmeviaRegistry.CloseKey(ref i);
                }
            }
            catch
            {
            }
		}

		private void LabelSelectionCombo_LostFocus(object sender, EventArgs e)
		{
			// Leaving the combo without choosing restores the caption and keeps the current mode.
			this.LabelSelectionCombo.Visible = false;
			CustomerLabel.Visible = true;
		}

		private void dtpDueDate_Click(object sender, EventArgs e)
		{
			// Tells the base form, by control name, that the date picker is current.
			SetCurrentControl(((Control)sender).Name);
		}

		private void dtpDueDate_ValueChanged(object sender, EventArgs e)
		{
			// Any change of the date counts as valid.
			m_DataValid.DueDateValid = true;
		}

        private void SetDefaultNoDueDate(bool noDueDate)
        {
            // Clearing the flag also hides NoDueDateLabel. Setting it leaves visibility to
            // SetDefaultNoDueDateLabel, which is called separately.
            m_defaultNoDueDate = noDueDate;
            if (!m_defaultNoDueDate)
            {
                HideDefaultNoDueDateLabel();
            }
        }

        private bool IsDefaultNoDueDate()
        {
            return m_defaultNoDueDate;
        }

        private void HideDefaultNoDueDateLabel()
        {
            NoDueDateLabel.Visible = false;
        }

        private void SetDefaultNoDueDateLabel()
        {
            // Shows the label exactly when the asset has no default due date.
            NoDueDateLabel.Visible = m_defaultNoDueDate;
        }

		private void AssetEdit_GotFocus(object sender, EventArgs e)
		{
			// Index 1 in ControlList is AssetEdit.
			this.gnCurrentControl = 1;
		}
        
		/// <summary>
		/// Resolves the asset tag. It runs as AssetEdit's Validating handler and is also called
		/// directly with null arguments from Load and AssetInfoLabel_Click; it never cancels focus
		/// movement. On success it sets AssetValid, shows the description, sets the due date
		/// according to the option and fills the destination from the asset's current location. It
		/// finally reloads reservations.
		/// </summary>
		private void AssetEdit_Validating(object sender, System.EventArgs e)
		{
            // Returns without effect while this method's own message box is open.
            if (this.bMessageShowing == false)
            {
                int nAssetID = 0;
                // An empty box, or a call while a search dialog is open, skips the lookup but
                // still reloads reservations.
                if (!this.bInfoClicked && AssetEdit.Text.Trim().Length > 0)
                {
                    try
                    {
                        // Marked invalid first, so a missing asset, a refusal or an exception
                        // leaves it invalid.
                        m_DataValid.AssetValid = false;

                        // Clear the Description so that we know this is a valid value and that we can proceed
                        DescriptionTextLabel.Text = "";

                        // The destination boxes are cleared when editable, and always in quick
                        // mode, where the asset's own location fills them.
                        if (ToSiteEdit.ReadOnly == false || this.m_bQuick == true)
                        {
                            ToSiteEdit.Text = "";
                        }

                        if (ToLocationEdit.ReadOnly == false || this.m_bQuick == true)
                        {
                            ToLocationEdit.Text = "";
                        }

                        WtAsset asset = new WtAsset();
                        WtAssetRules assetRules = new WtAssetRules();
                        // A tag that SearchAsset does not find leaves AssetValid false, with no
                        // message from this method.
                        if (this.SearchAsset(assetRules, AssetEdit, out asset))
                        {
                            // Populate the description
                            if (WtAssetRules.CanSecureAsset(asset, asset.TransactAsWhole.Equals("T")))
                            {
                                nAssetID = asset.AssetId;

                                // When linking is on and the parent transacts as a whole, the user
                                // must agree to turn that off for the parents. A No answer returns
                                // with the tag selected, AssetValid false and no reservation
                                // reload.
                                if (WtPpcUtility.LinkingOn && asset.ParentID != 0 && WtAssetRules.IsParentAssetTransactAsWhole(asset.ParentID, false))
                                {
                                    bMessageShowing = true;

                                    if (DialogResult.No == MessageBox.Show(
                                        string.Format(
                                            WtLanguageStrings.ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE,
                                            asset.AssetTag),
                                        this.Text,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2))
                                    {
                                        AssetEdit.Focus();
                                        AssetEdit.SelectAll();
                                        bMessageShowing = false;
                                        return;
                                    }

                                    // Only after agreement are the parents changed, before the
                                    // asset is accepted.
                                    WtAssetRules.TurnOffTransactAsWholeForParents(asset.ParentID, false);
                                    bMessageShowing = false;
                                }

                                m_DataValid.AssetValid = true;
                                this.DescriptionTextLabel.Text = asset.AssetDescription;
                                // A zero or negative CheckOutDuration means the asset has no
                                // default due date.
                                if (asset.CheckOutDuration <= 0)
                                {
                                    SetDefaultNoDueDate(true);
                                }
                                else
                                {
                                    SetDefaultNoDueDate(false);
                                }

                                // Only the CheckOutLength option recomputes the pickers; None and
                                // Custom keep them. Example with weekday counting and next-weekday
                                // rules off: a duration of 120 at Tuesday 09:00 gives Tuesday
                                // 11:00 in both pickers.
                                if (((WtDualObject)this.cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.CheckOutLength)
                                {
                                    if (asset.CheckOutDuration > 0)
                                    {
                                        this.ShowDateTime();
                                        System.DateTime newDuedateTime = CalcDueDate(asset.CheckOutDuration);
                                        this.dtpDueDate.Value = newDuedateTime;
                                        this.dtpDueTime.Value = newDuedateTime;
                                    }
                                    else
                                    {
                                        this.HideDateTime();
                                    }
                                    SetDefaultNoDueDateLabel();
                                }
                                // Both due flags become true, whatever the option.
                                m_DataValid.DueDateValid = true;
                                m_DataValid.DueTimeValid = true;

                                // The destination is prefilled with the asset's current site and
                                // location. Each LostFocus handler is then called directly to set
                                // its flag, so an inaccessible site produces the invalid-site
                                // message here.
                                if (!ToSiteEdit.ReadOnly || !ToLocationEdit.ReadOnly || this.m_bQuick == true)
                                {
                                    string sSiteName = "";
                                    string sLocName = "";
                                    WtPpcUtility.GetLocation(asset.LocationId, ref sLocName, ref sSiteName);

                                    if (ToSiteEdit.ReadOnly == false || this.m_bQuick == true)
                                    {
                                        this.ToSiteEdit.Text = sSiteName;
                                        this.ToSiteEdit_LostFocus(null, null);
                                    }

                                    if (ToLocationEdit.ReadOnly == false || this.m_bQuick == true)
                                    {
                                        this.ToLocationEdit.Text = sLocName;
                                        this.ToLocationEdit_LostFocus(null, null);
                                    }
                                }
                            }
                            else
                            {
                                // Shows the security warning and keeps focus in the asset box.
                                bMessageShowing = true;
                                MessageBox.Show(string.Format(WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SECURITY_ISSUE, asset.AssetTag),
                                    this.Text,
                                    MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                                AssetEdit.Focus();
                                AssetEdit.SelectAll();
                                bMessageShowing = false;
                                return;
                            }
                        }
                    }
                    catch (Exception e4)
                    {
                        // A database error leaves the asset invalid and is reported.
                        m_DataValid.AssetValid = false;

                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + e4.Message,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                }
                // nAssetID is nonzero only when the asset was accepted; with 0, ReloadReservations
                // looks the tag up again.
                ReloadReservations(nAssetID, 0);
            }
		}
        
		private void ToSiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Selecting all text lets a new entry or scan replace the old one;
			// ToLocationEdit_GotFocus does the same.
			this.ToSiteEdit.SelectionStart = 0;
			this.ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
            this.ToSiteEdit.Focus();
		}

		private void ToLocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			this.ToLocationEdit.SelectionStart = 0;
			this.ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
            this.ToLocationEdit.Focus();
		}

		/// <summary>
		/// Resolves CustomerEdit as a customer or employee according to bCustomer. When none is
		/// found and the user has the right, it offers to create one. It does nothing while Close
		/// is being handled. On success outside quick mode it enables the entry controls, then
		/// moves focus to the asset box, and it ends by reloading reservations.
		/// </summary>
		private void CustomerEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (!bClosePressed)
            {
                bool bCreateNew = false;
                bool bExists = false;
                bContinueSession = false;
                int iCustomerEmployeeId = 0;

                // First we check to see if any text was entered; if not we assume that they
                // just want to leave the form based on this value
                if (CustomerEdit.Text.Trim().Length <= 0)
                {
                    // An empty or all-space box is simply invalid; there is no lookup and no
                    // creation offer.
                    m_DataValid.CustEmpValid = false;
                }
                    // if there is text then we check to see if we are looking up a customer
                    // or an employee
                else if (!this.bInfoClicked && CustomerEdit.Text.Trim().Length > 0)
                {
                    // With a search dialog open, no lookup runs and the flag keeps its value.
                    try
                    {
                        if (this.bCustomer)
                        {
                            WtCustomer customer = new WtCustomer();
                            WtCustomerRules customerRules = new WtCustomerRules();
                            bExists = customerRules.GetCustomer(CustomerEdit.Text.Trim(), ref customer);
                            iCustomerEmployeeId = customer.CustomerId;
                        }
                        else
                        {
                            WtEmployee employee = new WtEmployee();
                            WtEmployeeRules employeeRules = new WtEmployeeRules();
                            bExists = employeeRules.GetEmployee(CustomerEdit.Text.Trim(), ref employee);
                            iCustomerEmployeeId = employee.EmployeeId;
                        }

                        // A failed lookup, or an exception during it, leads to the creation offer
                        // below.
                        if (bExists)
                        {
                            m_DataValid.CustEmpValid = true;
                        }
                        else
                        {
                            bCreateNew = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        bCreateNew = true;
                    }
                }

                if (bCreateNew && bCustomer)
                {
                    // Creating a customer needs CanNewCustomer; without it, the warning keeps
                    // focus in the box. With it, a Yes answer opens NewCustomer seeded with the
                    // typed text. The returned value replaces the box text and is looked up again
                    // to set the flag.
                    if (WtPpcUtility.UserLoggedOn.CanNewCustomer == false)
                    {
                        MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_CUSTOMER_ERROR,
                            WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        m_DataValid.CustEmpValid = false;
                        CustomerEdit.SelectionStart = 0;
                        CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                        CustomerEdit.Focus();
                    }
                    else if (MessageBox.Show(CustomerEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_CUSTOMER_CREATE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {

                            // Create the new customer here

                            NewCustomer calldlg = new NewCustomer(WtObjectType.CUSTOMER);
                            calldlg.EnteredValue = this.CustomerEdit.Text.Trim();
                            if (calldlg.ShowDialog() == DialogResult.OK)
                            {
                                this.CustomerEdit.Text = calldlg.EnteredValue;

                                // set to true so CustomerEdit_Validating won't create a new customer when it gets
                                // focus again
                                WtCustomer customer = new WtCustomer();
                                WtCustomerRules customerRules = new WtCustomerRules();
                                bExists = customerRules.GetCustomer(CustomerEdit.Text.Trim(), ref customer);
                                if (bExists)
                                {
                                    m_DataValid.CustEmpValid = true;
                                }
                                else
                                {
                                    m_DataValid.CustEmpValid = false;
                                    CustomerEdit.SelectionStart = 0;
                                    CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                                    CustomerEdit.Focus();
                                }
                            }
                            else
                            {
                                // to get around some Validation code, we do not have a valid
                                // customer if we do not create a new one.
                                m_DataValid.CustEmpValid = false;
                                CustomerEdit.SelectionStart = 0;
                                CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                                CustomerEdit.Focus();
                            }
                            calldlg.Dispose();
                        }

                        catch (Exception e4)
                        {
                            m_DataValid.CustEmpValid = false;
                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER + "\n\n" + e4.Message,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            CustomerEdit.SelectionStart = 0;
                            CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                            CustomerEdit.Focus();
                        }
                    }
                    else
                    {
                        // Declining leaves the customer invalid with its text selected.
                        m_DataValid.CustEmpValid = false;
                        CustomerEdit.SelectionStart = 0;
                        CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                    }
                }
                else if (bCreateNew && !bCustomer)
                {
                    // Same flow for employees, gated by CanNewEmployee and using NewCustomer in
                    // employee mode.
                    if (WtPpcUtility.UserLoggedOn.CanNewEmployee == false)
                    {
                        MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_EMPLOYEE_ERROR,
                            WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        m_DataValid.CustEmpValid = false;
                        CustomerEdit.SelectionStart = 0;
                        CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                        CustomerEdit.Focus();
                    }
                    else if (MessageBox.Show(CustomerEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_EMPLOYEE_CREATE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            NewCustomer calldlg = new NewCustomer(WtObjectType.EMPLOYEE);
                            calldlg.EnteredValue = this.CustomerEdit.Text.Trim();
                            if (calldlg.ShowDialog() == DialogResult.OK)
                            {
                                this.CustomerEdit.Text = calldlg.EnteredValue;
                                // set to true so CustomerEdit_Validating won't create a new employee when it gets focus again
                                WtEmployee customer = new WtEmployee();
                                WtEmployeeRules employeeRules = new WtEmployeeRules();
                                bExists = employeeRules.GetEmployee(CustomerEdit.Text.Trim(), ref customer);
                                if (bExists)
                                {
                                    m_DataValid.CustEmpValid = true;
                                }
                                else
                                {
                                    m_DataValid.CustEmpValid = false;
                                    CustomerEdit.SelectionStart = 0;
                                    CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                                    CustomerEdit.Focus();
                                }
                            }
                            else
                            {
                                // to get around some Validation code, we do not have a valid
                                // customer if we do not create a new one.
                                m_DataValid.CustEmpValid = false;
                                CustomerEdit.SelectionStart = 0;
                                CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                                CustomerEdit.Focus();
                            }
                            calldlg.Dispose();
                        }

                        catch (Exception e4)
                        {
                            m_DataValid.CustEmpValid = false;
                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE + "\n\n" + e4.Message,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            CustomerEdit.SelectionStart = 0;
                            CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                            CustomerEdit.Focus();
                        }
                    }
                    else
                    {
                        m_DataValid.CustEmpValid = false;
                        CustomerEdit.SelectionStart = 0;
                        CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                        CustomerEdit.SelectAll();
                    }
                }

                // The length here is untrimmed. A box holding only spaces was marked invalid
                // above, so focus returns to it with the spaces selected, while a truly empty box
                // lets focus go.
                if ((CustomerEdit.Text.Length > 0) && m_DataValid.CustEmpValid)
                {
                    if (m_bQuick == false)
                    {
                        this.EnableAllControls();
                    }
                    this.AssetEdit.Focus();
                }
                else if (CustomerEdit.Text.Length > 0)
                {
                    this.CustomerEdit.Focus();
                    this.CustomerEdit.SelectAll();
                }
                // iCustomerEmployeeId is 0 when no lookup ran or nothing was found;
                // ReloadReservations then tries the box text itself.
                ReloadReservations(0, iCustomerEmployeeId);
            }
		}

        /// <summary>
        /// Refills cboReservation when reservations are on. Missing ids are resolved from the box
        /// text. Rows of asset_availability with na_reason_id 2 or 3 are selected by customer or
        /// employee id and by asset id, wherever those are known, and listed as WtDualObject items
        /// in reservation-number order. With both ids 0 the list stays empty, and errors are logged
        /// and reported.
        /// </summary>
        private void ReloadReservations(int nAssetID, int nCheckOutID)
        {
            if (WtPpcUtility.ReservationOn)
            {
                try
                {
                    // Cleared first, so a failure partway through leaves an empty list.
                    this.cboReservation.Items.Clear();

                    if (nCheckOutID == 0 && this.CustomerEdit.Text.Trim().Length > 0)
                    {
                        if (bCustomer)
                        {
                            WtCustomer wtCustomer = new WtCustomer();
                            WtCustomerRules wtCustomerRules = new WtCustomerRules();
                            if (wtCustomerRules.GetCustomer(this.CustomerEdit.Text.Trim(), ref wtCustomer))
                            {
                                nCheckOutID = wtCustomer.CustomerId;
                            }
                        }
                        else
                        {
                            WtEmployee emp = new WtEmployee();
                            WtEmployeeRules empRules = new WtEmployeeRules();
                            if (empRules.GetEmployee(this.CustomerEdit.Text.Trim(), ref emp))
                            {
                                nCheckOutID = emp.EmployeeId;
                            }
                        }
                    }

                    if (nAssetID == 0 && this.AssetEdit.Text.Trim().Length > 0)
                    {
                        WtAsset wtAsset = new WtAsset();
                        WtAssetRules wtAssetRules = new WtAssetRules();
                        if (this.SearchAsset(wtAssetRules, this.AssetEdit, out wtAsset))
                        {
                            nAssetID = wtAsset.AssetId;
                        }
                    }

                    // At least one filter is required. Example: asset 7 with no known customer
                    // lists every such row for asset 7, whoever holds it.
                    if (nAssetID != 0 || nCheckOutID != 0)
                    {
                        WtSqlSelect ss = new WtSqlSelect();
                        ss.AddSelectColumn("reservation_id");
                        ss.AddSelectColumn("reservation_number");
                        ss.AddFromTable("asset_availability");
                        ss.AddWhereCriteria("na_reason_id", "in", "(2, 3)", false);
                        // The holder filter is added only for a positive id, on the column chosen
                        // by bCustomer.
                        if (nCheckOutID > 0)
                        {
                            if (bCustomer)
                            {
                                ss.AddWhereCriteria("customer_id", "=", nCheckOutID);
                            }
                            else
                            {
                                ss.AddWhereCriteria("employee_id", "=", nCheckOutID);
                            }
                        }
                        if (nAssetID > 0)
                        {
                            ss.AddWhereCriteria("asset_id", "=", nAssetID);
                        }
                        ss.SetOrderBy("reservation_number");
                        WtSqlResults wr = ss.ExecuteSql();
                        for (int i = 0; i < wr.RowCount; i++)
                        {
                            // A blank item with Id -1 heads the list so the user can choose no
                            // reservation. It is added only together with the first row, so an
                            // empty result leaves an empty list.
                            if (i == 0)
                            {
                                //For default empty row
                                WtDualObject doEmptyDefault = new WtDualObject();
                                doEmptyDefault.Id = -1;
                                doEmptyDefault.Name = "";
                                this.cboReservation.Items.Add(doEmptyDefault);
                            }

                            WtDualObject doReservation = new WtDualObject();
                            doReservation.Id = wr.GetValueAsInt("reservation_id", i);
                            doReservation.Name = wr.GetValueAsString("reservation_number", i);
                            this.cboReservation.Items.Add(doReservation);
                        }
                    }
            }
            catch (Exception e5)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "CheckOut.ReloadReservations(): " + e5.ToString());
                WtMobileUtility.HandleException(
                    WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_LOAD_RESERVATIONS + e5.Message,
                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
            }

        }

		private void dtpDueTime_GotFocus(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Empty site text counts as valid. Otherwise, with no search dialog open, the site must
		/// exist and be accessible, and it then becomes valid. The location flag drops to false
		/// when GetLocationId does not find the current location text for this site, so a good site
		/// with an unknown location gives ToSiteValid true and ToLocationValid false.
		/// </summary>
		private void ToSiteEdit_LostFocus(object sender, EventArgs e)
		{
            if (ToSiteEdit.Text.Trim().Length == 0)
            {
                this.m_DataValid.ToSiteValid = true;
                return;
            }

			if (!this.bInfoClicked && ToSiteEdit.Text.Trim().Length > 0)
			{
                try
                {
                    bool haveAccessToSite = false;
                    int siteID = WtPpcUtility.GetSiteId(ToSiteEdit.Text.Trim());
                    if (siteID > 0)
                    {
                        haveAccessToSite = WtSiteRules.HaveAccessTo(siteID);
                        if (haveAccessToSite == true)
                        {
                            this.m_DataValid.ToSiteValid = true;
                            try
                            {
                                // Check to see if this is the only location for this site
                                int locId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
                                // A location that does resolve leaves the location flag as it was.
                                if (locId == 0)
                                {
                                    this.m_DataValid.ToLocationValid = false;
                                }
                            }
                            catch (Exception)
                            {
                                this.m_DataValid.ToLocationValid = false;
                            }
                        }
                    }

                    // The site name is not found or the user doesn't have access to it
                    if (haveAccessToSite == false)
                    {
                        // Reached for an unknown site as well as for a denied one; both give the
                        // same message and refocus.
                        this.m_DataValid.ToSiteValid = false;
                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        ToSiteEdit.SelectionStart = 0;
                        ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
                        this.ToSiteEdit.Focus();
                    }
                }
                catch (Exception e5)
                {
                    this.m_DataValid.ToSiteValid = false;
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n" + e5.Message,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    ToSiteEdit.SelectionStart = 0;
                    ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
                    this.ToSiteEdit.Focus();
                }
			}
		}

		/// <summary>
		/// Validates the location against the site and offers to create a location that does not
		/// exist.
		/// </summary>
		private void ToLocationEdit_LostFocus(object sender, EventArgs e)
		{
			// A location without a site is rejected. Both boxes are cleared and both flags are set
			// valid, focus goes to the site box and the invalid-site message is shown. The checks
			// below then see an empty location.
			if (ToSiteEdit.Text.Trim().Length == 0 && ToLocationEdit.Text.Trim().Length != 0)
			{
                this.ToSiteEdit.Text = "";
                this.m_DataValid.ToSiteValid = true;  // so we don't exit the textbox
                this.ToLocationEdit.Text = "";
                this.m_DataValid.ToLocationValid = true;

				this.ToSiteEdit.Focus();
                WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }

			bool bCreateNew = false;
			// The site id is read here so that a newly created location can be attached to it.
			int siteId = WtPpcUtility.GetSiteId(ToSiteEdit.Text);
			int locationId = 0;

			// First we check to see if any text was entered; if not we assume that they
			// just want to leave the form based on this value
			if (ToLocationEdit.Text.Trim().Length == 0)
			{
			    if (ToLocationEdit.Text.Trim().Length == 0)
			    {
					// Empty location text counts as valid.
					this.m_DataValid.ToLocationValid = true;
			    }
                else
                {
                    this.m_DataValid.ToLocationValid = false;
                }
			}
				// if there is text then we continue checking for other conditions
			else if (!this.bInfoClicked && ToLocationEdit.Text.Trim().Length > 0)
			{
				try
				{
					locationId = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);

					// A location found in the site is valid and ends the handler.
					if (locationId != 0)
					{
						this.m_DataValid.ToLocationValid = true;
						return;
					}
						// IF we don't find it here, try to create a new one.
					else
					{
						bCreateNew = true;
					}
				}
				catch (System.Exception )
				{
					bCreateNew = true;
				}
			}
			// Creation is offered only when the site is valid and not empty; otherwise a location
			// that was not found leaves ToLocationValid as it was.
			if (bCreateNew && m_DataValid.ToSiteValid && ToSiteEdit.Text.Trim().Length > 0)
			{
                // Without CanNewLocation the user is warned and the location is marked invalid.
                if (WtPpcUtility.UserLoggedOn.CanNewLocation == false)
                {
                    MessageBox.Show(
                        WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR,
                        WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        this.m_DataValid.ToLocationValid = false;
                        this.ToLocationEdit.SelectionStart = 0;
                        this.ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                        this.ToLocationEdit.Focus();
                        return;
                }

				if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, 
					WtLanguageStrings.MOBILEASSET_PPC_MOVEASSET_TITLE,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					try
					{
						string sMsg = string.Empty;
						// The new location is created under the site id read above. CreateNew
						// reports failure through sMsg, which is then shown.
						WtLocationRules newLocation = new WtLocationRules(siteId, this.ToLocationEdit.Text.Trim());
						if (newLocation.CreateNew(ref sMsg) == true)
						{
							this.m_DataValid.ToLocationValid = true;
                            // gnCurrentControl is set to the asset entry's position before the
                            // base form picks the next available control.
                            gnCurrentControl = 1; 
                            this.SetFocusOnNextAvailControl();
						}
						else
						{
							this.m_DataValid.ToLocationValid = false;
                            WtMobileUtility.HandleException(sMsg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						}
					}
					catch (Exception e5)
					{
						this.m_DataValid.ToLocationValid = false;
						WtMobileUtility.HandleException(
							WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + e5.Message,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
						this.ToLocationEdit.SelectionStart = 0;
						this.ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
						this.ToLocationEdit.Focus();
					}
				}
				else
				{
					// Declining leaves the location invalid, selected and focused.
					this.m_DataValid.ToLocationValid = false;
					this.ToLocationEdit.SelectionStart = 0;
					this.ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                    this.ToLocationEdit.Focus();
				}
			}
		}

		/// <summary>
		/// Applies the chosen due-date option and leaves the due flags unchanged. CheckOutLength
		/// shows read-only pickers; when the tag resolves, it fills them from the check-out length,
		/// or hides them and shows NoDueDateLabel when there is none. None hides the pickers and
		/// the label. Custom shows editable pickers set to now.
		/// </summary>
		private void cboDuteDateOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cboDueDateOption.SelectedItem != null)
			{
                WtDualObject doDueDateOption = (WtDualObject)cboDueDateOption.SelectedItem;
				if (doDueDateOption.Id == (int) CheckOutOption.CheckOutLength)
				{
					// Use the asset's check-out length
					ShowDateTime();
                    // The no-due-date flag is cleared first and set again only if the tag resolves
                    // to an asset without a check-out length.
                    SetDefaultNoDueDate(false);
					if (this.AssetEdit.Text.Trim().Length > 0)
					{
						WtAsset asset = new WtAsset();
						WtAssetRules assetRules = new WtAssetRules();
						// A tag that does not resolve leaves the pickers at the current time set
						// by ShowDateTime.
						if (this.SearchAsset(assetRules, this.AssetEdit, out asset))
						{
							if (asset.CheckOutDuration > 0)
							{
								System.DateTime newDuedateTime = CalcDueDate(asset.CheckOutDuration);
								this.dtpDueDate.Value = newDuedateTime;
								this.dtpDueTime.Value = newDuedateTime;
							}
							else
							{
								this.HideDateTime();
                                SetDefaultNoDueDate(true);
							}
						}
					}
                    SetDefaultNoDueDateLabel();
				}
				else if (doDueDateOption.Id == (int) CheckOutOption.None)
				{
					// Hide the Date, time so they don't render the btn
					HideDateTime();
                    HideDefaultNoDueDateLabel();
				}
				else if (doDueDateOption.Id == (int) CheckOutOption.Custom)
				{
					// Show the date / time so the user can enter it themselves
					DateLabel.Visible = true;
					DateLabel.Enabled = true;
					this.dtpDueDate.Visible = true;
					this.dtpDueDate.Enabled = true;
					this.dtpDueDate.Value = DateTime.Now;

					TimeLabel.Visible = true;
					TimeLabel.Enabled = true;
					this.dtpDueTime.Visible = true;
					this.dtpDueTime.Enabled = true;
					this.dtpDueTime.Value = DateTime.Now;
                    HideDefaultNoDueDateLabel();
				}
			}
		}

		private void HideDateTime()
		{
			// Hides and disables the pickers and their captions. The date picker is set to a fresh
			// picker's MinDate and the time to now. ClickOKButton does not read the pickers for
			// None, or for CheckOutLength without a default, so these values are not used as a due
			// date.
			DateLabel.Visible = false;
			DateLabel.Enabled = false;
			dtpDueDate.Visible = false;
			dtpDueDate.Enabled = false;
			dtpDueDate.Value = new DateTimePicker().MinDate;

			TimeLabel.Visible = false;
			TimeLabel.Enabled = false;
			dtpDueTime.Visible = false;
			dtpDueTime.Enabled = false;
			dtpDueTime.Value = DateTime.Now;
		}

		private void ShowDateTime()
		{
			// Shows the pickers and captions but keeps them disabled, so a due date taken from the
			// check-out length is shown but cannot be edited; both start at now.
			DateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			DateLabel.BorderStyle = BorderStyle.None;
			DateLabel.Visible = true;
			DateLabel.Enabled = false;
			dtpDueDate.Visible = true;
			dtpDueDate.Enabled = false;
			dtpDueDate.Value = DateTime.Now;

			TimeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			TimeLabel.BorderStyle = BorderStyle.None;
			TimeLabel.Visible = true;
			TimeLabel.Enabled = false;
			dtpDueTime.Visible = true;
			dtpDueTime.Enabled = false;
			dtpDueTime.Value = DateTime.Now;
		}

		private System.DateTime CalcDueDate(int nDuration)
		{
			// Returns now plus nDuration minutes. With CheckoutUsesWeekDays, whole days count only
			// Monday to Friday: a weekend start moves to Monday 00:00, the leftover minutes are
			// added, a Saturday result moves to Monday, and two days are added for each weekend
			// crossed. With DueDateOnNextWeekDay, a Saturday or Sunday result then moves to
			// Monday.
			System.DateTime dDueDate = DateTime.Now;

			int iAddMinutes = nDuration;
			if (WtPpcUtility.CheckoutUsesWeekDays)
			{
				System.DateTime dBase = DateTime.Now;
				// if it is Saturday, the base is Monday 00:00:00
				if (dBase.DayOfWeek == System.DayOfWeek.Saturday)
				{
					// Example: Saturday 15:00 with 1440 minutes uses Monday 00:00 as the base and
					// ends on Tuesday 00:00.
					System.DateTime dMonday = dBase.AddDays(2);
					dBase = new DateTime(dMonday.Year, dMonday.Month, dMonday.Day, 0, 0, 0);
				}
					// if it is Sunday, the base is Monday 00:00:00
				else if (dBase.DayOfWeek == System.DayOfWeek.Sunday)
				{
					System.DateTime dMonday = dBase.AddDays(1);
					dBase = new DateTime(dMonday.Year, dMonday.Month, dMonday.Day, 0, 0, 0);
				}

				// Splits the duration into whole days and leftover minutes: 4320 gives 3 days and
				// 0 minutes, 1500 gives 1 day and 60 minutes.
				int iWhole = iAddMinutes / (24 * 60);
				int iRemainderMinutes = iAddMinutes - (iWhole * 24 * 60);

				// Leftover minutes land at most one day after a weekday base, so only Saturday
				// needs the shift here. Example: Friday 20:00 plus 360 minutes is Saturday 02:00,
				// which moves to Monday 02:00.
				dDueDate = dBase.AddMinutes(iRemainderMinutes);
				//if Saturday add 2 days for monday
				if (dDueDate.DayOfWeek == System.DayOfWeek.Saturday)
					dDueDate = dDueDate.AddDays(2);

				//count the weekend days within the span and pad the time with them
				int nFullWeeks = iWhole / 5;
				// Every 5 whole days span one weekend of 2 days. DayOfWeek counts Sunday as 0, so
				// 5 minus the day number is the weekdays left this week, and more remaining days
				// than that cross one more weekend. Example: Thursday 10:00 plus 3 days has no
				// full week, and the remainder 3 exceeds 5 - 4 = 1, so 3 + 2 = 5 days are added,
				// giving Tuesday 10:00.
				int nCountWeekendDays = nFullWeeks * 2;
				int nRemainder = iWhole - (nFullWeeks * 5);
				int nCurrentDay = (int)dDueDate.DayOfWeek;
				if (nRemainder > (5 - nCurrentDay))
					nCountWeekendDays = nCountWeekendDays + 2;

				// Example: Monday 09:00 plus 7 days gives one full week (2 weekend days) and a
				// remainder of 2, which does not exceed 5 - 1 = 4. So 9 days are added, giving
				// Wednesday of the next week.
				dDueDate = dDueDate.AddDays(iWhole + nCountWeekendDays);
			}
			else
			{
				// Without weekday counting the minutes run on calendar time: Friday 16:00 plus
				// 1440 is Saturday 16:00.
				dDueDate = DateTime.Now.AddMinutes(iAddMinutes);
			}

            // Applies in either mode; continuing the example, Saturday 16:00 becomes Monday 16:00.
            if (WtPpcUtility.DueDateOnNextWeekDay)
            {
                //if Saturday add 2 days for monday, Sunday add 1 day for monday
                if (dDueDate.DayOfWeek == System.DayOfWeek.Saturday)
                    dDueDate = dDueDate.AddDays(2);
                else if (dDueDate.DayOfWeek == System.DayOfWeek.Sunday)
                    dDueDate = dDueDate.AddDays(1);
            }

            return dDueDate;
		}

        /// <summary>
        /// Check if there are any assets that are child of this asset.  If yes, then check if any children location are
        /// different from this location, if yes, return true else false.
        /// </summary>
        /// <param name="asset">This asset</param>
        /// <param name="nLocationID">The location id of this asset</param>
        /// <returns>
        /// true: there are some children at different location.
        /// false: all children assets are at this location.
        /// </returns>
        private bool CheckChildrenLocNeedMove(Pelmevia.Generated.WtAsset asset, int nLocationID)
        {
            // Children whose record cannot be retrieved are skipped, and the first child found at
            // another location ends the scan with true. ClickOKButton calls this only when the
            // asset itself is already at the target.
            ArrayList arlChildAssetTag = new ArrayList();
            if (WtAssetRules.AssetHasChild(asset.AssetTag, ref arlChildAssetTag))
            {
                foreach (string sChildTag in arlChildAssetTag)
                {
                    WtAsset child = new WtAsset();
                    child.AddKeyField("asset_tag");
                    child.AssetTag = sChildTag;
                    if (child.Retrieve())
                    {
                        if (child.LocationId != nLocationID)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }

        private void DisableAdvancedControls()
        {
            // Sets up the quick-mode layout. ControlList entries 2 to 6 are marked disabled, so
            // the base form skips them when moving focus. The destination, due date and
            // reservation controls are switched off or hidden, and OK is hidden, which leaves the
            // Summary button to commit. InitializeControlArray must have run first.
            this.DescriptionTextLabel.Enabled = false;

            ((WtControl)ControlList[2]).CtlEnabled = false;
            this.ToSiteEdit.Enabled = false;
            this.ToSiteEdit.ReadOnly = true;

            ((WtControl)ControlList[3]).CtlEnabled = false;
            this.ToLocationEdit.Enabled = false;
            this.ToLocationEdit.ReadOnly = true;
            this.ToSiteInfoLabel.Visible = false;
            this.ToSiteInfoLabel.Enabled = false;
            this.ToLocationInfoLabel.Enabled = false;
            this.ToLocationInfoLabel.Visible = false;

            ((WtControl)ControlList[4]).CtlEnabled = false;
            this.dtpDueDate.Enabled = false;
            ((WtControl)ControlList[5]).CtlEnabled = false;
            this.dtpDueTime.Enabled = false;
            ((WtControl)ControlList[6]).CtlEnabled = false;
            this.cboDueDateOption.Enabled = false;
            this.lblReservationNum.Visible = false;
            this.cboReservation.Visible = false;

            OKButton.Visible = false;
        }

        private void DisableAllControls()
        {
            // Used outside quick mode until a customer or employee is accepted, and again for a
            // new session. The asset box becomes read-only rather than disabled and CustomerEdit
            // is left alone. bDisabled makes the asset, site and location info buttons and Summary
            // ignore clicks.
            this.AssetEdit.ReadOnly = true;
            this.DescriptionTextLabel.Enabled = false;
            this.ToSiteEdit.Enabled = false;
            this.ToSiteEdit.ReadOnly = true;
            this.ToLocationEdit.Enabled = false;
            this.ToLocationEdit.ReadOnly = true;
            this.dtpDueDate.Enabled = false;
            this.dtpDueTime.Enabled = false;
            this.cboDueDateOption.Enabled = false;
            this.cboReservation.Enabled = false;
            bDisabled = true;
        }

        private void EnableAllControls()
        {
            // Reverses DisableAllControls; CustomerEdit_Validating calls it outside quick mode
            // once the customer or employee is valid.
            this.AssetEdit.Enabled = true;
            this.AssetEdit.ReadOnly = false;
            this.DescriptionTextLabel.Enabled = true;
            this.ToSiteEdit.Enabled = true;
            this.ToSiteEdit.ReadOnly = false;
            this.ToLocationEdit.Enabled = true;
            this.ToLocationEdit.ReadOnly = false;
            this.dtpDueDate.Enabled = true;
            this.dtpDueTime.Enabled = true;
            this.cboDueDateOption.Enabled = true;
            this.cboReservation.Enabled = true;
            bDisabled = false;
        }
        
        /// <summary>
        /// Insert a check-out record into the asset availability table and remove
        /// the matching reservation, if one was entered
        /// </summary>
        /// <param name="nAssetID">Asset id</param>
        /// <param name="nCheckOutID">Customer or Employee id</param>
        /// <param name="dtCheckOutDueDate">Due date of the check-out</param>
        private void UpdateAssetAvailabilityTable(int nAssetID, int nCheckOutID, System.DateTime dtCheckOutDueDate)
        {
            // Called only after a committed quick-mode check-out, and acts only with reservations
            // on. Errors are reported and leave the committed check-out in place.
            if (WtPpcUtility.ReservationOn)
            {
                try
                {
                    //1. Finding the new rec_id which is equal to max(rec_id) + 1;
                    int nRecID = 1;
                    {
                        // The new rec_id is the current maximum plus one; for example, 41 becomes
                        // 42. It stays 1 only when the query returns no row.
                        WtSqlSelect ss = new WtSqlSelect();
                        ss.AddSelectColumn("max(rec_id) as rec_id");
                        ss.AddFromTable("asset_availability");
                        WtSqlResults wr = ss.ExecuteSql();
                        if (wr.RowCount > 0)
                        {
                            nRecID = wr.GetValueAsInt("rec_id", 0) + 1;
                        }
                    }

                    //2. Insert the transaction to the asset availability table
                    {
                        WtSqlInsert si = new WtSqlInsert();
                        si.SetTableName("asset_availability");
                        si.AddColumnValue("rec_id", nRecID);
                        si.AddColumnValue("na_reason_id", 1); //1 is for checkout
                        si.AddColumnValue("asset_id", nAssetID);
                        // The row runs from now to the due date, or to the far-future date that
                        // CheckConflict also uses when there is none. The customer or employee
                        // column is chosen by bCustomer.
                        si.AddColumnValue("start_date", DateTime.Now);
                        if (dtCheckOutDueDate == default(System.DateTime))
                        {
                            //Indefinitely
                            si.AddColumnValue("end_date", new System.DateTime(2099, 12, 31, 0, 0, 0));
                        }
                        else
                        {
                            si.AddColumnValue("end_date", dtCheckOutDueDate);
                        }
                        if (bCustomer)
                        {
                            si.AddColumnValue("customer_id", nCheckOutID);
                        }
                        else
                        {
                            si.AddColumnValue("employee_id", nCheckOutID);
                        }
                        si.ExecuteSql();
                    }

                    //3. If reservation number is entered, look at the reservations in availablity table
                    //   if something with the asset id, reservation number, employee id, customer id 
                    //   exists delete that reservation.  Because the reserved asset is checked out.
                    if (this.cboReservation.Text.Trim().Length > 0)
                    {
                        // The row to delete is matched the same way as in
                        // GetReservationIDByNumber: asset, reservation text, and customer or
                        // employee id.
                        WtAssetAvailability aa = new WtAssetAvailability();
                        aa.ShouldThrowRetrieveError = false;    // If not found, don't throw exception.
                        aa.AddKeyField("asset_id");
                        aa.AssetId = nAssetID;
                        aa.AddKeyField("reservation_number");
                        aa.ReservationNumber = this.cboReservation.Text.Trim();
                        if (bCustomer)
                        {
                            aa.AddKeyField("customer_id");
                            aa.CustomerId = nCheckOutID;
                        }
                        else
                        {
                            aa.AddKeyField("employee_id");
                            aa.EmployeeId = nCheckOutID;
                        }
                        if (aa.Retrieve())
                        {
                            aa.Delete();
                        }
                    }
                }
                catch (Exception e5)
                {
                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_UPDATE_ASSET_AVAILABILITY + e5.Message,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }
    }
}
