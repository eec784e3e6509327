/*
 * Creates one master-data record, or for depreciation classes and categories only collects its ID,
 * for the WtObjectType passed to the constructor: depreciation class, category, location,
 * customer, employee, manufacturer, supplier or department. The constructor checks the logged-on
 * user's create privilege for that type. The Load handler then relabels or hides fields for the
 * type, builds the control list and places focus. ClickOKButton checks the input, asks the
 * matching rules class whether the key already exists, and creates the record. On success it
 * copies the ID into EnteredValue and closes with DialogResult.OK, so EnteredValue carries data
 * both ways between caller and dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Generated;

using System.Data.SqlServerCe;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Summary description for NewCustomer.
	/// </summary>
	public class NewCustomer : ScannableBaseForm
	{
		#region Variables
		/* Controls */
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TextBox IDEdit;
		private System.Windows.Forms.Label IDLabel;
		private System.Windows.Forms.TextBox NameEdit;
		private System.Windows.Forms.TextBox LastNameEdit;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label LastNameLabel;
		private System.Windows.Forms.Button CloseButton;
		/// <summary>
		/// Object type chosen at construction; every later switch (labels, control list, focus, OK
		/// handling) branches on it. It is assigned only after InitializeComponent, so it keeps its
		/// default if the constructor returns early on a privilege failure.
		/// </summary>
		private WtObjectType m_NewType;

		private string m_sEnteredValue = string.Empty;
		/// <summary>
		/// Two-way value. Before the form loads, a caller may set it. For customers, employees,
		/// suppliers, manufacturers and departments a non-empty value prefills the ID box. For
		/// locations, ClickOKButton reads it as the name of the site to create the location under.
		/// After a successful OK it is replaced by the ID text, so the caller reads the new key
		/// from here.
		/// </summary>
		public string EnteredValue
		{
			get { return m_sEnteredValue; }
			set { m_sEnteredValue = value; }
		}
		#endregion
		#region C'Tor, Destructor


		/// <summary>
		/// Checks the logged-on user's create privilege for the requested type before building any
		/// controls. On a failed check it shows a warning, calls Close and returns, so
		/// InitializeComponent never runs and m_NewType is not set. A value with no case in the
		/// switch passes without a check. Supplier is gated by CanNewVendor and category by the
		/// general CanNew flag.
		/// </summary>
		public NewCustomer(WtObjectType NewType)
		{
			switch (NewType)
			{
				case WtObjectType.asc_wt_depreciation_class:
					if (WtPpcUtility.UserLoggedOn.CanNewDepreciationClass == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_DEPRECIATION_CLASS_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_CLASS_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						// Close runs inside the constructor, before the form has been shown or
						// given any controls.
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_location:
					if (WtPpcUtility.UserLoggedOn.CanNewLocation == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_category:
					if (WtPpcUtility.UserLoggedOn.CanNew == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_CATEGORY_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_CATEGORY_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_customer:
					if (WtPpcUtility.UserLoggedOn.CanNewCustomer == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_CUSTOMER_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_department:
					if (WtPpcUtility.UserLoggedOn.CanNewDepartment == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_DEPARTMENT_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_employee:
					if (WtPpcUtility.UserLoggedOn.CanNewEmployee == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_EMPLOYEE_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_manufacturer:
					if (WtPpcUtility.UserLoggedOn.CanNewManufacturer == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_MANUFACTURER_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
				case WtObjectType.asc_wt_supplier:
					if (WtPpcUtility.UserLoggedOn.CanNewVendor == false)
					{
						MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_VENDOR_ERROR,
							WtLanguageStrings.MOBILEASSET_PPC_NEW_SUPPLIER_TITLE,
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						Close();
						return;
					}
					break;
			}

			// Controls are created only once the privilege check has passed.
			InitializeComponent();

			// Stored after the controls exist; Load and ClickOKButton read this field, not the
			// constructor argument.
			m_NewType = NewType;
		}
		#endregion
		#region Dispose

		/// <summary>
		/// Lets the base form dispose its resources first, then forces a full garbage collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			GC.Collect();
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.IDEdit = new System.Windows.Forms.TextBox();
			this.IDLabel = new System.Windows.Forms.Label();
			this.NameEdit = new System.Windows.Forms.TextBox();
			this.LastNameEdit = new System.Windows.Forms.TextBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.LastNameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.OKButton.Location = new System.Drawing.Point(120, 265);
			this.OKButton.Size = new System.Drawing.Size(48, 20);
			this.OKButton.Text = "_OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.CloseButton.Location = new System.Drawing.Point(176, 265);
			this.CloseButton.Size = new System.Drawing.Size(48, 20);
			this.CloseButton.Text = "_Cancel";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// IDEdit
			// 
			this.IDEdit.Location = new System.Drawing.Point(104, 8);
			this.IDEdit.Size = new System.Drawing.Size(104, 22);
			this.IDEdit.Text = "";
			this.IDEdit.LostFocus += new System.EventHandler(this.IDEdit_LostFocus);
			this.IDEdit.GotFocus += new System.EventHandler(this.IDEdit_GotFocus);
			this.IDEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// IDLabel
			// 
			this.IDLabel.Location = new System.Drawing.Point(8, 8);
			this.IDLabel.Size = new System.Drawing.Size(88, 20);
			// 
			// NameEdit
			// 
			this.NameEdit.Location = new System.Drawing.Point(104, 32);
			this.NameEdit.Size = new System.Drawing.Size(104, 22);
			this.NameEdit.Text = "";
			this.NameEdit.LostFocus += new System.EventHandler(this.NameEdit_LostFocus);
			this.NameEdit.GotFocus += new System.EventHandler(this.NameEdit_GotFocus);
			this.NameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);		
			// 
			// LastNameEdit
			// 
			this.LastNameEdit.Location = new System.Drawing.Point(104, 56);
			this.LastNameEdit.Size = new System.Drawing.Size(104, 22);
			this.LastNameEdit.Text = "";
			this.LastNameEdit.LostFocus += new System.EventHandler(this.LastNameEdit_LostFocus);
			this.LastNameEdit.GotFocus += new System.EventHandler(this.LastNameEdit_GotFocus);
			this.LastNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(8, 32);
			this.NameLabel.Size = new System.Drawing.Size(88, 20);
			// 
			// LastNameLabel
			// 
			this.LastNameLabel.Location = new System.Drawing.Point(8, 56);
			this.LastNameLabel.Size = new System.Drawing.Size(88, 20);
			this.LastNameLabel.Text = "_Last Name:";
			// 
			// NewCustomer
			// 
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.IDLabel);
			this.Controls.Add(this.IDEdit);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.NameEdit);
			this.Controls.Add(this.LastNameLabel);
			this.Controls.Add(this.LastNameEdit);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.Desktop)
			{
				// To allow for design-time region stealth mode title bar and control boxes,
				// set the WindowState after you add all the controls to the form
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}
			this.Load += new System.EventHandler(this.NewCustomer_Load);
			this.ResumeLayout(false);

		}

		#endregion
		#region Event Handling

		#region ControlArray
		/// <summary>
		/// Rebuilds the base form's ControlList with the input boxes this type uses, in this order:
		/// IDEdit first for every type, NameEdit for customer, employee, supplier and department,
		/// and LastNameEdit for employee only. List positions match the gnCurrentControl values set
		/// by the GotFocus handlers (0, 1, 2). Every entry is enabled and unpinned. It reads
		/// m_NewType, so it must run after the constructor has stored it.
		/// </summary>
		private void InitializeControlArray()
		{
			// Cleared first so a repeated call does not append duplicate entries.
			ControlList.Clear();
			WtControl oWtCtl = new WtControl();
			oWtCtl.ControlObj = IDEdit;
			oWtCtl.CtlEnabled = true;
			oWtCtl.CtlPinned = false;
			ControlList.Add(oWtCtl);

			// Depreciation class, category, location and manufacturer hide NameEdit in Load, so
			// only their ID box is listed.
			if (m_NewType == WtObjectType.asc_wt_customer ||
				m_NewType == WtObjectType.asc_wt_employee ||
				m_NewType == WtObjectType.asc_wt_supplier ||
				m_NewType == WtObjectType.asc_wt_department)
			{
				oWtCtl = new WtControl();
				oWtCtl.ControlObj = NameEdit;
				oWtCtl.CtlEnabled = true;
				oWtCtl.CtlPinned = false;
				ControlList.Add(oWtCtl);
			}

			// Only employees have a last-name box, so only this case gives the list three entries.
			if (m_NewType == WtObjectType.asc_wt_employee)
			{
				oWtCtl = new WtControl();
				oWtCtl.ControlObj = LastNameEdit;
				oWtCtl.CtlEnabled = true;
				oWtCtl.CtlPinned = false;
				ControlList.Add(oWtCtl);
			}
		}
		#endregion

		/// <summary>
		/// Runs when the form is shown, after the caller has had the chance to set EnteredValue. It
		/// localizes the buttons and title, fills each visible label from a WtLabel row keyed by
		/// form id and field name, and hides the fields the type does not use. It then builds the
		/// control list and places focus. Each label lookup falls back to a built-in language
		/// string when Retrieve returns false or throws, so a missing label row does not stop the
		/// form from opening.
		/// </summary>
		private void NewCustomer_Load(object sender, System.EventArgs e)
		{
			// Shared mobile form setup runs before any text is assigned here.
			WtMobileUtility.InitializeForm(this);
			OKButton.Text = WtLanguageStrings.OK_BUTTON;
			CloseButton.Text = WtLanguageStrings.CLOSE_BUTTON;
			// One WtLabel object is reused for every lookup in this method. Only FormId and Field
			// change between Retrieve calls, and these two key fields name the columns that
			// identify the row.
			WtLabel oLabel = new WtLabel();
			oLabel.AddKeyField("form_id");
			oLabel.AddKeyField("field");
			switch(m_NewType)
			{
				case WtObjectType. asc_wt_depreciation_class:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CLASS_TITLE;

					// Depreciation class, category, location, supplier, manufacturer and
					// department read their labels under this form id; customer and employee use
					// 10205.
					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "class";
                        // Retrieve fills oLabel.Label on success; false means no row matched, so
                        // the built-in text is used instead.
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CLASS;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CLASS;
                    }
					// Single-field type: only the ID box is used, so both name rows are hidden and
					// later left out of the control list.
					NameLabel.Visible = false;
					NameEdit.Visible = false;
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				case WtObjectType.asc_wt_category:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CATEGORY_TITLE;

					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "category";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CATEGORY;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CATEGORY;
                    }
					NameLabel.Visible = false;
					NameEdit.Visible = false;
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				case WtObjectType.asc_wt_location:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE;

					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "location";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION;
                    }
					NameLabel.Visible = false;
					NameEdit.Visible = false;
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				// Customer uses the ID and name boxes; only the last-name row is hidden.
				case WtObjectType.asc_wt_customer:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_TITLE;

					oLabel.FormId = 10205;
                    try
                    {
                        oLabel.Field = "customer";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_CUSTOMER;
                    }

                    // The same oLabel is pointed at a second field; FormId stays as set above.
                    try
                    {
                        oLabel.Field = "customer_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            NameLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                    }
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				// Employee is the only type that uses all three boxes: ID, first name and last
				// name.
				case WtObjectType.asc_wt_employee:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE;

					oLabel.FormId = 10205;
                    try
                    {
                        oLabel.Field = "employee";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_EMPLOYEE;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_EMPLOYEE;
                    }

                    try
                    {
                        oLabel.Field = "first_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            NameLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_NAME;
                    }

                    try
                    {
                        oLabel.Field = "last_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            LastNameLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            LastNameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_LASTNAME;
                        }
                    }
                    catch (Exception)
                    {
                        LastNameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_EMPLOYEE_LASTNAME;
                    }
					// This is the only branch that leaves the last-name row showing; every other
					// case hides it.
					LastNameLabel.Visible = true;
					LastNameEdit.Visible = true;
					break;
				// Supplier labels fall back to the vendor-number text for the ID and to the shared
				// customer-name text for the name.
				case WtObjectType.asc_wt_supplier:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_SUPPLIER_TITLE;

					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "supplier_number";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_VENDOR_NUMBER;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_VENDOR_NUMBER;
                    }

                    try
                    {
                        oLabel.Field = "supplier_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            NameLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                    }
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				// Manufacturer shows only the ID box but labels it from the manufacturer_name
				// field. The single visible box therefore takes the name, which ClickOKButton uses
				// as the key for its duplicate check.
				case WtObjectType.asc_wt_manufacturer:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE;

					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "manufacturer_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                    }
					NameLabel.Visible = false;
					NameEdit.Visible = false;
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
				// Department shows a code in the ID box and a name in the second box.
				case WtObjectType.asc_wt_department:
					this.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE;

					oLabel.FormId = 10201;
                    try
                    {
                        oLabel.Field = "department_code";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            IDLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_CODE;
                        }
                    }
                    catch (Exception)
                    {
                        IDLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_CODE;
                    }

                    try
                    {
                        oLabel.Field = "department_name";
                        if (oLabel.Retrieve(WtPpcUtility.cn, null) == true)
                        {
                            NameLabel.Text = oLabel.Label;
                        }
                        else
                        {
                            NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                        }
                    }
                    catch (Exception)
                    {
                        NameLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_NEW_CUSTOMER_NAME;
                    }
					LastNameLabel.Visible = false;
					LastNameEdit.Visible = false;
					break;
			}

            // Built after the visibility changes above so the list matches the boxes actually
            // shown.
            InitializeControlArray();

			switch(m_NewType)
			{
                // Location is grouped here because its EnteredValue holds a site name, not an ID,
                // so that value is not copied into the ID box.
                case WtObjectType.asc_wt_depreciation_class:
                case WtObjectType.asc_wt_category:
                case WtObjectType.asc_wt_location:
                    // Set before Focus; IDEdit_GotFocus would also set it to 0.
                    gnCurrentControl = 0;
                    IDEdit.Focus();
					break;
                case WtObjectType.asc_wt_customer:
                case WtObjectType.asc_wt_employee:
                case WtObjectType.asc_wt_supplier:
                case WtObjectType.asc_wt_manufacturer:
                case WtObjectType.asc_wt_department:
                    // If there's entered value, we will look for the current object 
                    // based on the entered value. Use it as default value for ID
                    if (m_sEnteredValue.Length > 0)
                    {
                        // A preset value goes into the ID box. IDEdit.Focus is called first so
                        // that the base form's next-control step starts from the ID box.
                        IDEdit.Text = m_sEnteredValue;
                        IDEdit.Focus();
                        SetFocusOnNextAvailControl();
                    }
                    else
                    {
                        gnCurrentControl = 0;
                        IDEdit.Focus();
                    }
                    break;
            }
        }
		#endregion

		#region OK Button

		/// <summary>
		/// Button handler; all OK logic lives in the override below.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			ClickOKButton();
		}

		/// <summary>
		/// Checks and saves according to m_NewType. Failing paths leave bSuccess false, so the
		/// dialog stays open for correction, and most of them show a message first. Only a
		/// successful branch sets bSuccess and reaches the close at the end.
		/// </summary>
		protected override void ClickOKButton()
		{
			bool bSuccess = false;
			// Filled by the rules classes' CreateNew through ref when creation fails, then shown
			// to the user.
			string sError = string.Empty;

			switch(m_NewType)
			{
                // These two types are not saved here. The ID is only trimmed and cut to at most 50
                // characters, and the caller receives it through EnteredValue. For example, a
                // 60-character entry keeps characters 0 to 49. A blank entry is accepted.
                case WtObjectType.asc_wt_depreciation_class:
                case WtObjectType.asc_wt_category:
                    // Written back to the box so that the value copied to EnteredValue at the end
                    // is the trimmed, shortened one.
                    IDEdit.Text = IDEdit.Text.Trim();
                    if (IDEdit.Text.Length > 50)
                    {
                        IDEdit.Text = IDEdit.Text.Substring(0, 50);
                    }
                    bSuccess = true;
					break;
                case WtObjectType.asc_wt_location:
                    // For locations, EnteredValue is the site name supplied by the caller, not a
                    // location ID.
                    string sSiteName = m_sEnteredValue;
                    WtLocationRules locrules = new WtLocationRules();
                    WtLocation loc = new WtLocation();

                    WtSite oSite = new WtSite();
                    oSite.AddKeyField("site_name");
                    oSite.SiteName = sSiteName;
                    // The site is looked up by name to get its SiteId. If no site matches, nothing
                    // is created, no message is shown, and the dialog stays open.
                    if (oSite.Retrieve(WtPpcUtility.cn, null) == true)
                    {
                        // The existence check uses the site id and the trimmed location name
                        // together.
                        if (locrules.GetLocation(oSite.SiteId, IDEdit.Text.Trim(), ref loc))
                        {
                            MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_LOCATION_ALREADY_EXIST,
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                        else
                        {
                            try
                            {
                                // A new rules object is built with the site and the trimmed name,
                                // replacing the one used for the lookup.
                                locrules = new WtLocationRules(oSite.SiteId, IDEdit.Text.Trim());
                                if (locrules.CreateNew(ref sError) == true)
                                {
                                    bSuccess = true;
                                }
                                else
                                {
                                    WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                }
                            }
                            catch (Exception ex)
                            {
                                // The localized failure text and the exception message are joined
                                // by a blank line.
                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" +
                                    ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                    }
                    break;
                // Customer, employee, department, manufacturer and supplier follow one pattern. A
                // blank trimmed ID is rejected with an early return. The ID is then looked up to
                // refuse duplicates. Finally a rules object is built from the entered values and
                // CreateNew is called, reporting either its error text or any exception.
                case WtObjectType.asc_wt_customer:
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CUSTOMER_NUMBER_BLANK,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        return;
                    }
                    WtCustomer cus = new WtCustomer();
                    WtCustomerRules cusrules = new WtCustomerRules();
                    // The duplicate check compares the trimmed ID.
                    if (cusrules.GetCustomer(IDEdit.Text.Trim(), ref cus))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CUSTOMER_ALREADY_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            // The name may be blank for customers; only the ID is required.
                            cusrules = new WtCustomerRules(IDEdit.Text, NameEdit.Text);
                            if (cusrules.CreateNew(ref sError) == true)
                            {
                                bSuccess = true;
                            }
                            else
                            {
                                WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER
                                + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    break;
                case WtObjectType.asc_wt_employee:
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_EMPLOYEE_NUMBER_BLANK,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        return;
                    }
                    WtEmployee emp = new WtEmployee();
                    WtEmployeeRules emprules = new WtEmployeeRules();
                    if (emprules.GetEmployee(IDEdit.Text.Trim(), ref emp))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_EMPLOYEE_ALREADY_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            // Employees also need non-blank first and last names, or an error is
                            // shown instead of creating the record. For example, ID E1 with first
                            // name Ann and last name of two spaces fails, because the trimmed last
                            // name has length 0.
                            if (NameEdit.Text.Trim().Length > 0 && LastNameEdit.Text.Trim().Length > 0)
                            {
                                emprules = new WtEmployeeRules(IDEdit.Text, NameEdit.Text, LastNameEdit.Text);
                                if (emprules.CreateNew(ref sError) == true)
                                {
                                    bSuccess = true;
                                }
                                else
                                {
                                    WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                }
                            }
                            else
                            {
                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR_EMPLOYEE_NAME_REQUIRED,
                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE
                                + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    break;
                // Department follows the same flow, with the code in IDEdit and an optional name
                // in NameEdit.
                case WtObjectType.asc_wt_department:
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_DEPARTMENT_NUMBER_BLANK,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        return;
                    }
                    WtDepartment dept = new WtDepartment();
                    WtDepartmentRules deptrules = new WtDepartmentRules();
                    if (deptrules.GetDepartment(IDEdit.Text.Trim(), ref dept))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_DEPARTMENT_ALREADY_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            deptrules = new WtDepartmentRules(IDEdit.Text, NameEdit.Text);
                            if (deptrules.CreateNew(ref sError) == true)
                            {
                                bSuccess = true;
                            }
                            else
                            {
                                WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_DEPARTMENT +
                                 "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
					break;
                // For a manufacturer, the single visible box is both checked for duplicates and
                // passed as the first constructor argument. NameEdit is hidden for this type and
                // nothing in this form writes to it, so the second argument is its designer text,
                // which is empty.
                case WtObjectType.asc_wt_manufacturer:
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_MANUFACTURER_NUMBER_BLANK,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        return;
                    }
                    WtManufacturer mfr = new WtManufacturer();
                    WtManufacturerRules mfrrules = new WtManufacturerRules();
                    if (mfrrules.GetManufacturer(IDEdit.Text.Trim(), ref mfr))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_MANUFACTURER_ALREADY_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            mfrrules = new WtManufacturerRules(IDEdit.Text, NameEdit.Text);
                            if (mfrrules.CreateNew(ref sError) == true)
                            {
                                bSuccess = true;
                            }
                            else
                            {
                                WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MANUFACTURER +
                                "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    break;
                // Supplier follows the same flow, with the number in IDEdit and an optional name
                // in NameEdit.
                case WtObjectType.asc_wt_supplier:
                    if (IDEdit.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SUPPLIER_NUMBER_BLANK,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        return;
                    }
                    WtSupplier sup = new WtSupplier();
                    WtSupplierRules suprules = new WtSupplierRules();
                    if (suprules.GetSupplier(IDEdit.Text.Trim(), ref sup))
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SUPPLIER_ALREADY_EXIST,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    }
                    else
                    {
                        try
                        {
                            suprules = new WtSupplierRules(IDEdit.Text, NameEdit.Text);
                            if (suprules.CreateNew(ref sError) == true)
                            {
                                bSuccess = true;
                            }
                            else
                            {
                                WtMobileUtility.HandleException(sError, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_SUPPLIER +
                                 "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
					break;
			}

			// Only a successful branch closes the form; the caller then sees DialogResult.OK and
			// reads the ID from EnteredValue.
			if (bSuccess == true)
			{
				// Set before Close so the value is already in place when the dialog returns to its
				// caller.
				m_sEnteredValue = IDEdit.Text;
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#endregion

		#region Cancel Button

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			ClickCancelButton();
		}

		/// <summary>
		/// Cancel leaves EnteredValue untouched, so it still holds whatever the caller preset.
		/// </summary>
		protected override void ClickCancelButton()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion


		/// <summary>
		/// The three LostFocus handlers do nothing; only the GotFocus handlers update state.
		/// </summary>
		private void IDEdit_LostFocus(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each GotFocus handler writes its box's position in ControlList, as built by
		/// InitializeControlArray, into gnCurrentControl, keeping that index in step with the
		/// focused box.
		/// </summary>
		private void IDEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 0;
		}

		/// <summary>
		/// Index 1 is NameEdit for every type that lists it.
		/// </summary>
		private void NameEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 1;
		}

		private void NameEdit_LostFocus(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Index 2 exists only for employees, the one type whose list includes LastNameEdit.
		/// </summary>
		private void LastNameEdit_GotFocus(object sender, System.EventArgs e)
		{
			gnCurrentControl = 2;
		}

		private void LastNameEdit_LostFocus(object sender, System.EventArgs e)
		{
		}

	}
}
