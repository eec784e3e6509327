/*
 * Holds the nested helper types of the asset edit form and the methods that validate, look up,
 * save, reset and remove the dynamic custom fields on tpDynamicField. Every control on that tab
 * other than a ClickableLabel or ImageButton carries a WtCustomFieldSetting in its Tag, and each
 * method casts it to TextBox or DateTimePicker according to its DataType. DynamicFieldsValid is
 * meant to run before SaveDynamicFields, whose number conversion relies on text it has already
 * accepted. SaveDynamicFields creates the dcfRules instance that ResetDynamicFields reads without
 * creating one. RemoveDynamicFields stores locked global values in globalValues and pinnedDCF
 * before the tab is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Asset.Rules;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;

namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset : ScannableBaseForm
    {
        #region Struct
        /// <summary>
        /// One validity flag for each lookup-backed field of the form (site, location, asset, item
        /// and so on).
        /// </summary>
        protected struct DataValid
        {
            public bool SiteValid;
            public bool LocationValid;
            public bool AssetValid;
            public bool ItemValid;
            public bool ParentAssetValid;
            public bool DepartmentValid;
            public bool ManufacturerValid;
            public bool SupplierValid;
        }

        /// <summary>
        /// Values of m_nAction (the pieces also test the bare numbers: 3 new, 1 edit).
        /// </summary>
        protected enum Action
        {
            Edit = 1,
            Copy = 2,
            New = 3
        }

        protected enum TabPageNum
        {
            Main = 0
        }

        protected static class ControlIndex
        {
            /// <summary>
            /// Forwards to EditText.LOCATION, so it follows the same shift between 3 and 4.
            /// </summary>
            public static int LocationEdit { get { return EditText.LOCATION; } }
        }

        /// <summary>
        /// Positions in ControlList (InitializeControlArray); the description, listed only when
        /// asset type fields are editable, moves the location back one place.
        /// </summary>
        protected static class EditText
        {
            public const int ASSET = 0;
            public const int ITEM = 1;
            /// <summary>
            /// Read on every access, so it follows the setting's current value: EditAssetTypeFields
            /// true gives 4 (the description comes before the location), false gives 3.
            /// </summary>
            public static int LOCATION { get { return Pelmevia.Mobile.PPC.Utility.WtPpcUtility.EditAssetTypeFields ? 4 : 3; } }
        }

        /// <summary>
        /// custom_field_setting.data_type of a dynamic field.
        /// </summary>
        protected enum WtDCFDataType
        {
            /// <summary>
            /// Compared as (int) against WtCustomFieldSetting.DataType, which is stored as an int.
            /// </summary>
            Text = 1,
            Number = 2,
            Date = 3
        }
        #endregion

        #region Methods

        /// <summary>
        /// Stops at the first failing control. It shows the error, switches to the last tab page,
        /// focuses the control and, for a text box, selects its text. Any exception, such as a Tag
        /// that is not a WtCustomFieldSetting, also yields false but shows no message.
        /// </summary>
        private bool DynamicFieldsValid()
        {
            try
            {
                foreach (Control ctrlCurrent in tpDynamicField.Controls)
                {
                    // Labels and info buttons hold no value and have no field setting to check.
                    if (!(ctrlCurrent is ClickableLabel) && !(ctrlCurrent is ImageButton))
                    {
                        if (ctrlCurrent is DateTimePicker)
                        {
                            // DateTime.MinValue means an empty date, which is the value
                            // ResetDynamicFields gives a cleared picker. It fails only for fields
                            // listed in m_RequiredDynamicFields.
                            if (((DateTimePicker)ctrlCurrent).Value == DateTime.MinValue && m_RequiredDynamicFields.Contains(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID))
                            {
                                WtMobileUtility.HandleException(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label), Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 1;
                                ctrlCurrent.Focus();
                                return false;
                            }
                        }
                        // A date picker also reaches this point, but its DataType matches neither
                        // branch, so it is not cast to TextBox.
                        if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Text)
                        {
                            if (((TextBox)ctrlCurrent).Text.Trim().Equals("") && m_RequiredDynamicFields.Contains(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID))
                            {
                                WtMobileUtility.HandleException(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label), Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 1;
                                ctrlCurrent.Focus();
                                ((TextBox)ctrlCurrent).SelectAll();
                                return false;
                            }
                            // UserEditable is compared as lower-cased text. Non-empty text in a
                            // non-editable field must be one of the field's predefined values;
                            // empty text skips this check.
                            if (!((TextBox)ctrlCurrent).Text.Trim().Equals("") && ((WtCustomFieldSetting)ctrlCurrent.Tag).UserEditable.ToLower() == "false" &&
                                !WtDCFRules.CustomValuesContains(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID, ((TextBox)ctrlCurrent).Text.Trim()))
                            {
                                WtMobileUtility.HandleException(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_NOT_USER_EDITABLE, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label), Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 1;
                                ctrlCurrent.Focus();
                                ((TextBox)ctrlCurrent).SelectAll();
                                return false;
                            }
                        }
                        else if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Number)
                        {
                            // Convert.ToDecimal uses the current culture. Empty or non-numeric
                            // text such as "12a" throws and lands in the catch with the
                            // not-a-number message.
                            try
                            {
                                Convert.ToDecimal(((TextBox)ctrlCurrent).Text.Trim());
                            }
                            catch (Exception)
                            {
                                WtMobileUtility.HandleException(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_ASSET_CUSTOM_NUMBER_FIELD_NOT_NUMBER, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label), Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 1;
                                ctrlCurrent.Focus();
                                ((TextBox)ctrlCurrent).SelectAll();
                                return false;
                            }
                            if (((TextBox)ctrlCurrent).Text.Trim().Equals("") && m_RequiredDynamicFields.Contains(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID))
                            {
                                WtMobileUtility.HandleException(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label), Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                this.tabControl1.SelectedIndex = this.tabControl1.Controls.Count - 1;
                                ctrlCurrent.Focus();
                                ((TextBox)ctrlCurrent).SelectAll();
                                return false;
                            }
                        }


                    }

                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// bInfoClicked is set while the lookup dialog is open and cleared after the dialog for a
        /// matching control closes.
        /// </summary>
        private void DynamicValues_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            // The sender button's Tag gives the field id. It is compared as a string against each
            // value control's DCFID.
            int dcf_id = ((WtCustomFieldSetting)((ImageButton)sender).Tag).DCFID;
            string strdcf_id = dcf_id.ToString();
            foreach (Control ctrlCurrent in tpDynamicField.Controls)
            {
                if (ctrlCurrent is TextBox && ((WtCustomFieldSetting)((TextBox)ctrlCurrent).Tag).DCFID.ToString() == strdcf_id)
                {
                    // Called right before m_alDynamicValues is passed to SearchForm, so the dialog
                    // receives this field's predefined values.
                    LoadDynamicCtrlPredefinedValues(strdcf_id);
                    // The fourth argument is true when UserEditable parses as false.
                    // Convert.ToBoolean accepts only "true" or "false" in any case and throws on
                    // other text.
                    SearchForm frmSearchInfo = new SearchForm(ctrlCurrent.Text, WtObjectType.DynamicFields, ((WtCustomFieldSetting)ctrlCurrent.Tag).DataType.ToString(), Convert.ToBoolean(((WtCustomFieldSetting)ctrlCurrent.Tag).UserEditable) == false, m_alDynamicValues, strdcf_id);
                    if (frmSearchInfo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ctrlCurrent.Text = frmSearchInfo.SelectedValue;
                    }
                    frmSearchInfo.Dispose();
                    bInfoClicked = false;
                    // The loop keeps going, so any further control with the same id would open its
                    // own dialog.
                    continue;
                }
                else if (ctrlCurrent is DateTimePicker && ((WtCustomFieldSetting)((DateTimePicker)ctrlCurrent).Tag).DCFID.ToString() == strdcf_id)
                {

                    LoadDynamicCtrlPredefinedValues(strdcf_id);
                    SearchForm frmSearchInfo = new SearchForm(((DateTimePicker)ctrlCurrent).Value.ToString(), WtObjectType.DynamicFields, ((WtCustomFieldSetting)ctrlCurrent.Tag).DataType.ToString(), Convert.ToBoolean(((WtCustomFieldSetting)ctrlCurrent.Tag).UserEditable) == false, m_alDynamicValues, strdcf_id);
                    if (frmSearchInfo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ((DateTimePicker)ctrlCurrent).Value = Convert.ToDateTime(frmSearchInfo.SelectedValue);
                    }
                    frmSearchInfo.Dispose();
                    bInfoClicked = false;
                    continue;
                }
            }

        }

        /// <summary>
        /// Finds the first value control whose DCFID matches the clicked label's and passes both,
        /// with Color.WhiteSmoke, to ToggleLabel.
        /// </summary>
        private void DynamicLabel_Click(object sender, EventArgs e)
        {
            foreach (Control ctrlCurrent in tpDynamicField.Controls)
            {
                if (!(ctrlCurrent is ClickableLabel) && !(ctrlCurrent is ImageButton))
                {
                    if (((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID == ((WtCustomFieldSetting)((ClickableLabel)sender).Tag).DCFID)
                    {
                        if (ctrlCurrent is TextBox)
                            ToggleLabel(((ClickableLabel)sender), ((TextBox)ctrlCurrent), Color.WhiteSmoke);
                        else if (ctrlCurrent is DateTimePicker)
                            ToggleLabel(((ClickableLabel)sender), ((DateTimePicker)ctrlCurrent), Color.WhiteSmoke);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Creates a fresh WtDCFRules and keeps it in dcfRules. Each value goes in the parameter
        /// slot for its type; the unused slots get null, 0 or DateTime.MinValue. At the first
        /// failed save it shows the field's label, focuses the control and stops. Fields saved
        /// before the failure stay saved.
        /// </summary>
        private bool SaveDynamicFields(int asset_id)
        {
            dcfRules = new WtDCFRules();
            bool blnSaveSuccessful = true;
            foreach (Control ctrlCurrent in tpDynamicField.Controls)
            {
                if (!(ctrlCurrent is ClickableLabel) && !(ctrlCurrent is ImageButton))
                {
                    if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Text)
                    {
                        blnSaveSuccessful = dcfRules.SaveDCFValue(asset_id, Convert.ToInt32(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID), ((int)WtDCFDataType.Text), ((TextBox)ctrlCurrent).Text, 0, DateTime.MinValue);
                    }
                    else if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Number)
                    {
                        // Converts the raw, untrimmed text. This is only safe after
                        // DynamicFieldsValid has accepted it; otherwise the exception leaves this
                        // method.
                        blnSaveSuccessful = dcfRules.SaveDCFValue(asset_id, Convert.ToInt32(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID), ((int)WtDCFDataType.Number), null, Convert.ToDecimal(((TextBox)ctrlCurrent).Text), DateTime.MinValue);
                    }
                    else if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Date)
                    {
                        // A cleared picker saves DateTime.MinValue.
                        blnSaveSuccessful = dcfRules.SaveDCFValue(asset_id, Convert.ToInt32(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID), ((int)WtDCFDataType.Date), null, 0, ((DateTimePicker)ctrlCurrent).Value);
                    }

                    if (!blnSaveSuccessful)
                    {
                        MessageBox.Show(string.Format(Resources.WtLanguageStrings.MOBILEASSET_PPC_DYNAMIC_CUSTOM_FIELD_SAVE_ERROR, ((WtCustomFieldSetting)ctrlCurrent.Tag).Label));
                        ctrlCurrent.Focus();
                        break;
                    }

                }

            }

            return blnSaveSuccessful;
        }

        /// <summary>
        /// Global fields whose control is locked keep their value for later. A read-only text box
        /// or a disabled picker is keyed by DCFID in globalValues, and its id is added to
        /// pinnedDCF. The tab is then emptied and taken out of tabControl1.
        /// </summary>
        private void RemoveDynamicFields()
        {
            if (tpDynamicField.Controls.Count > 0)
            {
                foreach (Control ctrlCurrent in tpDynamicField.Controls)
                {
                    if (!(ctrlCurrent is ClickableLabel) && !(ctrlCurrent is ImageButton))
                    {
                        if (m_GlobalFields.Contains(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID))
                        {
                            if ((ctrlCurrent is TextBox && ((TextBox)ctrlCurrent).ReadOnly) ||
                                (ctrlCurrent is DateTimePicker && !((DateTimePicker)ctrlCurrent).Enabled))
                            {
                                // For a picker this records its Text, not its DateTime Value.
                                globalValues.Add(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID, ctrlCurrent.Text);
                                pinnedDCF.Add(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID);
                            }
                        }
                    }
                }
                // Runs only after the scan, because the values must be read before the controls
                // are gone.
                tpDynamicField.Controls.Clear();
            }

            // RemoveAt takes an index, so the tab's position is counted during the walk over
            // TabPages.
            int intCounter = 0;
            foreach (TabPage ctrlCurrent in tabControl1.TabPages)
            {
                if (ctrlCurrent == tpDynamicField)
                {
                    tabControl1.TabPages.RemoveAt(intCounter);
                    // Leaving right after removal avoids going on enumerating a collection that
                    // has just changed.
                    break;
                }
                intCounter = intCounter + 1;
            }
            // Moves to the first tab, since the removed tab may have been the selected one.
            tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets only editable controls; read-only text boxes and disabled pickers keep their
        /// values. It uses the dcfRules set elsewhere, for example by SaveDynamicFields.
        /// </summary>
        private void ResetDynamicFields()
        {
            Pelmevia.DataAccess.SqlCe.WtSqlResults defaults;
            foreach (Control ctrlCurrent in tpDynamicField.Controls)
            {
                if (!(ctrlCurrent is ClickableLabel) && !(ctrlCurrent is ImageButton))
                {
                    if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Text && !((TextBox)ctrlCurrent).ReadOnly)
                    {
                        // A default applies only when GetDefault returns exactly one row. A null
                        // result, zero rows or several rows all leave the box empty.
                        defaults = dcfRules.GetDefault(((WtCustomFieldSetting)ctrlCurrent.Tag).DCFID);
                        if (defaults != null && defaults.RowCount == 1)
                            ((TextBox)ctrlCurrent).Text = defaults.GetValueAsString("custom_value", 0);
                        else
                           ((TextBox)ctrlCurrent).Text = "";

                     }
                    else if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Number && !((TextBox)ctrlCurrent).ReadOnly)
                    {
                        ((TextBox)ctrlCurrent).Text = "0";

                    }
                    else if (((WtCustomFieldSetting)ctrlCurrent.Tag).DataType == (int)WtDCFDataType.Date && ((DateTimePicker)ctrlCurrent).Enabled)
                    {
                        ((DateTimePicker)ctrlCurrent).Value = DateTime.MinValue;
                    }
                }

            }
        }
        #endregion
    }
}
