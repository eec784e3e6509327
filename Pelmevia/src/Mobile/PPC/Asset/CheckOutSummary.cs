/*
 * Shows the check-outs pending in the current session as a checkable list, then writes the checked
 * ones to the local SQL CE database in one transaction when Commit is pressed. Load fills the list
 * from the pending WtCheckOutRules objects, runs one query per row to find the customer or
 * employee number, and applies the configured signature requirement. Commit writes each checked
 * item and, when reservations are on, an asset_availability row. It can then capture and store a
 * signature and print a receipt. Signature storage and printing both select check-out transactions
 * by trans_date from the session start time given to the constructor, not by the rows in the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections;
using OpenNETCF.Drawing;
using OpenNETCF.Drawing.Imaging;
using System.Data.SqlServerCe;

using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using System.IO;
using Pelmevia.Mobile.Utility;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// Ends with DialogResult.OK and NewSession true only after a successful commit; Close and any
	/// commit failure end with Cancel and NewSession false.
	/// </summary>
	public class CheckOutSummary : System.Windows.Forms.Form
	{		
		/// <summary>
		/// A check box, not a push button: its Checked state decides whether CommitButton_Click
		/// prints a receipt after committing.
		/// </summary>
		private System.Windows.Forms.CheckBox PrintButton;
		private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
		private Pelmevia.Mobile.CustomControl.ImageButton CommitButton;
		private System.Windows.Forms.ColumnHeader chAssetNo;
		private System.Windows.Forms.ColumnHeader chDescription;
		private System.Windows.Forms.ColumnHeader chDueDate;
		private System.Windows.Forms.ColumnHeader chCheckTo;
		private System.Windows.Forms.ListView AssetListView;
		private System.Windows.Forms.Label ListHeaderLabel;
		/// <summary>
		/// When checked at commit time, the signature capture dialog is shown after the database
		/// commit; whether the user may change it is set on load from
		/// WtPpcUtility.RequireSignature.
		/// </summary>
		private System.Windows.Forms.CheckBox Signature;
		private System.Windows.Forms.CheckBox SelectAll;

		/// <summary>
		/// Created once per form with the configured layout and the WtImage save, delete and rotate
		/// routines; SaveSignature reads the drawn image from it.
		/// </summary>
		private SignatureCapture sigCap;
		/// <summary>
		/// Written only in CommitButton_Click, after a signature was requested.
		/// </summary>
		public bool bSignatureSaved = false;

		public bool PrintValue
		{
			get { return this.PrintButton.Checked; }
			set { this.PrintButton.Checked = value;	}
		}

		public bool SignatureValue
		{
			get { return this.Signature.Checked; }
			set { this.Signature.Checked = value; }
		}

		public bool ContinueSession = false;		// True if this instance of this form, is compounding the existing Session
		public bool NewSession {
			get { return m_bNewSesssion; }
		}

		/// <summary>
		/// Re-entry guard: setting item or Select All check states from code raises the other
		/// handler, which returns at once while this is true.
		/// </summary>
		private bool bUpdating = false;
		private bool bStartedSession = false;
		private bool m_bNewSesssion = false;
		/// <summary>
		/// Pending WtCheckOutRules objects shown in the list; each list item's Tag refers back to
		/// one of them.
		/// </summary>
		private ArrayList alPendingTrans = null;
		/// <summary>
		/// Session start time: lower bound on trans_date for the printed receipt and the signature
		/// update; DateTime.MinValue leaves the list empty.
		/// </summary>
		private DateTime m_dtStartPoint = DateTime.MinValue;

		#region Form Methods
		/// <summary>
		/// Starts with an empty pending list, so the list view shows no rows even when a start time
		/// is given.
		/// </summary>
		public CheckOutSummary(DateTime dtSessionStart, bool startedSession)
		{
			InitializeComponent();

			m_dtStartPoint = dtSessionStart;
			bStartedSession = startedSession;
			alPendingTrans = new ArrayList();
			sigCap = new SignatureCapture(WtConfigData.SignatureLayout,
				Pelmevia.Mobile.PPC.Utility.WtImage.Save, 
				Pelmevia.Mobile.PPC.Utility.WtImage.Delete, 
				Pelmevia.Mobile.PPC.Utility.WtImage.Rotate);
		}

		/// <summary>
		/// Keeps a reference to the caller's ArrayList, so the list view shows whatever it holds
		/// when the form loads.
		/// </summary>
		public CheckOutSummary(DateTime dtSessionStart, bool startedSession, ArrayList pendingTrans)
		{
			InitializeComponent();

			m_dtStartPoint = dtSessionStart;
			bStartedSession = startedSession;
			alPendingTrans = pendingTrans;
			sigCap = new SignatureCapture(WtConfigData.SignatureLayout,
				Pelmevia.Mobile.PPC.Utility.WtImage.Save, 
				Pelmevia.Mobile.PPC.Utility.WtImage.Delete, 
				Pelmevia.Mobile.PPC.Utility.WtImage.Rotate);
		}

		/// <summary>
		/// Forces a garbage collection after the base class releases the form's controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{			
			base.Dispose(disposing);
			GC.Collect();
		}

		/// <summary>
		/// Lays out the controls for a 234 by 295 client area. The list view has per-row check
		/// boxes wired to AssetListView_ItemCheck, and Select All is three-state, wired to
		/// SelectAll_CheckStateChanged. Most texts set here are replaced by LoadLanguageStrings on
		/// load, and on a generic Windows CE platform the form is maximized.
		/// </summary>
		private void InitializeComponent()
		{
			this.PrintButton = new System.Windows.Forms.CheckBox();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CommitButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ListHeaderLabel = new System.Windows.Forms.Label();
			this.chAssetNo = new System.Windows.Forms.ColumnHeader();
			this.chDescription = new System.Windows.Forms.ColumnHeader();
			this.chDueDate = new System.Windows.Forms.ColumnHeader();
			this.chCheckTo = new System.Windows.Forms.ColumnHeader();
			this.AssetListView = new System.Windows.Forms.ListView();
			this.Signature = new System.Windows.Forms.CheckBox();
			this.SelectAll = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CloseButton.Location = new System.Drawing.Point(205, 265);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(32, 24);
			this.CloseButton.TabIndex = 3;
			this.CloseButton.Text = "_Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// CommitButton
			// 
			this.CommitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CommitButton.Location = new System.Drawing.Point(172, 265);
			this.CommitButton.Name = "CommitButton";
			this.CommitButton.Size = new System.Drawing.Size(32, 24);
			this.CommitButton.TabIndex = 3;
			this.CommitButton.Text = "_Commit";
			this.CommitButton.Click += new System.EventHandler(this.CommitButton_Click);
			// 
			// ListHeaderLabel
			// 
			this.ListHeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.ListHeaderLabel.Name = "ListHeaderLabel";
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
			// chDueDate
			// 
			this.chDueDate.Text = "_Due Date";
			this.chDueDate.Width = 120;
			// 
			// chCheckTo
			// 
			this.chCheckTo.Text = "_Checked To";
			this.chCheckTo.Width = 90;
			// 
			// AssetListView
			// 
			this.AssetListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.AssetListView.Columns.Add(this.chAssetNo);
			this.AssetListView.Columns.Add(this.chDescription);
			this.AssetListView.Columns.Add(this.chDueDate);
			this.AssetListView.Columns.Add(this.chCheckTo);
			this.AssetListView.FullRowSelect = true;
			this.AssetListView.Location = new System.Drawing.Point(8, 24);
			this.AssetListView.Name = "AssetListView";
			this.AssetListView.Size = new System.Drawing.Size(216, 211);
			this.AssetListView.TabIndex = 0;
			this.AssetListView.View = System.Windows.Forms.View.Details;
			this.AssetListView.CheckBoxes = true;
			this.AssetListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.AssetListView_ItemCheck);
			// 
			// Signature
			// 
			this.Signature.Anchor = System.Windows.Forms.AnchorStyles.Bottom; 
			this.Signature.Location = new System.Drawing.Point(85, 238);
			this.Signature.Name = "Signature";
			this.Signature.Size = new System.Drawing.Size(75, 24);
			this.Signature.TabIndex = 4;
			this.Signature.Text = "_Signature";
			// 
			// PrintButton
			// 
			this.PrintButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PrintButton.Location = new System.Drawing.Point(165, 238);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(60, 24);
			this.PrintButton.TabIndex = 2;
			this.PrintButton.Text = "_Print";			
			// 
			//	SelectAll
			//
			this.SelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.SelectAll.Location = new System.Drawing.Point(6, 238);
			this.SelectAll.Name = "Select All";
			this.SelectAll.Size = new System.Drawing.Size(75, 24);
			this.SelectAll.TabIndex = 5;
			this.SelectAll.Text = "_Select All";
			this.SelectAll.ThreeState = true;
			this.SelectAll.CheckStateChanged += new System.EventHandler(this.SelectAll_CheckStateChanged);
			// 
			// CheckOutSummary
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.ControlBox = false;
			this.Controls.Add(this.Signature);
			this.Controls.Add(this.AssetListView);
			this.Controls.Add(this.ListHeaderLabel);
			this.Controls.Add(this.PrintButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.CommitButton);
			this.Controls.Add(this.SelectAll);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
			{
				WindowState = FormWindowState.Maximized;
			}
			this.Name = "CheckOutSummary";
			this.Text = "_Check-out Summary";
			this.Load += new System.EventHandler(this.CheckOutSummary_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Order matters: PopulateListView runs after the strings are loaded and ends by checking
		/// Select All, which checks every row and enables Commit.
		/// </summary>
		public void CheckOutSummary_Load(object sender, System.EventArgs e)
		{
            Pelmevia.Mobile.Utility.WtMobileUtility.InitializeForm(this);

			LoadLanguageStrings();
			LoadIcons();

            // Printing can only be chosen when the device reports it can print text.
            this.PrintButton.Enabled = WtPpcUtility.CanPrintText();

			PopulateListView();

			// RequireSignature "yes" forces a signature and "no" turns it off, both locking the
			// box; any other value leaves the box enabled in its current state.
			if (WtPpcUtility.RequireSignature.Equals("yes"))
			{
				Signature.Checked = true;
				Signature.Enabled = false;
			}
			else if (WtPpcUtility.RequireSignature.Equals("no"))
			{
				Signature.Checked = false;
				Signature.Enabled = false;
			}
			else 
			{
				Signature.Enabled = true;
			}
		}

		/// <summary>
		/// Each of the first three column headers is looked up as a translated label by form id and
		/// field name. When no row is found or the lookup throws, the built-in language string is
		/// used instead. Colons are stripped in both cases, so a label "Asset No:" becomes "Asset
		/// No".
		/// </summary>
		private void LoadLanguageStrings()
		{
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SUMMARY_TITLE;
			this.ListHeaderLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SUMMARY_LIST_HEADER;
			
			WtLabel _label = new WtLabel();
			
			// The same WtLabel is reused for each header; FormId and both key fields are set once
			// here, and only Field changes between lookups.
			_label.AddKeyField("form_id");
			_label.FormId = 10205;
			_label.AddKeyField("field");
			// Get Labels from Translation Tool
			try
			{
				_label.Field = "asset_tag";
				if (_label.Retrieve(WtPpcUtility.cn, null))
				{
					chAssetNo.Text = _label.Label.Replace(":", "");
				}
				else
				{
					chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_ASSET.Replace(":", "");
				}
			}
			catch (Exception) { chAssetNo.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_ASSET.Replace(":", ""); }
			try 
			{ 
				_label.Field = "description";
				if (_label.Retrieve(WtPpcUtility.cn, null))
				{
					chDescription.Text = _label.Label.Replace(":", "");
				}
				else
				{
					chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DESC.Replace(":", "");					
				}
			}
			catch (Exception) { chDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DESC.Replace(":", ""); }
			try 
			{
				_label.Field = "due_date";
				if (_label.Retrieve(WtPpcUtility.cn, null))
				{
					chDueDate.Text = _label.Label.Replace(":", "");
				}
				else
				{
					chDueDate.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DUE_DATE.Replace(":", "");
				}
			}
			catch (Exception) { chDueDate.Text = WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_DUE_DATE.Replace(":", ""); }

			// The Checked To header has no translated-label lookup.
			chCheckTo.Text = WtLanguageStrings.CHECKED_OUT_TO;

			this.PrintButton.Text = WtLanguageStrings.PRINT_BUTTON;
			CommitButton.ToolTip = WtLanguageStrings.COMMIT_BUTTON;
			CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
			this.Signature.Text = WtLanguageStrings.SIGNATURE_BUTTON;
			this.SelectAll.Text = WtLanguageStrings.MOBILEASSET_PPC_SELECT_ALL_CHECKOUT;
		}

		private void LoadIcons()
		{
			CloseButton.Image = WtImage.Cancel;
			CommitButton.Image = WtImage.Save;
		}
		#endregion

		#region Populate PPC form from list of trans table
		/// <summary>
		/// Builds one row per pending check-out. Text is the asset tag, and the sub-items follow
		/// the column order: description, due date, then customer or employee number. A due date of
		/// DateTime.MinValue shows as an empty cell.
		/// </summary>
		private void PopulateListView()
		{
			if (m_dtStartPoint != DateTime.MinValue)
			{
				AssetListView.Items.Clear();
				try 
				{
					foreach (WtCheckOutRules checkOut in this.alPendingTrans)
					{
						ListViewItem item = new ListViewItem();
						item.SubItems.Add(checkOut.Asset.AssetDescription);
						if (checkOut.DueDate != DateTime.MinValue)
						{
							item.SubItems.Add(checkOut.DueDate.ToString());						
						}
						else
						{
							item.SubItems.Add("");
						}

						// CustEmpID is a customer_id or an employee_id depending on IsCustomer, so
						// the number is read from the matching table and row 0 of the result is
						// shown.
						if (checkOut.IsCustomer)
						{
							WtSqlSelect sqlCust = new WtSqlSelect();
							sqlCust.AddFromTable("customers");
							sqlCust.AddSelectColumn("customer_number");
							sqlCust.AddWhereCriteria("customer_id", "=", checkOut.CustEmpID);

							WtSqlResults rslt = sqlCust.ExecuteSql(WtPpcUtility.cn, null);
							item.SubItems.Add(rslt.GetValueAsString("customer_number", 0));
						}
						else
						{
							WtSqlSelect sqlCust = new WtSqlSelect();
							sqlCust.AddFromTable("employees");
							sqlCust.AddSelectColumn("employee_number");
							sqlCust.AddWhereCriteria("employee_id", "=", checkOut.CustEmpID);

							WtSqlResults rslt = sqlCust.ExecuteSql(WtPpcUtility.cn, null);
							item.SubItems.Add(rslt.GetValueAsString("employee_number", 0));
						}

						item.Text = checkOut.Asset.AssetTag;
						// The Tag carries the WtCheckOutRules object that CommitButton_Click
						// commits for this row.
						item.Tag = checkOut;
						AssetListView.Items.Add(item);
					}
					// Raises SelectAll_CheckStateChanged, which checks every row and enables
					// Commit, even when the list is empty.
					SelectAll.CheckState = CheckState.Checked;
				}
				catch (Exception excp)
				{
					// Any failure stops filling the list at that row; rows added before it stay.
					PelmeviaLogger.Log(WtLogLevel.fatal, "CheckOutSummary.PopulateListView(): " + excp.ToString());
					WtMobileUtility.HandleException(excp.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				}
			}
		}
		#endregion update list with data from begining of session

		#region Button Clicks
		/// <summary>
		/// Does nothing when the list is empty; CommitButton_Click calls it directly after
		/// committing when the print box is checked.
		/// </summary>
		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			if (AssetListView.Items.Count > 0)
			{				
				Cursor.Current = Cursors.WaitCursor;

				// print all trans from db with trans date >= dtStartCheckOut
                PelmeviaPrinting();

				Cursor.Current = Cursors.Default;
			}
		}

        /// <summary>
        /// Prints one receipt for every check-out transaction (type 350) whose trans_date is at or
        /// after the session start, ordered by trans_date, so it can include check-outs committed
        /// earlier in the same session. The receipt template is cut at marker lines into a header,
        /// a per-asset block with customer and employee sections, and a footer. These are filled
        /// and joined into one string that is sent to the printer at the last row.
        /// </summary>
        void PelmeviaPrinting()
        {
            string thisTitle = this.Text;

            try
            {
                
                WtSqlSelect sql = new WtSqlSelect();
                sql.AddFromTable("assets");
                sql.AddFromTable("trans");
                sql.AddSelectColumn("asset_tag");
                sql.AddSelectColumn("trans.customer_id");
                sql.AddSelectColumn("trans.employee_id");
                sql.AddSelectColumn("due_date");
                sql.AddSelectColumn("asset_description");
                sql.AddSelectColumn("serial_number");
                // Joins each transaction row to its asset for tag, description and serial number.
                sql.AddWhereCriteria("assets.asset_id", "=", "trans.asset_id", false);	// need to get data to print the label				
                sql.AddWhereCriteria("trans_date", ">=", m_dtStartPoint);
                sql.AddWhereCriteria("trans_type", "=", 350 /*Check Out*/);
                sql.SetOrderBy("trans_date");

			    WtSqlResults resultCheckOut = sql.ExecuteSql(WtPpcUtility.cn, null);

                if (resultCheckOut.GetRowCount() > 0)
                {
                    WtPrinterZPLTemplate lblCreator = new WtPrinterZPLTemplate();
                    // Load template of check out receipt
                    string receiptTemplate = lblCreator.LoadTemplate(WtPrinterZPLTemplate.TemplateType.CheckOutReceipt);
                    string receipt = "";
                    // Get customer or employee name and number
                    int customerId = resultCheckOut.GetValueAsInt("customer_id", 0);
                    int employeeId = resultCheckOut.GetValueAsInt("employee_id", 0);

                    Boolean tryPrint = true;
                    int count = 0;
                    // Each pass tries to connect once. A failed connect leaves tryPrint true and
                    // loops again, and after the fifth failed pass a warning is shown and the loop
                    // stops.
                    while (tryPrint)
                    {
                        count++;

                        // Only a return of 0 goes on to build and print the receipt.
                        if (WtPrinterCommand.prnConnect(2055038968) == 0)
                        {
                            this.Text = WtLanguageStrings.PRINTING;

                            for (int i = 0; i < resultCheckOut.RowCount; i++)
                            {
                                string endHeader = "^FX *** END HEADER *** ^FS";
                                string startAsset = "^FX *** START EACH ASSET *** ^FS";
                                string endAsset = "^FX *** END EACH ASSET *** ^FS";
                                string startCustomer = "^FX *** IF CUSTOMER *** ^FS";
                                string endCustomer = "^FX *** END IF CUSTOMER *** ^FS";
                                string startEmployee = "^FX *** IF EMPLOYEE *** ^FS";
                                string endEmployee = "^FX *** END IF EMPLOYEE *** ^FS";

                                string repDateNow = "#DATENOW#";
                                string repAssetTag = "#ASSETTAG#";
                                string repAssetDesc = "#ASSETDESC#";
                                string repSerialNum = "#SERIALNUMBER#";

                                string repCustomerNum = "#CUSTOMERNUMBER#";
                                string repCustomerName = "#CUSTOMERNAME#";

                                string repEmployeeNum = "#EMPLOYEENUMBER#";
                                string repEmployeeName = "#EMPLOYEENAME#";

                                string repDateDue = "#DATEDUE#";

                                // Header
                                string header = receiptTemplate.Substring(0, receiptTemplate.IndexOf(endHeader));
                                // The template is split again on every row, but the header, with
                                // the current date and time in the device's short date and long
                                // time formats, is added only at row 0.
                                string receiptDate = DateTime.Now.ToString(DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + DateTime.Now.ToString(DateTimeFormatInfo.CurrentInfo.LongTimePattern);
                                header = header.Replace(repDateNow, receiptDate);
                                if (i == 0)
                                {
                                    receipt += header;
                                }

                                // Asset lines
                                int start = receiptTemplate.IndexOf(startAsset);
                                // The asset block runs from the start of the START marker up to,
                                // but not including, the END marker; markers at 100 and 400 give a
                                // 300-character block that begins with the START marker text.
                                int end = receiptTemplate.IndexOf(endAsset) - start;
                                string content = receiptTemplate.Substring(start, end);

                                int custStart = content.IndexOf(startCustomer);
                                int custEnd = content.IndexOf(endCustomer) - custStart;
                                // Each optional section is copied out of the asset block, with its
                                // start marker text included. It is then removed from the block
                                // together with its end marker, so it is not repeated for every
                                // asset.
                                string customer = content.Substring(custStart, custEnd);
                                content = content.Remove(custStart, custEnd + endCustomer.Length);

                                int empStart = content.IndexOf(startEmployee);
                                int empEnd = content.IndexOf(endEmployee) - empStart;
                                string employee = content.Substring(empStart, empEnd);
                                content = content.Remove(empStart, empEnd + endEmployee.Length);

                                // The remaining block, with both optional sections removed, is
                                // filled once per row.
                                string assetlines = string.Copy(content);

                                // Customer
                                if (i == 0)
                                {
                                    // Only at row 0: the customer section is used when customer_id
                                    // is non-zero, otherwise the employee section when employee_id
                                    // is non-zero. A lookup that finds nothing or throws leaves
                                    // the section out; a throw is also logged.
                                    if (customerId != 0)
                                    {
                                        try
                                        {
                                            WtCustomer currentCustomer = new WtCustomer();
                                            currentCustomer.AddKeyField("customer_id");
                                            currentCustomer.CustomerId = customerId;
                                            if (currentCustomer.Retrieve(WtPpcUtility.cn, null))
                                            {
                                                receipt += customer.Replace(repCustomerNum, currentCustomer.CustomerNumber).Replace(repCustomerName, currentCustomer.CustomerName);
                                            }
                                        }
                                        catch (Exception retrEx)
                                        {
                                            PelmeviaLogger.Log(WtLogLevel.fatal, "PelmeviaPrinting() error loading customer: " + retrEx.Message);
                                        }
                                    }
                                    // Employee
                                    else if (employeeId != 0)
                                    {
                                        try
                                        {
                                            WtEmployee currentEmployee = new WtEmployee();
                                            currentEmployee.AddKeyField("employee_id");
                                            currentEmployee.EmployeeId = employeeId;
                                            if (currentEmployee.Retrieve(WtPpcUtility.cn, null))
                                            {
                                                receipt += employee.Replace(repEmployeeNum, currentEmployee.EmployeeNumber).Replace(repEmployeeName, currentEmployee.FirstName + " " + currentEmployee.LastName);
                                            }
                                        }
                                        catch (Exception retrEx)
                                        {
                                            PelmeviaLogger.Log(WtLogLevel.fatal, "PelmeviaPrinting() error loading employee: " + retrEx.Message);
                                        }
                                    }
                                }

                                // Asset
                                assetlines = assetlines.Replace(repAssetTag, resultCheckOut.GetValueAsString("asset_tag", i));
                                assetlines = assetlines.Replace(repAssetDesc, resultCheckOut.GetValueAsString("asset_description", i));
                                assetlines = assetlines.Replace(repSerialNum, resultCheckOut.GetValueAsString("serial_number", i));
                                assetlines = assetlines.Replace(repDateDue, resultCheckOut.GetValueAsString("due_date", i));
                                // Each row appends one filled copy of the asset block, in
                                // trans_date order.
                                receipt += assetlines;

                                // Footer
                                int footerStart = receiptTemplate.IndexOf(endAsset) + endAsset.Length;
                                // The footer is everything after the END EACH ASSET marker, the
                                // marker itself excluded.
                                int footerEnd = receiptTemplate.Length - footerStart;
                                string footer = receiptTemplate.Substring(footerStart, footerEnd);

                                // At the last row the footer is appended. Each "{y}" in the
                                // receipt is then replaced in turn by 0, 20, 40 and so on, so
                                // three tokens become 0, 20 and 40.
                                if (i == (resultCheckOut.RowCount - 1))
                                {
                                    receipt += footer;

                                    int assetcount = 20;         // number of point units on printer per asset receipt
                                    int y = 0;
                                    int pos = -1;
                                    while ((pos = receipt.IndexOf("{y}")) > 0)
                                    {
                                        receipt = receipt.Remove(pos, 3);
                                        receipt = receipt.Insert(pos, y.ToString());
                                        y = y + assetcount;
                                    }

                                    // Sends the whole receipt in one call, then disconnects.
                                    WtPrinterCommand.PrintWString(receipt, receipt.Length);
                                    WtPrinterCommand.DisconnectPrinter();
                                }

                                // Once connected, the retry loop ends after all rows are
                                // processed.
                                tryPrint = false;
                            }
                        }

                        if (count == 5)
                        {
                            if (tryPrint == true)
                            {
                                System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_MOBILE_PRINT_FAIL, WtLanguageStrings.MOBILEASSET_PPC_CHECKOUT_SUMMARY_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                // Any exception lands here, for example a template missing an expected marker,
                // where IndexOf returns -1 and Substring throws; it is logged and shown to the
                // user.
                PelmeviaLogger.Log(WtLogLevel.fatal, "CheckOutSummary.PelmeviaPrinting(): " + excp.ToString());
                string tstrErrorMessage = WtLanguageStrings.MOBILEASSET_PPC_ERROR_PRINTING + "\n" + excp.Message;
                System.Windows.Forms.MessageBox.Show(tstrErrorMessage, this.Text);
            }
            finally
            {
                // Restores the title that was switched to the printing text while connected.
                if (this.Text != thisTitle)
                {
                    this.Text = thisTitle;
                }
            }
        }

		/// <summary>
		/// Leaves without writing anything; the pending list is not touched.
		/// </summary>
		public void CloseButton_Click(object sender, System.EventArgs e)
		{
			m_bNewSesssion = false;
			
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// All checked rows are committed in one SQL CE transaction with one shared timestamp;
		/// unchecked rows are skipped. A row whose CommitCheckOut returns false throws, which rolls
		/// back every row already written.
		/// </summary>
		public void CommitButton_Click(object sender, System.EventArgs e)
		{
			// Transaction flag
			SqlCeTransaction transaction = WtPpcUtility.cn.BeginTransaction();
			DateTime dtCheckOutTransTime = DateTime.Now;
			
			try 
			{	
				foreach (ListViewItem item in AssetListView.Items)
				{
					WtCheckOutRules CheckOut = (WtCheckOutRules)item.Tag;
					// Write check out transaction
					if (item.Checked == true)
					{
						if (!CheckOut.CommitCheckOut(transaction, dtCheckOutTransTime))
						{
							throw new Exception("Error committing Check Out.");
						}
						else
						{
							// Errors inside UpdateAssetAvailabilityTable are shown but not
							// rethrown, so they do not roll back the check-out.
							UpdateAssetAvailabilityTable(CheckOut.Asset.AssetId, CheckOut.CustEmpID, 
								CheckOut.DueDate, CheckOut.IsCustomer, CheckOut.ReservationID, transaction);
						}
					}
				}
				transaction.Commit();
				// Reached only after the commit succeeds.
				WtUploadChecker.TransactionHasBeenCommitted();

				// The signature is taken after the check-outs are committed, so SaveSignature, in
				// its own transaction, can attach its id to the trans rows just written.
				if (Signature.Checked)
				{
					Signature_Click(null, null);
					// A drawn and saved signature sets bSignatureSaved true and nothing drawn sets
					// it false. A failed save shows an error and leaves the flag as it was.
					if (sigCap.IsSignatureDrawn && !SaveSignature())
					{
						MessageBox.Show(WtLanguageStrings.SIGNATURE_ERROR, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
					}
					else if (!sigCap.IsSignatureDrawn)
					{
						bSignatureSaved = false;
					}
					else
					{
						bSignatureSaved = true;
					}
				}

				if (PrintButton.Checked) // print from the last transaction in check out that was committed
				{
					// Goes through PrintButton_Click, so nothing prints when the list is empty.
					PrintButton_Click(null, null);
				}
				// NewSession becomes true only on this success path.
				m_bNewSesssion = true;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception excp)
			{
				// Any exception in the block ends here; the form then closes with Cancel and
				// NewSession false.
				transaction.Rollback();
				PelmeviaLogger.Log(WtLogLevel.fatal, "CheckOutSummary.CommitButton_Click(): " + excp.ToString());
				WtMobileUtility.HandleException(excp.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                m_bNewSesssion = false;
                DialogResult = DialogResult.Cancel;
                Close();
			}
		}

		/// <summary>
		/// Shows the capture dialog modally and writes the layout the user ended with back into the
		/// configuration, so the next capture opens with it.
		/// </summary>
		public void Signature_Click(object sender, System.EventArgs e)
		{
			sigCap.ShowDialog();
            WtConfigData.SignatureLayout = sigCap.SigLayout.ToString();
		}

		#endregion

		/// <summary>
		/// Checked checks every row and enables Commit; Unchecked clears every row and disables it.
		/// Setting item.Checked raises AssetListView_ItemCheck, which returns early because
		/// bUpdating is true.
		/// </summary>
		public void SelectAll_CheckStateChanged(object sender, System.EventArgs e)
		{
			
			if (!bUpdating)
			{
				bUpdating = true;
				if (SelectAll.CheckState == CheckState.Checked)
				{
					foreach (ListViewItem item in this.AssetListView.Items)
					{
						item.Checked = true;
					}
					CommitButton.Enabled = true;
					CommitButton.Refresh();
				}
				else if (SelectAll.CheckState == CheckState.Unchecked)
				{
					foreach (ListViewItem item in this.AssetListView.Items)
					{
						item.Checked = false;
					}
					CommitButton.Enabled = false;
					CommitButton.Refresh();
				}
				else
				{
					// Indeterminate reached by a user's click: the guard is cleared first so that
					// the state set on the next line runs this handler again and is applied to the
					// rows.
					bUpdating = false;
					SelectAll.Checked = !SelectAll.Checked;
				}
				bUpdating = false;
			}
		}

		/// <summary>
		/// ItemCheck fires before the item's Checked value changes, so the row at e.Index is judged
		/// by e.NewValue and the other rows by their current state. If every row is checked, Select
		/// All becomes Checked. If none is, it becomes Unchecked and Commit is disabled. A mix, for
		/// example two of three rows checked, gives Indeterminate with Commit enabled.
		/// </summary>
		private void AssetListView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (!bUpdating)
			{
				bool bChecked = false;		// assume somchecked
				bool bUnChecked = false;	// assume some unchecked
				// Set before Select All is changed, so the CheckStateChanged it raises is ignored.
				bUpdating = true;
				for (int i = 0; i < AssetListView.Items.Count; i++)
					if (i == e.Index && e.NewValue == CheckState.Checked)
					{ // this item will now be checked
						bChecked = true;
					}
					else if (i == e.Index && e.NewValue != CheckState.Checked)
					{ // this item will now be unchecked
						bUnChecked = true;
					}
					else if (!AssetListView.Items[i].Checked)
					{
						bUnChecked = true;
					}
					else if (AssetListView.Items[i].Checked)
					{
						bChecked = true;
					}
				if (bChecked && !bUnChecked)
				{ // all checked
					SelectAll.CheckState = CheckState.Checked;
					CommitButton.Enabled = true;
					CommitButton.Refresh();
				}
				else if (bUnChecked && !bChecked)
				{ // all unchecked
					SelectAll.CheckState = CheckState.Unchecked;
					CommitButton.Enabled = false;
					CommitButton.Refresh();
				}
				else
				{ // some checked and some not 
					SelectAll.CheckState = CheckState.Indeterminate;
					CommitButton.Enabled = true;
					CommitButton.Refresh();
				}
				bUpdating = false;
			}
		}

		/// <summary>
		/// Saves the captured signature in a separate transaction and stamps its id on the
		/// check-out transactions since the session start. Returns true only when the insert
		/// reports success and no exception occurs.
		/// </summary>
		public bool SaveSignature()
		{
			// Transaction flag
			SqlCeTransaction transaction = WtPpcUtility.cn.BeginTransaction();
			bool success = false;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
				Size size = new Size(sigCap.SigWidth, sigCap.SigHeight);
				Bitmap img = new Bitmap(size.Width, size.Height);
				Graphics _graphics = null;

				// The captured image replaces the blank bitmap made above, and the capture's
				// baseline is then removed from it.
				img = sigCap.TempSignature;
				img = sigCap.RemoveBaseLineFromCapture(img);

				// Rotate bmp depending on signature capture layout setting
				RotationAngle rotationAngle;
				// LandscapeLeft turns the image 270 degrees, LandscapeRight 90 and PortraitUp 180;
				// any other layout leaves it unturned.
				if (sigCap.SigLayout == SignatureCapture.SignatureLayout.LandscapeLeft)
				{
					rotationAngle = RotationAngle.DEGREE_270;
				}
				else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.LandscapeRight)
				{
					rotationAngle = RotationAngle.DEGREE_90;
				}
				else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.PortraitUp)
				{
					rotationAngle = RotationAngle.DEGREE_180;
				}
				else
				{
					rotationAngle = RotationAngle.DEGREE_0;
				}

				Bitmap img2 = ImageUtils.Rotate(img, rotationAngle);

				byte[] byteImage = new byte[] { };
				using (MemoryStream stream = new MemoryStream())
				{
					// JPEG is used when an installed encoder reports the format description
					// "JPEG"; otherwise the image is stored as BMP.
					ImageCodecInfo[] codecs = ImageUtils.GetInstalledEncoders();

					var encoders = from e in codecs
								   where e.FormatDescription == "JPEG"
								   select e;
					if (encoders != null && encoders.Count() > 0)
					{
						img2.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					else
					{
						img2.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
					}

					byteImage = stream.ToArray();
				}

				//save
				if (byteImage != null && byteImage.Length > 0)
				{
					WtSignatureRules _rule = new WtSignatureRules(1);		// 1 = Document Signature
					Int32 signatureId = 0;
					// The trans update below runs whatever value success holds.
					success = _rule.InsertSignature(byteImage, transaction, out signatureId);

					// Now update this Check Out transaction with the signature id
					WtSqlUpdate sql = new WtSqlUpdate();
					sql.SetTableName("trans");
					sql.AddColumnValue("signature_id", signatureId);
					// Matches every check-out transaction since the session start, including those
					// from earlier commits in the same session, not only the rows just committed.
					sql.AddWhereCriteria("trans_date", ">=", this.m_dtStartPoint);
					sql.AddWhereCriteria("trans_type", "=", 350 /*Check Out*/);

					WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, transaction, sql.ToSqlString(), sql.GetParmList());

					// The commit happens only when image bytes were produced.
					transaction.Commit();
				}

				img.Dispose();
				if (_graphics != null) _graphics.Dispose();

				Cursor.Current = Cursors.Default;
				Cursor.Hide();
			}
			catch (Exception excp)
			{
                // Rolls back both the signature insert and the trans update.
                transaction.Rollback();
				PelmeviaLogger.Log(WtLogLevel.fatal, "CheckOutSummary.SaveSignature(): " + excp.ToString());

				Cursor.Current = Cursors.Default;
				Cursor.Hide();
				WtMobileUtility.HandleException(WtLanguageStrings.SIGNATURE_ERROR + " " + excp.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);

				success = false;
			}
			
			return success;
		}

		#region Update Asset Availbility function
		/// <summary>
		/// Runs only when reservations are on, inside the caller's transaction, so its writes
		/// commit or roll back with the check-out. It inserts an asset_availability row for the
		/// customer or employee in nCheckOutID. The row runs from now to the due date, or to a
		/// fixed far-future end date when there is none. It then deletes the reservation this
		/// check-out fulfilled, if any.
		/// </summary>
		private void UpdateAssetAvailabilityTable(Int32 nAssetID, Int32 nCheckOutID, DateTime dtCheckOutDueDate, Boolean bCustomer, Int32 nReservationID, SqlCeTransaction transaction)
		{
			if (WtPpcUtility.ReservationOn)
			{
				try
				{
					#region get max record id then increment it (this fixes a SQL CE issue w/ inserting into this table)
					Int32 maxRecordId = 1;
					// Get the next highest record id for the asset reservation table
					WtSqlSelect recordIdSql = new WtSqlSelect();
					recordIdSql.AddSelectColumn("max(rec_id) as rec_id");
					recordIdSql.AddFromTable("asset_availability");
					WtSqlResults recordIdResult = recordIdSql.ExecuteSql(WtPpcUtility.cn, transaction);

					if (recordIdResult.RowCount > 0)
					{
						// rec_id is set by hand to the current maximum plus one, so a table whose
						// highest rec_id is 41 gets 42.
						maxRecordId = recordIdResult.GetValueAsInt("rec_id", 0) + 1;
					}
					#endregion

					WtSqlInsert wsql = new WtSqlInsert();
					wsql.SetTableName("asset_availability");
					wsql.AddColumnValue("rec_id", maxRecordId);
					wsql.AddColumnValue("na_reason_id", 1);
					wsql.AddColumnValue("asset_id", nAssetID);
					wsql.AddColumnValue("start_date", DateTime.Now);
					if (dtCheckOutDueDate == DateTime.MinValue)
					{
						wsql.AddColumnValue("end_date", new DateTime(2099, 12, 31, 0, 0, 0));
					}
					else
					{
						wsql.AddColumnValue("end_date", dtCheckOutDueDate);
					}
					if (bCustomer)
					{
						wsql.AddColumnValue("customer_id", nCheckOutID);
					}
					else
					{
						wsql.AddColumnValue("employee_id", nCheckOutID);
					}
					WtDbConnectionMgr.ExecuteSql(WtPpcUtility.cn, transaction, wsql);

					// A reservation id of 0 or less means none. Otherwise the reservation is
					// looked up by asset, reservation id and the customer or employee, and deleted
					// only if it is found.
					if (nReservationID > 0)
					{
						// Remove Reservation from database
						WtAssetAvailability assetReservation = new WtAssetAvailability();
						assetReservation.ShouldThrowRetrieveError = false;
						assetReservation.AddKeyField("asset_id");
						assetReservation.AssetId = nAssetID;
						assetReservation.AddKeyField("reservation_id");
						assetReservation.ReservationId = nReservationID;
						if (bCustomer)
						{
							assetReservation.AddKeyField("customer_id");
							assetReservation.CustomerId = nCheckOutID;
						}
						else
						{
							assetReservation.AddKeyField("employee_id");
							assetReservation.EmployeeId = nCheckOutID;
						}

						if (assetReservation.Retrieve(WtPpcUtility.cn, transaction))
						{
							assetReservation.Delete(WtPpcUtility.cn, transaction);
						}
					}
				}
				catch (Exception aae)
				{
					// Failures are shown to the user and swallowed, so the caller carries on and
					// can still commit.
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_UPDATE_ASSET_AVAILABILITY + aae.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
				}
			}
		}
		#endregion Update Asset Availbility function
	}


}
