/*
 * Validates and clears the secondary fields of the asset edit form, checking typed values against
 * the local SQL CE database. ResetFields blanks every control the user may edit and sets the
 * matching flags in m_DataValid to false. The parent, department, manufacturer, supplier and
 * serial number handlers each look the typed value up through a rules class or query and record
 * the outcome in m_DataValid or m_bDuplicateSN. For missing departments, manufacturers and
 * suppliers, and only when the logged-on user has the privilege, they offer to create the record
 * through a NewCustomer dialog. On paths that reach their end, those handlers compare the field
 * with m_asset and set m_bDirty unless m_bLoading is set; bInfoClicked (or m_bButtonClicked for
 * the serial) suppresses the lookups.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.DataAccess.SqlCe;

using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Asset.Rules;
using WtGenerated = Pelmevia.Generated;


namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset : ScannableBaseForm
    {
        /// <summary>
        /// Only editable controls are cleared (not ReadOnly, or Enabled for the combo and date
        /// pickers), so values in locked fields survive. Each cleared lookup field also has its
        /// m_DataValid flag set to false, so it counts as invalid until its handler accepts a new
        /// value.
        /// </summary>
        void ResetFields()
        {
            if (!this.SiteEdit.ReadOnly)
            {
                this.SiteEdit.Text = "";
                m_DataValid.SiteValid = false;
            }
            if (!this.LocationEdit.ReadOnly)
            {
                this.LocationEdit.Text = "";
                m_DataValid.LocationValid = false;
            }
            if (!this.AssetEdit.ReadOnly)
            {
                this.AssetEdit.Text = "";
                m_DataValid.AssetValid = false;
            }
            if (!this.DescriptionTextLabel.ReadOnly)
            {
                this.DescriptionTextLabel.Text = "";
            }
            // An editable item drags its dependent fields with it: class and category are always
            // blanked. When WtPpcUtility.EditAssetTypeFields is false, manufacturer, model,
            // supplier and both duration groups are blanked too, whatever their own ReadOnly
            // state.
            if (!this.ItemEdit.ReadOnly)
            {
                m_DataValid.ItemValid = false;
                this.ItemEdit.Text = "";
                ClassEdit.Text = "";
                CategoryEdit.Text = "";
                if (!WtPpcUtility.EditAssetTypeFields)
                {
                    ManufacturerEdit.Text = "";
                    ModelNoEdit.Text = "";
                    SupplierEdit.Text = "";

                    this.CheckOutLengthDayEdit.Text = "";
                    this.CheckOutLengthHourEdit.Text = "";
                    this.CheckOutLengthMinuteEdit.Text = "";
                    this.LeadTimeDayEdit.Text = "";
                    this.LeadTimeHourEdit.Text = "";
                    this.LeadTimeMinuteEdit.Text = "";
                }
                // With a new item to be chosen, the item-specific dynamic fields are removed
                // entirely. In the else branch the item stays, so its dynamic fields are only
                // reset.
                RemoveDynamicFields();
            }
            else
            {
                ResetDynamicFields();
            }
            if (!this.DescriptionTextLabel.ReadOnly)
            {
                this.DescriptionTextLabel.Text = "";
            }
            if (!this.SNEdit.ReadOnly)
            {
                this.SNEdit.Text = "";
            }
            if (!this.DeptEdit.ReadOnly)
            {
                this.DeptEdit.Text = "";
                m_DataValid.DepartmentValid = false;
            }
            if (!this.ParentEdit.ReadOnly)
            {
                // m_ParentAsset is cleared together with the text box, because
                // ParentEdit_LostFocus keeps the two in step.
                m_ParentAsset = "";
                this.ParentEdit.Text = "";
                m_DataValid.ParentAssetValid = false;
            }
            if (cboCondition.Enabled)
            {
                // Clearing Text alone can leave an item selected, so SelectedIndex is also set to
                // -1, meaning no condition.
                this.cboCondition.Text = "";
                cboCondition.SelectedIndex = -1;
            }
            // This runs after the item block, so a manufacturer box already blanked there is
            // blanked again. ManufacturerValid is reset only here, when the box is editable.
            if (!ManufacturerEdit.ReadOnly)
            {
                this.ManufacturerEdit.Text = "";
                m_DataValid.ManufacturerValid = false;
            }

            if (!this.ModelNoEdit.ReadOnly)
            {
                this.ModelNoEdit.Text = "";
            }
            if (!this.SupplierEdit.ReadOnly)
            {
                this.SupplierEdit.Text = "";
                m_DataValid.SupplierValid = false;
            }
            // The day box's ReadOnly state decides for all three check-out boxes. The lead-time
            // block below follows the same rule.
            if (!this.CheckOutLengthDayEdit.ReadOnly)
            {
                this.CheckOutLengthDayEdit.Text = "";
                this.CheckOutLengthHourEdit.Text = "";
                this.CheckOutLengthMinuteEdit.Text = "";
            }
            if (!this.LeadTimeDayEdit.ReadOnly)
            {
                this.LeadTimeDayEdit.Text = "";
                this.LeadTimeHourEdit.Text = "";
                this.LeadTimeMinuteEdit.Text = "";
            }
            // The contained-assets list is emptied whatever its state. ParentEdit_LostFocus reads
            // this list for its circular-link check, so after a reset that check has nothing to
            // compare against.
            listviewContains.Items.Clear();

            // Only controls placed directly on the three custom tab pages are visited. Enabled
            // date pickers go to DateTime.MinValue, and editable number boxes go to the text "0"
            // rather than an empty string.
            foreach (Control c in tabControl1.Controls)
            {
                if (c == tpCustom1 || c == tpCustom2 || c == tpCustom3)
                {
                    foreach (Control ct in c.Controls)
                    {
                        if (ct == usrdefdate1)
                        {
                            if (usrdefdate1.Enabled)
                            {
                                usrdefdate1.Value = DateTime.MinValue;
                            }
                        }
                        else if (ct == usrdefdate2)
                        {
                            if (usrdefdate2.Enabled)
                            {
                                usrdefdate2.Value = DateTime.MinValue;
                            }
                        }
                        else if (ct == usrdefdate3)
                        {
                            if (usrdefdate3.Enabled)
                            {
                                usrdefdate3.Value = DateTime.MinValue;
                            }
                        }
                        else if (ct == usrdefdate4)
                        {
                            if (usrdefdate4.Enabled)
                            {
                                usrdefdate4.Value = DateTime.MinValue;
                            }
                        }
                        else if (ct == usrdefdate5)
                        {
                            if (usrdefdate5.Enabled)
                            {
                                usrdefdate5.Value = DateTime.MinValue;
                            }
                        }
                        else if (ct == usrdefnumber1)
                        {
                            if (!usrdefnumber1.ReadOnly)
                            {
                                usrdefnumber1.Text = "0";
                            }
                        }
                        else if (ct == usrdefnumber2)
                        {
                            if (!usrdefnumber2.ReadOnly)
                            {
                                usrdefnumber2.Text = "0";
                            }
                        }
                        else if (ct == usrdefnumber3)
                        {
                            if (!usrdefnumber3.ReadOnly)
                            {
                                usrdefnumber3.Text = "0";
                            }
                        }
                        else if (ct == usrdefnumber4)
                        {
                            if (!usrdefnumber4.ReadOnly)
                            {
                                usrdefnumber4.Text = "0";
                            }
                        }
                        else if (ct == usrdefnumber5)
                        {
                            if (!usrdefnumber5.ReadOnly)
                            {
                                usrdefnumber5.Text = "0";
                            }
                        }
                    }
                }
            }
            // Custom text controls get their default values after everything else is cleared.
            // gnCurrentControl is then set to -1 before focus moves to the next available control.
            FillCustomTextCtrlsWithDefaultValue();
            gnCurrentControl = -1;
            SetFocusOnNextAvailControl();
        }
        /// <summary>
        /// Validates a typed parent tag in three steps. The tag must not equal the asset's own tag,
        /// must exist in the assets table, and must not be among the tags collected for the assets
        /// in listviewContains. A blank tag counts as valid and means no parent. When bInfoClicked
        /// is set, no check runs, but the dirty comparison at the end still does.
        /// </summary>
        private void ParentEdit_LostFocus(object sender, EventArgs e)
        {
            WtSqlSelect sql = new WtSqlSelect();
            WtSqlResults sqlResult = null;
            if (!bInfoClicked && ParentEdit.Text.Trim().Length > 0)
            {
                try
                {
                    //--Asset can not link to itself
                    if (ParentEdit.Text.Trim().ToLower() == AssetEdit.Text.Trim().ToLower())
                    {
                        // The self check trims both tags and lower-cases them, so a parent of "
                        // abc " on asset "ABC" is rejected. Returning here skips the dirty
                        // comparison at the end.
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CANNOT_LINK_TO_SELF, WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK_TITLE);
                        m_DataValid.ParentAssetValid = false;
                        return;
                    }

                    //--Check new parent asset is in the db.
                    sql.AddFromTable("assets");
                    // Existence is judged only by whether the query returns a row for the trimmed
                    // tag.
                    sql.AddSelectColumn("asset_tag");
                    sql.AddWhereCriteria("asset_tag", "=", ParentEdit.Text.Trim());
                    sqlResult = sql.ExecuteSql(WtPpcUtility.cn, null);
                    if (sqlResult.GetRowCount() > 0)
                    {
                        //--Parent asset is valid, check for circular reference
                        if (listviewContains.Items.Count > 0)
                        {
                            // One list is shared by reference across every GetAllChildTags call,
                            // so it ends up holding the tags collected for all contained assets
                            // together.
                            ArrayList childTags = new ArrayList();
                            for (int i = 0; i < listviewContains.Items.Count; i++)
                            {
                                string tag = listviewContains.Items[i].Text;
                                WtAssetRules.GetAllChildTags(tag, ref childTags);
                            }
                            //--If the new parent is among the children, it's a circular reference
                            if (childTags.Contains(ParentEdit.Text.Trim()))
                            {
                                // ArrayList.Contains uses string equality, which is
                                // case-sensitive, unlike the self check above; "abc" and "ABC"
                                // count as different here. This return also skips the dirty
                                // comparison.
                                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK, WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK_TITLE);
                                m_DataValid.ParentAssetValid = false;
                                return;
                            }
                        }
                        m_DataValid.ParentAssetValid = true;
                        // m_ParentAsset receives the untrimmed text, while every check above used
                        // the trimmed value.
                        m_ParentAsset = ParentEdit.Text.ToString();
                    }
                    else
                    {
                        // An unknown tag only shows a message. ParentAssetValid and m_ParentAsset
                        // keep whatever they held before this call.
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_INVALID_PARENT, WtLanguageStrings.MOBILEASSET_PPC_INVALID_PARENT_TITLE);
                    }
                }
                catch (Exception ex)
                {
                    // A query or rules failure is reported with its message and also leaves the
                    // validity flag unchanged.
                    MessageBox.Show(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_INVALID_PARENT_TITLE);
                }
            }
            else if (!bInfoClicked && this.ParentEdit.Text.Trim().Length == 0)
            {
                // A blank parent is accepted, so m_ParentAsset becomes the (blank) text.
                m_DataValid.ParentAssetValid = true;
                m_ParentAsset = ParentEdit.Text.ToString();
            }
            // The stored ParentID is compared with the ID that WtAssetRules.GetAssetID returns for
            // the raw text. This comparison is reached after an unknown tag or a failure, as well
            // as after success.
            if (!m_bLoading && m_asset.ParentID != WtAssetRules.GetAssetID(ParentEdit.Text))
            {
                m_bDirty = true;
            }
        }
        /// <summary>
        /// Each row of the condition table becomes a WtDualObject holding condition_id as Id and
        /// description as Name. They are added in the order the query returns them, and no sort is
        /// requested.
        /// </summary>
        void LoadConditionCombo()
        {
            // The combo is emptied first, so on an exception it holds no items or only the rows
            // added before the failure.
            this.cboCondition.Items.Clear();
            try
            {
                WtSqlSelect sql = new WtSqlSelect();
                sql.AddFromTable("condition");
                sql.AddSelectColumn("*");
                WtSqlResults sqlResult = sql.ExecuteSql(WtPpcUtility.cn, null);
                for (int i = 0; i < sqlResult.GetRowCount(); i++)
                {
                    WtDualObject dual = new WtDualObject();
                    dual.Id = sqlResult.GetValueAsInt("condition_id", i);
                    dual.Name = sqlResult.GetValueAsString("description", i);
                    cboCondition.Items.Add(dual);
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }
        /// <summary>
        /// Clears the selection, then picks the first item whose Id matches. If no item matches
        /// (for example an ID of 0 with no such condition), the combo is left with nothing
        /// selected.
        /// </summary>
        void SelectConditionCombo(int nConditionID)
        {
            this.cboCondition.Text = "";
            cboCondition.SelectedItem = null;
            foreach (WtDualObject dual in cboCondition.Items)
            {
                if (dual.Id == nConditionID)
                {
                    cboCondition.SelectedItem = dual;
                    break;
                }
            }
        }
        /// <summary>
        /// Looks up the trimmed department text. A miss or an exception routes to the
        /// create-or-reject path. A blank entry, or one typed while bInfoClicked is set, leaves
        /// DepartmentValid untouched. e.Cancel is never set; instead the handler keeps the user on
        /// the field by selecting its text and calling Focus.
        /// </summary>
        private void DeptEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bInvalid = false;
            bool bValid = false;
            if (!bInfoClicked && DeptEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtGenerated.WtDepartment dept = new WtGenerated.WtDepartment();
                    WtDepartmentRules deptRules = new WtDepartmentRules();
                    bValid = deptRules.GetDepartment(DeptEdit.Text.Trim(), ref dept);

                    if (bValid)
                    {
                        m_DataValid.DepartmentValid = true;
                        // A known department ends the handler here, so the dirty comparison at the
                        // end is not reached on this path.
                        return;
                    }
                    else
                    {
                        bInvalid = true;
                    }
                }
                catch (Exception ex)
                {
                    // A lookup exception is treated like a missing department, so the user is
                    // offered the create path rather than shown the error.
                    bInvalid = true;
                }
            }
            if (bInvalid)
            {
                // Without the CanNewDepartment privilege, the user is warned and the text is kept
                // selected for correction. This differs from manufacturer and supplier, which also
                // clear the box.
                if (!WtPpcUtility.UserLoggedOn.CanNewDepartment)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_DEPARTMENT_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    m_DataValid.DepartmentValid = false;
                    DeptEdit.SelectionStart = 0;
                    DeptEdit.SelectionLength = DeptEdit.Text.Length;
                    DeptEdit.Focus();
                }
                else if (MessageBox.Show(DeptEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_INVALID_DEPARTMENT_CREATE,
                    WtLanguageStrings.MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        // NewCustomer is opened in department mode, prefilled with the trimmed
                        // text. The user may change the name before confirming.
                        NewCustomer newCustomer = new NewCustomer(WtObjectType.Department);
                        newCustomer.EnteredValue = DeptEdit.Text.Trim();
                        if (newCustomer.ShowDialog() == DialogResult.OK)
                        {
                            DeptEdit.Text = newCustomer.EnteredValue;
                            WtGenerated.WtDepartment dept = new WtGenerated.WtDepartment();
                            WtDepartmentRules deptRules = new WtDepartmentRules();
                            // The name returned by the dialog is looked up again. DepartmentValid
                            // becomes true only if that record can now be found.
                            bValid = deptRules.GetDepartment(DeptEdit.Text.Trim(), ref dept);

                            if (bValid)
                            {
                                m_DataValid.DepartmentValid = true;
                            }
                            else
                            {
                                m_DataValid.DepartmentValid = false;
                                DeptEdit.SelectionStart = 0;
                                DeptEdit.SelectionLength = DeptEdit.Text.Length;
                                DeptEdit.Focus();
                            }
                        }
                        else
                        {
                            // Cancelling the dialog leaves the unknown name in the box, marked
                            // invalid, with focus returned to it.
                            m_DataValid.DepartmentValid = false;
                            DeptEdit.SelectionStart = 0;
                            DeptEdit.SelectionLength = DeptEdit.Text.Length;
                            DeptEdit.Focus();
                        }
                        newCustomer.Dispose();
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.DepartmentValid = false;
                        // A failure while creating is shown with the exception text appended below
                        // a blank line, and the department stays invalid.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_DEPARTMENT + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        DeptEdit.SelectionStart = 0;
                        DeptEdit.SelectionLength = DeptEdit.Text.Length;
                        DeptEdit.Focus();
                    }
                }
                else
                {
                    m_DataValid.DepartmentValid = false;
                    DeptEdit.SelectionStart = 0;
                    DeptEdit.SelectionLength = DeptEdit.Text.Length;
                    DeptEdit.Focus();
                }
            }
            // The department is compared with m_asset as exact, untrimmed text, so trailing spaces
            // alone mark the form dirty.
            if (!m_bLoading && !m_asset.Department.Equals(DeptEdit.Text))
            {
                m_bDirty = true;
            }
        }
        /// <summary>
        /// Follows the same lookup, privilege, create and recheck pattern as the department
        /// handler, but for manufacturers, gated by CanNewManufacturer. It runs on LostFocus rather
        /// than Validating. A known name returns before the dirty comparison at the end.
        /// </summary>
        private void ManufacturerEdit_LostFocus(object sender, EventArgs e)
        {
            bool bInvalid = false;
            bool bValid = false;
            if (!bInfoClicked && ManufacturerEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtGenerated.WtManufacturer manu = new WtGenerated.WtManufacturer();
                    WtManufacturerRules manuRules = new WtManufacturerRules();
                    bValid = manuRules.GetManufacturer(ManufacturerEdit.Text.Trim(), ref manu);


                    if (bValid)
                    {
                        m_DataValid.ManufacturerValid = true;
                        return;
                    }
                    else
                    {
                        bInvalid = true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the lookup are swallowed and lead to the create-or-reject
                    // prompt.
                    bInvalid = true;
                }
            }
            if (bInvalid)
            {
                if (!WtPpcUtility.UserLoggedOn.CanNewManufacturer)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_MANUFACTURER_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    m_DataValid.ManufacturerValid = false;
                    ManufacturerEdit.SelectionStart = 0;
                    ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
                    // Without the privilege, the unknown manufacturer name is removed from the
                    // box, not just selected, and ManufacturerValid stays false.
                    ManufacturerEdit.Text = "";
                    ManufacturerEdit.Focus();
                }
                else if (MessageBox.Show(ManufacturerEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_INVALID_MANUFACTURER_CREATE,
                    WtLanguageStrings.MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        // Creation goes through the same NewCustomer dialog in manufacturer mode,
                        // and the name it returns is looked up again below.
                        NewCustomer newCustomer = new NewCustomer(WtObjectType.Manufacturer);
                        newCustomer.EnteredValue = ManufacturerEdit.Text.Trim();
                        if (newCustomer.ShowDialog() == DialogResult.OK)
                        {
                            ManufacturerEdit.Text = newCustomer.EnteredValue;
                            WtGenerated.WtManufacturer manu = new WtGenerated.WtManufacturer();
                            WtManufacturerRules manuRules = new WtManufacturerRules();
                            bValid = manuRules.GetManufacturer(ManufacturerEdit.Text.Trim(), ref manu);
                            if (bValid)
                            {
                                m_DataValid.ManufacturerValid = true;
                            }
                            else
                            {
                                m_DataValid.ManufacturerValid = false;
                                ManufacturerEdit.SelectionStart = 0;
                                ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
                                ManufacturerEdit.Focus();
                            }
                        }
                        else
                        {
                            m_DataValid.ManufacturerValid = false;
                            ManufacturerEdit.SelectionStart = 0;
                            ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
                            ManufacturerEdit.Focus();
                        }
                        newCustomer.Dispose();
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.ManufacturerValid = false;
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MANUFACTURER + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        ManufacturerEdit.SelectionStart = 0;
                        ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
                        ManufacturerEdit.Focus();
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
            // The dirty check compares manufacturer IDs, not names. The ID is resolved from the
            // current text through WtPpcUtility.GetManufacturerId.
            if (!m_bLoading && m_asset.ManufacturerId != WtPpcUtility.GetManufacturerId(ManufacturerEdit.Text))
            {
                m_bDirty = true;
            }
        }
        /// <summary>
        /// Same pattern as the manufacturer handler, for suppliers. Creating a supplier is governed
        /// by the CanNewVendor privilege, and the dialog opens in supplier mode.
        /// </summary>
        private void SupplierEdit_LostFocus(object sender, EventArgs e)
        {
            bool bInvalid = false;
            bool bValid = false;
            if (!bInfoClicked && SupplierEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtGenerated.WtSupplier supplier = new WtGenerated.WtSupplier();
                    WtSupplierRules supplierRules = new WtSupplierRules();
                    bValid = supplierRules.GetSupplier(SupplierEdit.Text.Trim(), ref supplier);


                    if (bValid)
                    {
                        m_DataValid.SupplierValid = true;
                        return;
                    }
                    else
                    {
                        bInvalid = true;
                    }
                }
                catch (Exception ex)
                {
                    // As with the other lookups, an exception is treated as not found.
                    bInvalid = true;
                }
            }
            if (bInvalid)
            {
                if (!WtPpcUtility.UserLoggedOn.CanNewVendor)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_VENDOR_ERROR, WtLanguageStrings.MOBILEASSET_PPC_NEW_SUPPLIER_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    m_DataValid.SupplierValid = false;
                    SupplierEdit.SelectionStart = 0;
                    SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
                    // Without the vendor privilege, the unknown supplier text is cleared and
                    // SupplierValid is false.
                    SupplierEdit.Text = "";
                    SupplierEdit.Focus();
                }
                else if (MessageBox.Show(SupplierEdit.Text + ": " + WtLanguageStrings.MOBILEASSET_PPC_INVALID_SUPPLIER_CREATE,
                     WtLanguageStrings.MOBILEASSET_PPC_NEW_SUPPLIER_TITLE,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        NewCustomer newCustomer = new NewCustomer(WtObjectType.Supplier);
                        newCustomer.EnteredValue = SupplierEdit.Text.Trim();
                        if (newCustomer.ShowDialog() == DialogResult.OK)
                        {
                            SupplierEdit.Text = newCustomer.EnteredValue;
                            WtGenerated.WtSupplier supplier = new WtGenerated.WtSupplier();
                            WtSupplierRules supplierRules = new WtSupplierRules();
                            // The name returned by the dialog is checked again, so SupplierValid
                            // reflects whether that record now exists.
                            bValid = supplierRules.GetSupplier(SupplierEdit.Text.Trim(), ref supplier);
                            if (bValid)
                            {
                                m_DataValid.SupplierValid = true;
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
                        newCustomer.Dispose();
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.SupplierValid = false;
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_SUPPLIER + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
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
            // The supplier dirty check compares IDs resolved from the current text through
            // WtPpcUtility.GetSupplierId.
            if (!m_bLoading && m_asset.SupplierId != WtPpcUtility.GetSupplierId(SupplierEdit.Text))
            {
                m_bDirty = true;
            }
        }
        /// <summary>
        /// Selects the whole content on entry, so the next keystroke replaces the value instead of
        /// appending to it. The sender is cast to TextBox, so the handler suits only text boxes.
        /// </summary>
        private void CheckOutTimeEditBox_GotFocus(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            txtBox.Select(0, txtBox.Text.Length);
        }

        private void SNEdit_LostFocus(object sender, System.EventArgs e)
        {
            // Checked before the serial is copied into m_asset below, so a changed serial marks
            // the form dirty.
            if (!m_bLoading && !m_asset.SerialNumber.Equals(SNEdit.Text))
            {
                m_bDirty = true;
            }
            // The duplicate check runs only when duplicate serials are disallowed, the trimmed
            // serial is not blank, and m_bButtonClicked is false. If duplicates are allowed and
            // the serial is non-blank, m_bDuplicateSN keeps its previous value.
            if (!WtPpcUtility.AllowDuplicateSerialNumber &&
                !string.IsNullOrEmpty(SNEdit.Text.Trim()) &&
                !m_bButtonClicked)
            {
                // The trimmed serial is stored in m_asset, cut to at most 128 characters: a
                // 130-character entry keeps its first 128. m_asset.SerialNumber is updated only on
                // this path.
                if (SNEdit.Text.Trim().Length > 128)
                {
                    m_asset.SerialNumber = SNEdit.Text.Trim().Substring(0, 128);
                }
                else
                {
                    m_asset.SerialNumber = SNEdit.Text.Trim();
                }

                // The rules object is built around m_asset, which now holds the serial just
                // stored, and the current item text is passed to DuplicateSN.
                WtAssetRules rules = new WtAssetRules(m_asset, true);
                if (rules.DuplicateSN(ItemEdit.Text))
                {
                    // m_bDuplicateSN records the result for other code on the form to read. Focus
                    // returns to the serial box with its text selected so the user can correct it.
                    m_bDuplicateSN = true;
                    MessageBox.Show(WtLanguageStrings.SERIAL_NUMBER_DUPLICATED,
                        WtLanguageStrings.SERIAL_NUMBER_DUPLICATED_TITLE);
                    SNEdit.SelectionStart = 0;
                    SNEdit.SelectionLength = SNEdit.Text.Length;
                    SNEdit.Focus();
                }
                else
                {
                    m_bDuplicateSN = false;
                }
            }
            else if (string.IsNullOrEmpty(SNEdit.Text.Trim()))
            {
                // An empty serial is not a duplicate.
                m_bDuplicateSN = false;
            }
        }
    }
}
