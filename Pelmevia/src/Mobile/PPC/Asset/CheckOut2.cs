/*
 * Runs a check-out screen on which the user names a customer or employee, enters an asset tag, may
 * give a destination site and location, picks how the due date is set and may pick a reservation.
 * Each text field is validated in its LostFocus handler through the rules classes, and the result
 * is stored in the shared m_DataValid flags. The asset handler also fills the description, derives
 * the due date from the asset's check-out duration through CalcDueDate, and pre-fills the site and
 * location. The shared bCustomer flag decides whether the first field is looked up as a customer
 * or an employee, and it is saved in the registry. The shared bInfoClicked flag stops those
 * lookups while a search dialog is open. When reservations are on, ReloadReservations,
 * CheckConflict and UpdateAssetAvailabilityTable read or write the asset_availability table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Utility;
using Pelmevia.Mobile.CustomControl;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// The controls come from two places. InitializeComponent builds the edits, combos and buttons,
	/// and LoadAllControls builds the clickable captions and the "i" info labels by hand. So every
	/// ClickableLabel field stays null until the constructor has run both.
	/// </summary>
	public class CheckOut2 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Registry value under the MobileAsset key that holds the last customer/employee choice.
        /// LabelSelectorCombo_SelectedIndexChanged writes 1 for customer and 2 for employee.
        /// CheckOut_Load switches to employee only when it reads 2.
        /// </summary>
        const string CUSTOREMP_REG = "CustOrEmp";
        #region Member Variables
        #region Controls
        private ClickableLabel CustomerLabel;
        private ImageButton SelectorButton;
        private ClickableLabel DueDateLabel;
        private ClickableLabel TimeLabel;
        private ClickableLabel DateLabel;
        private ClickableLabel ToSiteLabel;
        private ClickableLabel ToLocationLabel;
        private ClickableLabel ToSiteInfoLabel;
        private ClickableLabel ToLocationInfoLabel;
        private ClickableLabel CustomerInfoLabel;
        private ClickableLabel AssetInfoLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.TextBox AssetEdit;
        private System.Windows.Forms.Label AssetLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SummaryButton;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.TextBox CustomerEdit;
        private System.Windows.Forms.TextBox DescriptionTextLabel;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.ComboBox LabelSelectionCombo;
        private System.Windows.Forms.DateTimePicker dtpDueTime; 
        private System.Windows.Forms.TextBox ToSiteEdit;
        private System.Windows.Forms.TextBox ToLocationEdit;
		#endregion
        /// <summary>
        /// True when CustomerEdit is treated as a customer and false when it is an employee. It
        /// chooses the lookup rules, the SearchForm type, the id column written or filtered in
        /// asset_availability and the privilege checked before creating a new record.
        /// </summary>
        private bool bCustomer = true;
        /// <summary>
        /// Raised while a SearchForm opened from an info label is showing. Moving focus to the
        /// dialog raises LostFocus on the edit fields, and this flag makes the customer, asset,
        /// site and location handlers skip their lookups and error prompts during that time.
        /// </summary>
        private bool bInfoClicked;
        /// <summary>
        /// Time the form was loaded. The Summary button passes it to CheckOutSummary.
        /// </summary>
        private DateTime dtSessionStart = DateTime.MinValue;
        /// <summary>
        /// The struct is held by value in this field, so the assignments such as
        /// m_DataValid.AssetValid = false update the form's own copy directly.
        /// </summary>
        private DataValid m_DataValid;
        /// <summary>
        /// Its items are WtDualObject instances whose Id is a CheckOutOption value. Several
        /// handlers cast SelectedItem to WtDualObject, so any item added here must be of that type.
        /// </summary>
        private ComboBox cboDueDateOption;
        /// <summary>
        /// ReloadReservations fills it, and its Text is read as the reservation number when a
        /// reservation row is removed or looked up.
        /// </summary>
        private ComboBox cboReservation;
        private Label lblReservationNum;
        /// <summary>
        /// The values match the order in which LoadAllControls adds the options, so SelectedIndex
        /// and the item's Id coincide, and index 0 is CheckOutLength.
        /// </summary>
        private enum CheckOutOption
        {
            CheckOutLength = 0,
            None = 1,
            Custom = 2
        }
        #endregion

        /// <summary>
        /// The order is required. InitializeComponent must create the combos and pickers before
        /// LoadAllControls clears and fills them and builds the labels that the due-date handler
        /// touches.
        /// </summary>
        public CheckOut2()
        {
            InitializeComponent();

            LoadAllControls();

            // These defaults are set after LoadAllControls, so they override any flag set by
            // handlers that ran while the controls were being filled. Site and location start
            // valid because an empty entry for them counts as valid in their LostFocus handlers.
            m_DataValid.AssetValid = false;
            m_DataValid.CustEmpValid = false;
            m_DataValid.DueDateValid = false;
            m_DataValid.DueTimeValid = false;
            m_DataValid.ToSiteValid = true;
            m_DataValid.ToLocationValid = true;
        }

        /// <summary>
        /// Each caption is looked up in WtLabel by form id 10205 and a field name. When Retrieve
        /// returns false or throws, the language-string default is used instead.
        /// LabelSelectionCombo receives the customer caption first and the employee caption second,
        /// so index 0 means customer and index 1 means employee. Both
        /// LabelSelectorCombo_SelectedIndexChanged and CheckOut_Load depend on that order.
        /// </summary>
        private void LoadAllControls()
        {
            // One WtLabel object serves every lookup here. The two key fields are added once, and
            // only Field changes before each Retrieve.
            WtLabel oLabel = new WtLabel();
            oLabel.AddKeyField("form_id");
            oLabel.FormId = 10205;
            oLabel.AddKeyField("field");

            //==========================================================================
            //  For Customer Label - Left Top
            //==========================================================================
            LabelSelectionCombo.Items.Clear();

            CustomerLabel = new ClickableLabel();
            CustomerLabel.Location = new System.Drawing.Point(8, 8);
            CustomerLabel.Size = new System.Drawing.Size(82, 20);
            CustomerLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                oLabel.Field = "customer";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    CustomerLabel.Text = oLabel.Label;
                    // This becomes item 0 of the selector combo, the customer entry. The employee
                    // caption added below becomes item 1.
                    LabelSelectionCombo.Items.Add(oLabel.Label);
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
            CustomerLabel.Click += new EventHandler(CustomerLabel_Click);
            this.Controls.Add(CustomerLabel);
            // Matches the customer caption just shown. CheckOut_Load may switch to employee later
            // from the registry.
            bCustomer = true;

            try
            {
                oLabel.Field = "employee";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    LabelSelectionCombo.Items.Add(oLabel.Label);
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


            //==========================================================================
            //  For Selection Button (shown after user clicks on the Customer Label)
            //==========================================================================
            SelectorButton = new ImageButton();
            // Sits just right of the caption. Clicking it swaps the caption for
            // LabelSelectionCombo, which occupies the same position at (8, 8).
            SelectorButton.Image = WtImage.Selector;
            SelectorButton.Location = new System.Drawing.Point(90, 8);
            SelectorButton.Size = new System.Drawing.Size(12, 20);
            SelectorButton.Click += new EventHandler(SelectorButton_Click);
            this.Controls.Add(SelectorButton);


            //==========================================================================
            //  For Info Label - first row
            //==========================================================================
            CustomerInfoLabel = new ClickableLabel();
            // Each "i" label sits at x 210 on the row of the edit it serves. Clicking it opens a
            // SearchForm seeded with that edit's current text.
            CustomerInfoLabel.Location = new System.Drawing.Point(210, 8);
            CustomerInfoLabel.Size = new System.Drawing.Size(24, 20);
            CustomerInfoLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            CustomerInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            CustomerInfoLabel.FontSize = 11;
            CustomerInfoLabel.FontStyle = System.Drawing.FontStyle.Bold;
            CustomerInfoLabel.Text = "i";
            CustomerInfoLabel.TabStop = false;
            CustomerInfoLabel.Click += new EventHandler(CustomerInfoLabel_Click);
            this.Controls.Add(CustomerInfoLabel);

            
            AssetInfoLabel = new ClickableLabel();
            AssetInfoLabel.Location = new System.Drawing.Point(210, 32);
            AssetInfoLabel.Size = new System.Drawing.Size(24, 20);
            AssetInfoLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            AssetInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            AssetInfoLabel.FontSize = 11;
            AssetInfoLabel.FontStyle = System.Drawing.FontStyle.Bold;
            AssetInfoLabel.Text = "i";
            AssetInfoLabel.TabStop = false;
            AssetInfoLabel.Click += new EventHandler(AssetInfoLabel_Click);
            this.Controls.Add(AssetInfoLabel);


            //==========================================================================
            //  For Information Labels with Descriptions
            //==========================================================================
            //Due date        
            DueDateLabel = new ClickableLabel();
            DueDateLabel.Location = new System.Drawing.Point(8, 128);
            DueDateLabel.Size = new System.Drawing.Size(88, 20);
            DueDateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                oLabel.Field = "due_date";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    DueDateLabel.Text = oLabel.Label;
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

            // Date Label
            DateLabel = new ClickableLabel();
			// DateLabel and TimeLabel are shown, hidden, enabled or disabled by
			// cboDuteDateOption_SelectedIndexChanged according to the chosen due-date option.
			DateLabel.Location = new System.Drawing.Point(50, 152);
			DateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            DateLabel.Size = new System.Drawing.Size(88, 20);
            DateLabel.Text =WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DATE;
			DateLabel.Click += new System.EventHandler(DateLabel_Click);
			this.Controls.Add(DateLabel);

            // Time Label
            TimeLabel = new ClickableLabel();
			TimeLabel.Location = new System.Drawing.Point(50, 177);
			TimeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            TimeLabel.Size = new System.Drawing.Size(88, 20);
			TimeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TIME;
			TimeLabel.Click += new System.EventHandler(TimeLabel_Click);
			this.Controls.Add(TimeLabel);

            // Site Label
            ToSiteLabel = new ClickableLabel();
			ToSiteLabel.Location = new System.Drawing.Point(8, 80);
            ToSiteLabel.Size = new System.Drawing.Size(88, 20);
            ToSiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                oLabel.Field = "site_name";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    ToSiteLabel.Text = oLabel.Label;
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

            ToSiteInfoLabel = new ClickableLabel();
            ToSiteInfoLabel.Location = new System.Drawing.Point(210, 80);
            ToSiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            ToSiteInfoLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            ToSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ToSiteInfoLabel.FontSize = 11;
            ToSiteInfoLabel.FontStyle = System.Drawing.FontStyle.Bold;
            ToSiteInfoLabel.Text = "i";
            ToSiteInfoLabel.TabStop = false;
            ToSiteInfoLabel.Click += new EventHandler(ToSiteInfoLabel_Click);
            this.Controls.Add(ToSiteInfoLabel);

            // Location Label
            ToLocationLabel = new ClickableLabel();
			ToLocationLabel.Location = new System.Drawing.Point(8, 104);
            ToLocationLabel.Size = new System.Drawing.Size(88, 20);
            ToLocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            try
            {
                oLabel.Field = "location";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    ToLocationLabel.Text = oLabel.Label;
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

            ToLocationInfoLabel = new ClickableLabel();
            ToLocationInfoLabel.Location = new System.Drawing.Point(210, 104);
            ToLocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            ToLocationInfoLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            ToLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ToLocationInfoLabel.FontSize = 11;
            ToLocationInfoLabel.FontStyle = System.Drawing.FontStyle.Bold;
            ToLocationInfoLabel.Text = "i";
            ToLocationInfoLabel.TabStop = false;
            ToLocationInfoLabel.Click += new EventHandler(ToLocationInfoLabel_Click);
            this.Controls.Add(ToLocationInfoLabel);



            //==========================================================================
            //  Combo box with Check Out Due Date Option
            //==========================================================================
            cboDueDateOption.Items.Clear();
            // The options are added in enum order, CheckOutLength, None, Custom, so each item's
            // position equals its Id.
            WtDualObject oDueDateOption = new WtDualObject();
            oDueDateOption.Id = (int)CheckOutOption.CheckOutLength;
            oDueDateOption.Name = WtLanguageStrings.CHECKOUT_OPTION_CHECK_OUT_LENGTH;
            cboDueDateOption.Items.Add(oDueDateOption);

            WtDualObject oDueDateOption1 = new WtDualObject();
            oDueDateOption1.Id = (int)CheckOutOption.None;
            oDueDateOption1.Name = WtLanguageStrings.CHECKOUT_OPTION_NONE;
            cboDueDateOption.Items.Add(oDueDateOption1);

            WtDualObject oDueDateOption2 = new WtDualObject();
            oDueDateOption2.Id = (int)CheckOutOption.Custom;
            oDueDateOption2.Name = WtLanguageStrings.CHECKOUT_OPTION_CUSTOM;
            cboDueDateOption.Items.Add(oDueDateOption2);
            // Setting the index raises SelectedIndexChanged. Its CheckOutLength branch uses
            // DateLabel, TimeLabel and both pickers, so this line must stay after those controls
            // are created. AssetEdit is still empty at this point, so no due date is calculated
            // yet.
            cboDueDateOption.SelectedIndex = 0;
        }    
        
        /// <summary>
        /// Designer-style layout of the fixed controls. The pickers' fixed 2003 start values are
        /// overwritten in LoadAllControls and CheckOut_Load. The underscore-prefixed texts are
        /// placeholders that LoadLanguageStrings replaces at load time.
        /// </summary>
        private void InitializeComponent()
		{
            this.OKButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SummaryButton = new System.Windows.Forms.Button();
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
            this.OKButton.Location = new System.Drawing.Point(120, 240);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(48, 20);
            this.OKButton.TabIndex = 10;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(176, 240);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(48, 20);
            this.CloseButton.TabIndex = 11;
            this.CloseButton.Text = "_Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SummaryButton
            // 
            this.SummaryButton.Location = new System.Drawing.Point(40, 240);
            this.SummaryButton.Name = "SummaryButton";
            this.SummaryButton.Size = new System.Drawing.Size(72, 20);
            this.SummaryButton.TabIndex = 12;
            this.SummaryButton.Text = "_Summary";
            this.SummaryButton.Click += new System.EventHandler(this.SummaryButton_Click);

            // 
            // AssetEdit
            // 
            this.AssetEdit.Location = new System.Drawing.Point(104, 32);
            this.AssetEdit.Name = "AssetEdit";
            this.AssetEdit.Size = new System.Drawing.Size(104, 23);
            this.AssetEdit.TabIndex = 2;
            this.AssetEdit.GotFocus += new EventHandler(AssetEdit_GotFocus);
            this.AssetEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.AssetEdit.LostFocus += new System.EventHandler(this.AssetEdit_LostFocus);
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
            this.DescriptionTextLabel.TabStop = false;
            // 
            // CustomerEdit
            // 
            this.CustomerEdit.Location = new System.Drawing.Point(104, 8);
            this.CustomerEdit.Name = "CustomerEdit";
            this.CustomerEdit.Size = new System.Drawing.Size(104, 23);
            this.CustomerEdit.TabIndex = 1;
            this.CustomerEdit.GotFocus += new EventHandler(CustomerEdit_GotFocus);
            this.CustomerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.CustomerEdit.LostFocus += new System.EventHandler(this.CustomerEdit_LostFocus);
            // 
            // LabelSelectionCombo
            // 
            this.LabelSelectionCombo.Location = new System.Drawing.Point(8, 8);
            this.LabelSelectionCombo.Name = "LabelSelectionCombo";
            this.LabelSelectionCombo.Size = new System.Drawing.Size(96, 23);
            this.LabelSelectionCombo.TabIndex = 0;
            this.LabelSelectionCombo.TabStop = false;
            this.LabelSelectionCombo.Visible = false;
            this.LabelSelectionCombo.LostFocus += new EventHandler(LabelSelectionCombo_LostFocus);
            this.LabelSelectionCombo.SelectedIndexChanged += new System.EventHandler(this.LabelSelectorCombo_SelectedIndexChanged);
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(104, 152);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new System.Drawing.Size(104, 24); 
            this.dtpDueDate.TabIndex = 7;
            this.dtpDueDate.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
            this.dtpDueDate.ValueChanged +=new EventHandler(dtpDueDate_ValueChanged);
            this.dtpDueDate.Click += new EventHandler(dtpDueDate_Click);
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
            this.dtpDueTime.GotFocus +=new EventHandler(dtpDueTime_GotFocus);
            // 
            // ToSiteEdit
            // 
            this.ToSiteEdit.Location = new System.Drawing.Point(104, 80); 
            this.ToSiteEdit.Name = "ToSiteEdit";
            this.ToSiteEdit.Size = new System.Drawing.Size(104, 23);
            this.ToSiteEdit.TabIndex = 4;
            this.ToSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ToSiteEdit.LostFocus += new EventHandler(ToSiteEdit_LostFocus);
            // 
            // ToLocationEdit
            // 
            this.ToLocationEdit.Location = new System.Drawing.Point(104, 104);
            this.ToLocationEdit.Name = "ToLocationEdit";
            this.ToLocationEdit.Size = new System.Drawing.Size(104, 23);
            this.ToLocationEdit.TabIndex = 5;
            this.ToLocationEdit.LostFocus += new EventHandler(ToLocationEdit_LostFocus);
            // 
            // cboDueDateOption
            // 
            this.cboDueDateOption.Location = new System.Drawing.Point(104, 128);
            this.cboDueDateOption.Name = "cboDueDateOption";
            this.cboDueDateOption.Size = new System.Drawing.Size(104, 23);
            this.cboDueDateOption.TabIndex = 6;
            this.cboDueDateOption.SelectedIndexChanged += new EventHandler(cboDuteDateOption_SelectedIndexChanged);
            // 
            // cboReservation
            // 
            this.cboReservation.Location = new System.Drawing.Point(104, 203);
            this.cboReservation.Name = "cboReservation";
            this.cboReservation.Size = new System.Drawing.Size(104, 23);
            this.cboReservation.TabIndex = 9;
            // 
            // lblReservationNum
            // 
            this.lblReservationNum.Location = new System.Drawing.Point(13, 203);
            this.lblReservationNum.Name = "lblReservationNum";
            this.lblReservationNum.Size = new System.Drawing.Size(91, 20);
            this.lblReservationNum.Text = "Reservation:";
            // 
            // CheckOut2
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
            this.Name = "CheckOut2";
            this.Text = "_Check-out";
            this.Load += new System.EventHandler(this.CheckOut_Load);
            this.ResumeLayout(false);
		}


        #region Labels' events
        /// <summary>
        /// The selector button appears only while CustomerEdit is editable, so a read-only customer
        /// field cannot be switched between customer and employee.
        /// </summary>
        private void CustomerLabel_Click(object sender, System.EventArgs e)
        {
            SelectorButton.Visible = !CustomerEdit.ReadOnly;
        }
        private void DueDateLabel_Click(object sender, System.EventArgs e)
        {
        }
        private void TimeLabel_Click(object sender, System.EventArgs e)
        {
        }
        
        private void DateLabel_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Opens a customer or employee search, following bCustomer, seeded with the trimmed field
        /// text. An OK result copies the chosen value and marks the field valid directly, with no
        /// lookup through CustomerEdit_LostFocus.
        /// </summary>
        private void CustomerInfoLabel_Click(object sender, System.EventArgs e)
        {
            // Set before the dialog opens so that the LostFocus raised on CustomerEdit skips its
            // lookup and its create-new prompts.
            bInfoClicked = true;
            SearchForm Search;
            
            if (bCustomer)
            {
                Search = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.Customer);
            }
            else
            {
                Search = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.Employee);
            }
            if (Search.ShowDialog() == DialogResult.OK)
            {
                CustomerEdit.Text = Search.SelectedValue;
                m_DataValid.CustEmpValid = true;
            }
            Search.Dispose();

            bInfoClicked = false;
        }
        /// <summary>
        /// Opens an asset search seeded with the current tag. The chosen tag replaces the text only
        /// on OK.
        /// </summary>
        private void AssetInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoClicked = true;
            SearchForm Search = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.Asset);
            if (Search.ShowDialog() == DialogResult.OK)
            {
                AssetEdit.Text = Search.SelectedValue;
            }
            Search.Dispose();

            bInfoClicked = false;
            // Runs only after bInfoClicked is cleared, so the tag now in the field gets the full
            // asset handling: validation, description, due date, site and location pre-fill, and a
            // reservation reload.
            this.AssetEdit_LostFocus(null, null);
        }

        private void ToSiteLabel_Click(object sender, System.EventArgs e)
        {
        }
        private void ToLocationLabel_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        private void InitializeControlArray()
        {
        }



        #region Events
        /// <summary>
        /// Sets up the form at load time. It sets the pickers to now and records the session start.
        /// It then restores the customer/employee choice from the registry, shows the reservation
        /// controls only when reservations are on, and puts focus in the customer field.
        /// </summary>
        private void CheckOut_Load(object sender, System.EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);
            this.InitializeControlArray();
            this.LoadLanguageStrings();

            dtpDueDate.Value = System.DateTime.Now;
            dtSessionStart = System.DateTime.Now;
            dtpDueTime.Value = System.DateTime.Now;

			try
			{
				PelmeviaRegistry.RootKey rootKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
				int nKeyHandle = PelmeviaRegistry.OpenKey(rootKey, "\\SOFTWARE\\Apps\\Pelmevia MobileAsset");
				if (nKeyHandle != 0)
				{
					// Only the value 2 changes anything. Setting index 1 raises
					// LabelSelectorCombo_SelectedIndexChanged, which sets bCustomer to false,
					// changes the caption and writes 2 back. Any other value, a zero handle or an
					// exception leaves the form in customer mode, because the catch below ignores
					// registry errors.
					int nCustEmpSel = PelmeviaRegistry.QueryValueInteger(nKeyHandle, CUSTOREMP_REG);

					if (nCustEmpSel == 2)
					{
						LabelSelectionCombo.SelectedIndex = 1;
					}

				}
			}
			catch
			{
			}

            // Handle reservations;
            lblReservationNum.Visible = WtPpcUtility.ReservationOn;
            // Both reservation controls follow the same switch. ReloadReservations and the
            // availability methods also do nothing when it is off.
            cboReservation.Visible = WtPpcUtility.ReservationOn;

            CustomerEdit.Focus();
        }
        /// <summary>
        /// Sets the form title and the button texts from language strings. The asset-tag and
        /// description captions use the same WtLabel lookup-with-fallback pattern as
        /// LoadAllControls, under form id 10205.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE;

            WtLabel oLabel = new WtLabel();
            oLabel.AddKeyField("form_id");
            oLabel.FormId = 10205;
            oLabel.AddKeyField("field");

            try
            {
                oLabel.Field = "asset_tag";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    AssetLabel.Text = oLabel.Label;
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
                oLabel.Field = "description";
                if (oLabel.Retrieve(WtPpcUtility.cn))
                {
                    DescriptionLabel.Text = oLabel.Label;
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

            SummaryButton.Text = WtLanguageStrings.SUMMARY_BUTTON;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            CloseButton.Text = WtLanguageStrings.CLOSE_BUTTON;
        }  
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            CustomerEdit.Focus();
        }

		/// <summary>
		/// Returns true unless the user declines a conflict. When reservations are on, it selects
		/// asset_availability rows for the asset whose start is on or before the due date and whose
		/// end is on or after one minute before now. The first row held by someone else ends the
		/// scan with a Yes/No question, and Yes returns true while No returns false. With
		/// reservations off, with no conflicting row, or when the query throws (after the error is
		/// shown), the result stays true.
		/// </summary>
		private bool CheckConflict(int nAssetID, int nCheckOutID, DateTime dtCheckOutDueDate)
        {
            bool bAvail = true;

            if (WtPpcUtility.ReservationOn == true)
            {
                try
                {
                    #region Get Current Time and drop seconds
                    DateTime dtNow = System.DateTime.Now;
                    // The lower bound of the overlap window is one minute before the current time,
                    // rendered with the current culture's default format.
                    string sNow = dtNow.AddMinutes(-1).ToString();

                    // Outside en-US (LCID 1033), both dates are written explicitly in MM/dd/yyyy
                    // HH:mm:ss, so the literals placed in the SQL text below keep the month-first
                    // layout. Under en-US the default ToString output is used as is.
                    if (CultureInfo.CurrentCulture.LCID != 1033) //not en-US
                    {
                        DateTime dtTemp = System.DateTime.Now;
                        sNow = dtTemp.AddMinutes(-1).ToString("MM/dd/yyyy HH:mm:ss");

                    }
                    #endregion

                    #region Get DueDate as string
                    // MinValue stands for "no due date". It is replaced by 31 Dec 2099 so the
                    // range test has an upper bound, which is the same end date
                    // UpdateAssetAvailabilityTable stores in that case.
                    if (dtCheckOutDueDate == DateTime.MinValue)
                    {
                        dtCheckOutDueDate = new DateTime(2099, 12, 31, 0, 0, 0);
                    }
                    string sCheckOutDueDate = dtCheckOutDueDate.ToString();
                    if (CultureInfo.CurrentCulture.LCID != 1033) //not en-US
                    {
                        sCheckOutDueDate = dtCheckOutDueDate.ToString("MM/dd/yyyy HH:mm:ss");

                    }
                    #endregion

                    #region Get Records with overlaps
                    string sTempstr;
                    sTempstr = "( ";
                    sTempstr = sTempstr + "start_date <= '" + sCheckOutDueDate + "'";
                    sTempstr = sTempstr + " and ";
                    sTempstr = sTempstr + "end_date >= '" + sNow + "'";
                    sTempstr = sTempstr + " )";

                    WtSqlSelect oSelect = new WtSqlSelect();
                    oSelect.AddFromTable("asset_availability");
                    oSelect.AddSelectColumn("customer_id");
                    oSelect.AddSelectColumn("employee_id");
                    oSelect.AddWhereCriteria("asset_id", "=", nAssetID);
                    oSelect.AddWhereCriteria(sTempstr);
                    WtSqlResults oResults = oSelect.ExecuteSql();

                    for (int nIndex = 0; nIndex < oResults.RowCount; nIndex++)
                    {
                        int nDBCustomerID = oResults.GetValueAsInt("customer_id", nIndex);
                        int nDBEmployeeID = oResults.GetValueAsInt("employee_id", nIndex);
                        // && binds tighter than ||, so a row conflicts when its customer id is set
                        // and differs from nCheckOutID, or its employee id is set and differs from
                        // nCheckOutID. For example, with nCheckOutID 42, a row with customer 42
                        // and employee 0 passes, while a row with customer 7 conflicts. Both
                        // columns are compared with the same id whatever bCustomer is.
                        if (nDBCustomerID != 0 && nDBCustomerID != nCheckOutID || nDBEmployeeID != 0 && nDBEmployeeID != nCheckOutID)
                        {
                            string sConflictMessage = string.Format("{0} is either checked out or reserved by another customer or employee during the period of {1} and {2}. Would you like to continue this check out?", AssetEdit.Text.Trim(), sNow, sCheckOutDueDate);
                            if (DialogResult.Yes == MessageBox.Show(sConflictMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                bAvail = true;
                                break;
                            }
                            else
                            {
                                bAvail = false;
                                break;
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException("Failed to check asset availability: " + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }

            return bAvail;
        }
		/// <summary>
		/// When reservations are on, it records the check-out as a new asset_availability row
		/// running from now to the due date, or to 31 Dec 2099 when there is none. It then deletes
		/// the reservation row matching the asset, the reservation number in cboReservation and the
		/// same customer or employee, if one exists. Any exception is shown as an error and stops
		/// the remaining steps.
		/// </summary>
		private void UpdateAssetAvailabilityTable(int nAssetID, int nCheckOutID, DateTime dtCheckOutDueDate)
        {
            if (WtPpcUtility.ReservationOn == true)
            {
                try
                {
                    #region Find the max ID in db
                    // The new rec_id is the table's current maximum plus one. A maximum of 57
                    // gives 58. The value stays 1 when the query returns no rows.
                    int nMaxID = 1;
                    WtSqlSelect oSelect = new WtSqlSelect();
                    oSelect.AddSelectColumn("max(rec_id) as rec_id");
                    oSelect.AddFromTable("asset_availability");
                    WtSqlResults oResults = oSelect.ExecuteSql();
                    if (oResults.RowCount > 0)
                    {
                        nMaxID = oResults.GetValueAsInt("rec_id", 0) + 1;
                    }
                    #endregion

                    WtSqlInsert oInsert = new WtSqlInsert();
                    oInsert.SetTableName("asset_availability");
                    oInsert.AddColumnValue("rec_id", nMaxID);
                    // Rows written with reason 1 are not listed by ReloadReservations, which
                    // selects only reasons 2 and 3.
                    oInsert.AddColumnValue("na_reason_id", 1); // Checked Out
                    oInsert.AddColumnValue("asset_id", nAssetID);
                    oInsert.AddColumnValue("start_date", DateTime.Now);
                    if (dtCheckOutDueDate == DateTime.MinValue)
                    {
                        oInsert.AddColumnValue("end_date", new DateTime(2099, 12, 31, 0, 0, 0));
                    }
                    else
                    {
                        oInsert.AddColumnValue("end_date", dtCheckOutDueDate);
                    }
                    // Only one of customer_id and employee_id is set, chosen by bCustomer, with
                    // the same nCheckOutID.
                    if (bCustomer)
                    {
                        oInsert.AddColumnValue("customer_id", nCheckOutID);
                    }
                    else
                    {
                        oInsert.AddColumnValue("employee_id", nCheckOutID);
                    }
                    oInsert.ExecuteSql();

					// Deletion is attempted only when the reservation combo shows non-blank text.
					if (cboReservation.Text.Trim().Length > 0)
					{
						WtAssetAvailability oAvail = new WtAssetAvailability();
						oAvail.ShouldThrowRetrieveError = false;
						oAvail.AddKeyField("asset_id");
						oAvail.AssetId = nAssetID;
						oAvail.AddKeyField("reservation_number");
						oAvail.ReservationNumber = cboReservation.Text.Trim();
						if (bCustomer)
						{
							oAvail.AddKeyField("customer_id");
							oAvail.CustomerId = nCheckOutID;
						}
						else
						{
							oAvail.AddKeyField("employee_id");
							oAvail.EmployeeId = nCheckOutID;
						}
						// Delete runs only on the record that Retrieve matched by asset,
						// reservation number and customer or employee id.
						if (oAvail.Retrieve() == true)
						{
							oAvail.Delete();
						}
					}
                  
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException("Failed to insert/update asset availability record: " + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }
		/// <summary>
		/// Returns the ReservationId of the asset_availability record matching the asset, the
		/// reservation number shown in cboReservation and the current customer or employee id. It
		/// returns 0 when Retrieve finds none.
		/// </summary>
		private int GetReservationIDByNumber(int nAssetID, int nCheckOutID, string sReservationNum)
		{
			int nReservationID = 0;
			WtAssetAvailability oAvail = new WtAssetAvailability();
			oAvail.ShouldThrowRetrieveError = false;
			oAvail.AddKeyField("asset_id");
			oAvail.AssetId = nAssetID;
			oAvail.AddKeyField("reservation_number");
			oAvail.ReservationNumber = cboReservation.Text.Trim();
			if (bCustomer)
			{
				oAvail.AddKeyField("customer_id");
				oAvail.CustomerId = nCheckOutID;
			}
			else
			{
				oAvail.AddKeyField("employee_id");
				oAvail.EmployeeId = nCheckOutID;
			}

			if (oAvail.Retrieve() == true)
			{
				nReservationID = oAvail.ReservationId;
			}

			return nReservationID;
		}

        /// <summary>
        /// Clears the form for the next entry. Only editable fields are emptied and marked invalid,
        /// so read-only fields keep their values and flags. Site and location become invalid when
        /// cleared, unlike the constructor's defaults.
        /// </summary>
        private void ResetFields()
        {
            if (CustomerEdit.ReadOnly == false)
            {
                CustomerEdit.Text = "";
                m_DataValid.CustEmpValid = false;
            }
            if (AssetEdit.ReadOnly == false)
            {
                AssetEdit.Text = "";
                m_DataValid.AssetValid = false;
            }
            DescriptionTextLabel.Text = "";

            // With the option combo enabled, index 0 is selected, which raises the option handler
            // when the index actually changes. With it disabled, the current option is kept, only
            // its pickers are refreshed, and the date and time are marked valid.
            if (cboDueDateOption.Enabled == true)
            {
                cboDueDateOption.SelectedIndex = 0;
            }
            else
            {
                if (((WtDualObject)cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.CheckOutLength)
                {
                    // Today gives midnight of the current date for the date picker, while the time
                    // picker takes the current time.
                    dtpDueDate.Value = DateTime.Today;
                    dtpDueTime.Value = DateTime.Now;
                }
                else if (((WtDualObject)cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.Custom)
                {
                    // For Custom, only a picker that is enabled is reset, so a locked picker keeps
                    // its value.
                    if (dtpDueDate.Enabled == true)
                    {
                        dtpDueDate.Value = DateTime.Today;
                    }
                    if (dtpDueTime.Enabled == true)
                    {
                        dtpDueTime.Value = DateTime.Now;
                    }
                   
                }
                m_DataValid.DueDateValid = true;
                m_DataValid.DueTimeValid = true;
            }

            if (ToSiteEdit.ReadOnly == false)
            {
                ToSiteEdit.Text = "";
                m_DataValid.ToSiteValid = false;
            }
            if (ToLocationEdit.ReadOnly == false)
            {
                ToLocationEdit.Text = "";
                m_DataValid.ToLocationValid = false;
            }

            // Both ids are passed as 0, so ReloadReservations resolves them again from any text
            // left in read-only fields. With both fields empty, the reservation list is only
            // cleared.
            this.ReloadReservations(0, 0);
        }

        private void SummaryButton_Click(object sender, System.EventArgs e)
        {
            // The summary form is built from the load time of this form and shown modally, then
            // disposed.
            CheckOutSummary CheckoutSummaryForm = new CheckOutSummary(dtSessionStart, true);
            CheckoutSummaryForm.ShowDialog();
            CheckoutSummaryForm.Dispose();
        }
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Replaces the caption with the selector combo in the same place. When the combo has no
        /// text yet, the current caption is copied into it first.
        /// </summary>
        private void SelectorButton_Click(object sender, System.EventArgs e)
        {
            CustomerLabel.Visible = false;
            LabelSelectionCombo.Visible = true;

            if (LabelSelectionCombo.Text.Trim() == "")
            {
                LabelSelectionCombo.Text = CustomerLabel.Text;
            }

            LabelSelectionCombo.Focus();
        }
        /// <summary>
        /// Index 0 means customer and any other index means employee. The caption takes the chosen
        /// item's text, the combo is hidden again and focus returns to CustomerEdit. The choice is
        /// saved as 1 or 2 under CustOrEmp. Registry errors are ignored.
        /// </summary>
        private void LabelSelectorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (LabelSelectionCombo.SelectedIndex == 0)
            {
                bCustomer = true;
            }
            else
            {
                bCustomer = false;
            }
            
            CustomerLabel.Text = LabelSelectionCombo.SelectedItem.ToString();

            LabelSelectionCombo.Visible = false;
            CustomerLabel.Visible = true;
            CustomerEdit.Focus();

			try
			{
				PelmeviaRegistry.RootKey rootKey = PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
				int nKeyHandle = PelmeviaRegistry.OpenKey(rootKey, "\\SOFTWARE\\Apps\\Pelmevia MobileAsset");
				if (nKeyHandle != 0)
				{
					if ( bCustomer )
					{
						PelmeviaRegistry.SetValue(nKeyHandle, CUSTOREMP_REG, 1);
					}
					else
					{
						PelmeviaRegistry.SetValue(nKeyHandle, CUSTOREMP_REG, 2);
					}
									
					PelmeviaRegistry.CloseKey(ref nKeyHandle);
				}
			}
			catch
			{
			}

        }

        private void dtpDueDate_Click(object sender, System.EventArgs e)
        {
        }
        private void dtpDueDate_DropDown(object sender, System.EventArgs e)
        {
        }
        private void dtpDueDate_CloseUp(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Any change to the date picker counts as a valid due date. This includes changes made in
        /// code, such as the MinDate set for the None option.
        /// </summary>
        private void dtpDueDate_ValueChanged(object sender, System.EventArgs e)
        {
            m_DataValid.DueDateValid = true;
        }
        
        /// <summary>
        /// Runs only when no search dialog is open and the tag is non-empty. It resets the asset
        /// state, clears the editable site and location, then looks up the tag and requires access
        /// to the asset. Any lookup exception leaves the asset invalid and shows a database error.
        /// A tag that is not found, or that the user cannot access, stays invalid with no message.
        /// </summary>
        private void AssetEdit_LostFocus(object sender, System.EventArgs e)
        {
            int nAssetID = 0;
            if (bInfoClicked == false && AssetEdit.Text.Trim().Length > 0)
            {
                try
                {
                    m_DataValid.AssetValid = false;
                    DescriptionTextLabel.Text = "";

                    if (ToSiteEdit.ReadOnly == false)
                    {
                        ToSiteEdit.Text = "";
                    }
                    if (ToLocationEdit.ReadOnly == false)
                    {
                        ToLocationEdit.Text = "";
                    }

                    WtAsset oAssetRecord = WtAssetRules.GetAsset(AssetEdit.Text.Trim());
                    WtAssetRules oRules = new WtAssetRules();
                    if(oAssetRecord != null && WtAssetRules.HasAccessTo(oAssetRecord.AssetId) )
                    {
                        nAssetID = oAssetRecord.AssetId;
                        #region AL5 Linking
                        // With linking on, a child whose parent transacts as a whole needs
                        // confirmation. No is the default button.
                        if (WtPpcUtility.LinkingOn && oAssetRecord.ParentID > 0 && WtAssetRules.IsParentAssetTransactAsWhole(oAssetRecord.ParentID, false))
                        {
                            if (MessageBox.Show(string.Format(WtLanguageStrings.ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE, oAssetRecord.AssetTag), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                // Declining leaves AssetValid false and the description empty. It
                                // also skips the ReloadReservations call at the end of the method.
                                return;
                            }
                            else
                            {
                                WtAssetRules.TurnOffTransactAsWholeForParents(oAssetRecord.ParentID, false);
                            }
                        }
                        #endregion

                        m_DataValid.AssetValid = true;
                        DescriptionTextLabel.Text = oAssetRecord.AssetDescription;

                        // The due date is calculated only under CheckOutLength. Under None or
                        // Custom, the pickers keep their values, yet both due flags below are
                        // still set true.
                        if (((WtDualObject)cboDueDateOption.SelectedItem).Id == (int)CheckOutOption.CheckOutLength)
                        {
                            DateTime dt;
                            dt = this.CalcDueDate(oAssetRecord.CheckOutDuration);
                            dtpDueDate.Value = dt;
                            dtpDueTime.Value = dt;
                        }
                        m_DataValid.DueDateValid = true;
                        m_DataValid.DueTimeValid = true;

                        if (ToSiteEdit.ReadOnly == false || ToLocationEdit.ReadOnly == false)
                        {
                            string sLocation = "";
                            string sLocationName = "";
                            // GetLocation fills both strings by reference from the asset's
                            // location id. sLocation goes to the site field and sLocationName to
                            // the location field. Each one is then validated by calling that
                            // field's LostFocus handler directly, with null sender and arguments.
                            WtPpcUtility.GetLocation(oAssetRecord.LocationId, ref sLocationName, ref sLocation);
                            
							if (ToSiteEdit.ReadOnly == false)
							{
								ToSiteEdit.Text = sLocation;
								ToSiteEdit_LostFocus(null, null);
							}
                            
							if (ToLocationEdit.ReadOnly == false)
							{
								ToLocationEdit.Text = sLocationName;
								ToLocationEdit_LostFocus(null, null);
							}

                        }
                    }
                }
                catch (Exception ex)
                {
                    m_DataValid.AssetValid = false;
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }

            // When the asset was not accepted, nAssetID is 0, and ReloadReservations repeats the
            // tag lookup on its own, without the access check.
            ReloadReservations(nAssetID, 0);
        }
        private void AssetEdit_GotFocus(object sender, System.EventArgs e)
        {
            
        }

        private void CustomerEdit_GotFocus(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the typed name as a customer or employee according to bCustomer. A failed
        /// lookup, or an exception, sets bErr, and one of the two blocks below then handles it. An
        /// empty field, or an open search dialog, skips the lookup, so no prompt appears and
        /// CustEmpValid keeps its previous value.
        /// </summary>
        private void CustomerEdit_LostFocus(object sender, System.EventArgs e)
        {
            bool bErr = false;
            bool bFound = false;
            int nCheckOutID = 0;
            if (bInfoClicked == false && CustomerEdit.Text.Trim().Length > 0)
            {
                try
                {
                    if (bCustomer)
                    {
                        WtCustomer oCustRecord = new WtCustomer();
                        WtCustomerRules oCustomerRules = new WtCustomerRules();
                        bFound = oCustomerRules.GetCustomer(CustomerEdit.Text.Trim(), ref oCustRecord);
                        nCheckOutID = oCustRecord.CustomerId;
                    }
                    else
                    {
                        WtEmployee oEmpolyeeRecord = new WtEmployee();
                        WtEmployeeRules oEmpolyeeRules = new WtEmployeeRules();
                        bFound = oEmpolyeeRules.GetEmployee(CustomerEdit.Text.Trim(), ref oEmpolyeeRecord);
                        nCheckOutID = oEmpolyeeRecord.EmployeeId;
                    }

                    if (bFound == true)
                    {
                        m_DataValid.CustEmpValid = true;
                    }
                    else
                    {
                        bErr = true;
                    }
                }
                catch (Exception)
                {
                    bErr = true;
                }
            }

            // On a failed customer lookup, a user without the new-customer right gets the privilege
            // message, the field stays invalid, and the text is selected and refocused for
            // retyping; a user with the right is offered a new customer.
            if (bErr == true && bCustomer == true)
            {
                        // A user without the new-customer right only gets a message. Otherwise a
                        // Yes answer opens NewCustomer seeded with the typed text. After OK the
                        // returned value replaces the text and is looked up again, and the field
                        // becomes valid only if that lookup succeeds. Cancel, No, a failed second
                        // lookup or an exception leaves the field invalid with its text selected
                        // and focused.
                        if (WtPpcUtility.UserLoggedOn.CanNewCustomer == false)
                        {
                            MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_CUSTOMER_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            m_DataValid.CustEmpValid = false;
                            CustomerEdit.SelectionStart = 0;
                            CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                            CustomerEdit.Focus();
                        }
                        else if (MessageBox.Show(CustomerEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_INVALID_CUSTOMER_CREATE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            try
                            {
                                NewCustomer oNewCustomer;
                                if (bCustomer == true)
                                {
                                    oNewCustomer = new NewCustomer(WtObjectType.Customer);
                                }
                                else
                                {
                                    oNewCustomer = new NewCustomer(WtObjectType.Employee);
                                }
                                oNewCustomer.EnteredValue = CustomerEdit.Text.Trim();
                                if (oNewCustomer.ShowDialog() == DialogResult.OK)
                                {
                                    CustomerEdit.Text = oNewCustomer.EnteredValue;
                                    if (bCustomer)
                                    {
                                        Pelmevia.Generated.WtCustomer oCustRecord = new Pelmevia.Generated.WtCustomer();
                                        Pelmevia.Mobile.PPC.Asset.Rules.WtCustomerRules oCustomerRules = new Pelmevia.Mobile.PPC.Asset.Rules.WtCustomerRules();
                                        bFound = oCustomerRules.GetCustomer(CustomerEdit.Text.Trim(), ref oCustRecord);
                                    }
                                    else
                                    {
                                        Pelmevia.Generated.WtEmployee oEmpRecord = new Pelmevia.Generated.WtEmployee();
                                        Pelmevia.Mobile.PPC.Asset.Rules.WtEmployeeRules oEmpRules = new Pelmevia.Mobile.PPC.Asset.Rules.WtEmployeeRules();
                                        bFound = oEmpRules.GetEmployee(CustomerEdit.Text.Trim(), ref oEmpRecord);
                                    }

                                    if (bFound == true)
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
                                    m_DataValid.CustEmpValid = false;
                                    CustomerEdit.SelectionStart = 0;
                                    CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                                    CustomerEdit.Focus();
                                }
                                oNewCustomer.Dispose();
                            }
                            catch (Exception ex)
                            {
                                m_DataValid.CustEmpValid = false;
                                if (bCustomer)
                                {
                                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                }
                                else
                                {
                                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                }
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
                            CustomerEdit.Focus();
                        }
            }
            
            // Same prompt chain for employees, gated by CanNewEmployee and opening NewCustomer in
            // employee mode.
            if (bErr == true && bCustomer == false)
            {
                if (WtPpcUtility.UserLoggedOn.CanNewEmployee == false)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_EMPLOYEE_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    m_DataValid.CustEmpValid = false;
                    CustomerEdit.SelectionStart = 0;
                    CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                    CustomerEdit.Focus();
                }
                else if (MessageBox.Show(CustomerEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_INVALID_CUSTOMER_CREATE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        NewCustomer oNewCustomer;
                        if (bCustomer == true)
                        {
                            oNewCustomer = new NewCustomer(WtObjectType.Customer);
                        }
                        else
                        {
                            oNewCustomer = new NewCustomer(WtObjectType.Employee);
                        }
                        oNewCustomer.EnteredValue = CustomerEdit.Text.Trim();
                        if (oNewCustomer.ShowDialog() == DialogResult.OK)
                        {
                            CustomerEdit.Text = oNewCustomer.EnteredValue;
                            if (bCustomer)
                            {
                                Pelmevia.Generated.WtCustomer oCustRecord = new Pelmevia.Generated.WtCustomer();
                                Pelmevia.Mobile.PPC.Asset.Rules.WtCustomerRules oCustomerRules = new Pelmevia.Mobile.PPC.Asset.Rules.WtCustomerRules();
                                bFound = oCustomerRules.GetCustomer(CustomerEdit.Text.Trim(), ref oCustRecord);
                            }
                            else
                            {
                                Pelmevia.Generated.WtEmployee oEmpRecord = new Pelmevia.Generated.WtEmployee();
                                Pelmevia.Mobile.PPC.Asset.Rules.WtEmployeeRules oEmpRules = new Pelmevia.Mobile.PPC.Asset.Rules.WtEmployeeRules();
                                bFound = oEmpRules.GetEmployee(CustomerEdit.Text.Trim(), ref oEmpRecord);
                            }

                            if (bFound == true)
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
                            m_DataValid.CustEmpValid = false;
                            CustomerEdit.SelectionStart = 0;
                            CustomerEdit.SelectionLength = CustomerEdit.Text.Length;
                            CustomerEdit.Focus();
                        }
                        oNewCustomer.Dispose();
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.CustEmpValid = false;
                        if (bCustomer)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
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
                    CustomerEdit.Focus();
                }
            }

            // When nCheckOutID is 0, ReloadReservations resolves the id again from the current
            // text. That picks up a record just created in the dialog.
            this.ReloadReservations(0, nCheckOutID);
        }

        /// <summary>
        /// Lists reservations for the current asset and/or person when reservations are on. An id
        /// passed as 0 is resolved from its text field. With neither id known, the combo is left
        /// empty. Otherwise it selects rows with reason 2 or 3, filtered by every positive id and
        /// ordered by reservation number. For example, asset 15 with no person gives every such row
        /// for asset 15, whoever holds it. Errors are shown and leave the combo as it was after
        /// clearing.
        /// </summary>
        private void ReloadReservations(int nAssetID, int nCheckOutID)
        {
            if (WtPpcUtility.ReservationOn == true)
            {
                try
                {
                    // The list is cleared first, so a failed lookup below never leaves stale
                    // reservations showing.
                    cboReservation.Items.Clear();
                    if (nCheckOutID == 0 && CustomerEdit.Text.Trim().Length > 0)
                    {
                        if (bCustomer)
                        {
                            WtCustomer oCustomer = new WtCustomer();
                            WtCustomerRules oRules = new WtCustomerRules();
                            if (oRules.GetCustomer(CustomerEdit.Text.Trim(), ref oCustomer))
                            {
                                nCheckOutID = oCustomer.CustomerId;
                            }
                        }
                        else
                        {
                            WtEmployee oEmployee = new WtEmployee();
                            WtEmployeeRules oRules = new WtEmployeeRules();
                            if (oRules.GetEmployee(CustomerEdit.Text.Trim(), ref oEmployee))
                            {
                                nCheckOutID = oEmployee.EmployeeId;
                            }

                        }
                    }

                    if (nAssetID == 0 && AssetEdit.Text.Trim().Length > 0)
                    {
                        WtAsset oAsset = WtAssetRules.GetAsset(AssetEdit.Text.Trim());
                        WtAssetRules oRules = new WtAssetRules();
                        if (oAsset != null)
                        {
                            nAssetID = oAsset.AssetId;
                        }
                    }

                   

                    if (nAssetID != 0 || nCheckOutID != 0)
                    {
                        #region Get Records
                        WtSqlSelect oSelect = new WtSqlSelect();
                        oSelect.AddSelectColumn("reservation_id");
                        oSelect.AddSelectColumn("reservation_number");
                        oSelect.AddFromTable("asset_availability");
                        oSelect.AddWhereCriteria("na_reason_id", "in", "(2, 3)", false);

                        // The person filter uses customer_id or employee_id according to
                        // bCustomer.
                        if (nCheckOutID > 0)
                        {
                            if (bCustomer)
                            {
                                oSelect.AddWhereCriteria("customer_id", "=", nCheckOutID);
                            }
                            else
                            {
                                oSelect.AddWhereCriteria("employee_id", "=", nCheckOutID);
                            }
                        }

                        if (nAssetID > 0)
                        {
                            oSelect.AddWhereCriteria("asset_id", "=", nAssetID);
                        }

                        oSelect.SetOrderBy("reservation_number");
                        WtSqlResults rows = oSelect.ExecuteSql();

                        for (int i = 0; i < rows.RowCount; i++)
                        {
                            // A blank item with Id -1 is put first, ahead of the rows, and only
                            // when at least one row exists. It lets the user pick no reservation.
                            if (i == 0)
                            {
                                WtDualObject oItem = new WtDualObject();
                                oItem.Id = -1;
                                oItem.Name = "";
                                cboReservation.Items.Add(oItem);
                            }

                            WtDualObject oReservation = new WtDualObject();
                            oReservation.Id = rows.GetValueAsInt("reservation_id", i);
                            oReservation.Name = rows.GetValueAsString("reservation_number", i);
                            cboReservation.Items.Add(oReservation);
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException("Failed to load reservation records: " + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }

        private void dtpDueTime_GotFocus(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Focus moves to the site field before the flag is set, so the previously focused field
        /// still validates normally. The chosen site is not checked here, and ToSiteValid changes
        /// only when ToSiteEdit later loses focus with the flag clear.
        /// </summary>
        private void ToSiteInfoLabel_Click(object sender, System.EventArgs e)
        {
            ToSiteEdit.Focus();
            bInfoClicked = true;
            SearchForm Search = new SearchForm(ToSiteEdit.Text.Trim(), WtObjectType.Site);
            if (Search.ShowDialog() == DialogResult.OK)
            {
                ToSiteEdit.Text = Search.SelectedValue;
            }
            Search.Dispose();
            bInfoClicked = false;
        }

        /// <summary>
        /// A location search is scoped to the site in ToSiteEdit. With no site entered, the user is
        /// told to pick one and focus goes to the site field instead.
        /// </summary>
        private void ToLocationInfoLabel_Click(object sender, System.EventArgs e)
        {
            ToLocationEdit.Focus();
            if (ToSiteEdit.Text.Trim().Length > 0)
            {
                bInfoClicked = true;
                SearchForm Search = new SearchForm(ToSiteEdit.Text.Trim(), ToLocationEdit.Text.Trim(), WtObjectType.Location);
                if (Search.ShowDialog() == DialogResult.OK)
                {
                    ToLocationEdit.Text = Search.SelectedValue;
                }
                Search.Dispose();
                bInfoClicked = false;
            }
            else
            {
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_TITLE);
                ToSiteEdit.Focus();
            }
        }


        /// <summary>
        /// An empty site counts as valid and returns before the search-dialog check. A non-empty
        /// site is valid only when GetSiteId returns an id above 0 and the user has access to that
        /// site. Otherwise, or on an exception, the field is marked invalid, an error is shown and
        /// the text is selected for retyping.
        /// </summary>
        private void ToSiteEdit_LostFocus(object sender, System.EventArgs e)
        {
            if (ToSiteEdit.Text.Trim().Length == 0)
            {
                m_DataValid.ToSiteValid = true;
                return;
            }

            if (bInfoClicked == false && ToSiteEdit.Text.Trim().Length > 0)
            {
                try
                {
                    bool bFound = false;
                    // Despite its name, this holds the site id. Zero or less means the site was
                    // not found.
                    int HaveAccess = WtPpcUtility.GetSiteId(ToSiteEdit.Text.Trim());

                    if (HaveAccess > 0)
                    {
                        bFound = WtSiteRules.HaveAccessTo(HaveAccess);
                        if (bFound)
                        {
                            m_DataValid.ToSiteValid = true;
                        }
                    }

                    if (!bFound)
                    {
                        m_DataValid.ToSiteValid = false;
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        ToSiteEdit.SelectionStart = 0;
                        ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
                        ToSiteEdit.Focus();
                    }
                }
                catch (Exception ex)
                {
                    m_DataValid.ToSiteValid = false;
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    ToSiteEdit.SelectionStart = 0;
                    ToSiteEdit.SelectionLength = ToSiteEdit.Text.Length;
                    ToSiteEdit.Focus();
                }
            }
            
        }

        /// <summary>
        /// An empty location is valid. A non-empty one is looked up under the site text, and a
        /// non-zero id makes it valid. A zero id or an exception starts the create-new path, which
        /// requires CanNewLocation and a Yes answer. Declining leaves the field invalid and
        /// refocused.
        /// </summary>
        private void ToLocationEdit_LostFocus(object sender, System.EventArgs e)
        {
            bool bErr = false;
            // The site id is resolved first from the untrimmed site text. It is only used when a
            // new location is created under that site.
            int nSiteID = WtPpcUtility.GetSiteId(ToSiteEdit.Text);
            int nLocationID = 0;
            if (ToLocationEdit.Text.Trim().Length == 0)
            {
                if (ToLocationEdit.Text.Trim().Length == 0 )
                {
                    m_DataValid.ToLocationValid = true;
                }
                else
                {
                    m_DataValid.ToLocationValid = false;
                }
            }
            else if (bInfoClicked == false && ToLocationEdit.Text.Trim().Length > 0)
            {
                try
                {
                    nLocationID = WtPpcUtility.GetLocationId(ToSiteEdit.Text.Trim(), ToLocationEdit.Text);
                    if (nLocationID != 0)
                    {
                        m_DataValid.ToLocationValid = true;
                        return;
                    }
                    bErr = true;
                }
                catch (Exception)
                {
                    bErr = true;
                }
            }
            
            if (bErr == true )
            {
                if (WtPpcUtility.UserLoggedOn.CanNewLocation == false)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    m_DataValid.ToLocationValid = false;
                    ToLocationEdit.SelectionStart = 0;
                    ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                    ToLocationEdit.Focus();
                    return;
                }
                if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        string sErr = string.Empty;
                        WtLocationRules oLocationRules = new WtLocationRules(nSiteID, ToLocationEdit.Text.Trim());
                        // CreateNew reports failure by returning false with a message in sErr.
                        // That message is shown, but focus is not moved back.
                        if (oLocationRules.CreateNew(ref sErr))
                        {
                            m_DataValid.ToLocationValid = true;
                        }
                        else
                        {
                            m_DataValid.ToLocationValid = false;
                            WtMobileUtility.HandleException(sErr, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.ToLocationValid = false;
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        ToLocationEdit.SelectionStart = 0;
                        ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                        ToLocationEdit.Focus();
                    }
                }
                else
                {
                    m_DataValid.ToLocationValid = false;
                    ToLocationEdit.SelectionStart = 0;
                    ToLocationEdit.SelectionLength = ToLocationEdit.Text.Length;
                    ToLocationEdit.Focus();
                }
            }
        }

		/// <summary>
		/// Switches the due-date pickers for each option. CheckOutLength shows them read-only with
		/// the computed date. None hides them and sets the date to the picker's MinDate.
		/// Custom makes them editable and starts them at now.
		/// </summary>
		private void cboDuteDateOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboDueDateOption.SelectedItem != null)
			{
				WtDualObject oCheckOutOption;
				oCheckOutOption = (WtDualObject)cboDueDateOption.SelectedItem;

				if ( oCheckOutOption.Id == (int)CheckOutOption.CheckOutLength )
				{
					DateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                    DateLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
					DateLabel.Visible = true;
					DateLabel.Enabled = false;

					dtpDueDate.Visible = true;
					dtpDueDate.Enabled = false;
	                // Now is only a placeholder. When the tag names an existing asset, it is
	                // replaced below by the date derived from that asset's check-out duration.
	                dtpDueDate.Value = DateTime.Now;					

					TimeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                    TimeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
					TimeLabel.Visible = true;
					TimeLabel.Enabled = false;

					dtpDueTime.Visible = true;
					dtpDueTime.Enabled = false;
					dtpDueTime.Value = DateTime.Now;

					// The asset is looked up again from the tag text, with no access check, each
					// time CheckOutLength is chosen.
					if (AssetEdit.Text.Trim().Length > 0)
					{
						WtAsset oAssetRecord = WtAssetRules.GetAsset(AssetEdit.Text.Trim());
						WtAssetRules oRules = new WtAssetRules();
						if (oAssetRecord != null)
						{
							DateTime dt;
							dt = this.CalcDueDate(oAssetRecord.CheckOutDuration);
							dtpDueDate.Value = dt;
							dtpDueTime.Value = dt;
						}
					}
				}
				else if ( oCheckOutOption.Id == (int)CheckOutOption.None )
				{
					DateLabel.Visible = false;
					DateLabel.Enabled = false;

					dtpDueDate.Visible = false;
					dtpDueDate.Enabled = false;
					dtpDueDate.Value = dtpDueDate.MinDate;

					TimeLabel.Visible = false;
					TimeLabel.Enabled = false;

					dtpDueTime.Visible = false;
					dtpDueTime.Enabled = false;
					dtpDueTime.Value = DateTime.Now;
				}
				else if ( oCheckOutOption.Id == (int)CheckOutOption.Custom )
				{
					DateLabel.Visible = true;
					DateLabel.Enabled = true;

					dtpDueDate.Visible = true;
					dtpDueDate.Enabled = true;
					dtpDueDate.Value = DateTime.Now;

					TimeLabel.Visible = true;
					TimeLabel.Enabled = true;

					dtpDueTime.Visible = true;
					dtpDueTime.Enabled = true;
					dtpDueTime.Value = DateTime.Now;
				}
			}
        }

        /// <summary>
        /// nDuration is in minutes, split into whole days of 1440 minutes plus a remainder. In
        /// calendar mode the result is simply now plus nDuration. In week-day mode the whole days
        /// count only Monday to Friday. With DueDateOnNextWeekDay on, a result landing on Saturday
        /// or Sunday moves to the following Monday in either mode.
        /// </summary>
        private DateTime CalcDueDate(int nDuration)
        {
            DateTime dtDueDate = System.DateTime.Now;
            int nMinutes = nDuration;

            #region Week Days
            if (WtPpcUtility.CheckoutUsesWeekDays == true)
            {
                DateTime dtCurrent = System.DateTime.Now;
                if (dtCurrent.DayOfWeek == DayOfWeek.Saturday) //SAT
                {
                    // A Saturday or Sunday start moves to the following Monday at 00:00. For
                    // example, Saturday 15:00 with 90 minutes gives Monday 01:30.
                    dtCurrent = new DateTime(dtCurrent.AddDays(2).Year, dtCurrent.AddDays(2).Month, dtCurrent.AddDays(2).Day, 0, 0, 0);
                }
                else if (dtCurrent.DayOfWeek == DayOfWeek.Sunday) //SUN
                {
                    dtCurrent = new DateTime(dtCurrent.AddDays(1).Year, dtCurrent.AddDays(1).Month, dtCurrent.AddDays(1).Day, 0, 0, 0);
                }

                int nDays = nMinutes / 1440;
                int nRemainder = nMinutes - (nDays * 1440);
                dtDueDate = dtCurrent.AddMinutes(nRemainder);

                // The start is now a weekday, and the remainder is under a day, so adding it can
                // cross at most into the next day. Only Saturday, reached from a late Friday,
                // needs the two-day shift.
                if (dtDueDate.DayOfWeek == DayOfWeek.Saturday) //SAT
                {
                    dtDueDate = dtDueDate.AddDays(2);
                }

                // Every 5 working days adds 2 weekend days. DayOfWeek counts Sunday as 0 and
                // Friday as 5, so 5 minus the day is the number of working days left after it in
                // that week. Remaining days beyond that cross a weekend and add 2 more.
                int nWorkingWeek = nDays / 5;
                int nExtraWeekendDays = nWorkingWeek * 2;

                int nRemainkingDays = nDays - (nWorkingWeek * 5);
                int nDayOfWeek = (int)dtDueDate.DayOfWeek;
                if (nRemainkingDays > 5 - nDayOfWeek)
                {
                    nExtraWeekendDays = nExtraWeekendDays + 2;
                }

                // For example, Wednesday 10:00 with 4320 minutes: nDays 3, remainder 0, no full
                // weeks; 3 exceeds 5-3=2, so 2 weekend days are added, and the due date is
                // Wednesday plus 5 days, Monday 10:00.
                dtDueDate = dtDueDate.AddDays(nDays + nExtraWeekendDays);
            }
            #endregion
            #region Calendar Days
            else
            {
                dtDueDate = System.DateTime.Now.AddMinutes(nMinutes);
            }
            #endregion

            #region AL3 WEEKDAY Option Check
            if (WtPpcUtility.DueDateOnNextWeekDay == true)
            {
                if (dtDueDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    dtDueDate = dtDueDate.AddDays(2);
                }
                else if (dtDueDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    dtDueDate = dtDueDate.AddDays(1);
                }
            }
            #endregion

            return dtDueDate;
        }

        /// <summary>
        /// Leaving the selector without choosing restores the caption, and bCustomer is left
        /// unchanged.
        /// </summary>
        private void LabelSelectionCombo_LostFocus(object sender, System.EventArgs e)
        {
            LabelSelectionCombo.Visible = false;
            CustomerLabel.Visible = true;
        }

        #region Keys Handling
		public void ProcessKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
        }
        #endregion

        #region Validate Data
        /// <summary>
        /// One flag per input, written by the LostFocus, search and option handlers. Site and
        /// location are optional, so an empty entry for either counts as valid.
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
        #endregion
    }
}
