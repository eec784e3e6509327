/*
 * Checks user edits on the asset form, builds the dynamic custom-field page and saves captured
 * pictures. The ten Usrdeftext handlers accept a non-empty entry only if it is in a lazily loaded
 * list of allowed values, and each sets m_bDirty when the box differs from the stored asset value.
 * DynamicFields builds a label, a value button and one input per custom-field row, tags them all
 * with the same WtCustomFieldSetting, and wires LostFocus handlers. Those handlers read the Tag
 * back and compare the input with dcfRules.GetSavedValues. m_bLoading suppresses dirty marking
 * while the form is filled. SavePicture inserts new pictures and removes deleted ones in one
 * transaction, then deletes camera files and reports the net size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;

using Pelmevia.Generated;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;

namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset: ScannableBaseForm
    {
        /// <summary>
        /// Validates usrdeftext1 when it is not blank and m_bUsrdefText1NotExtra is set. The
        /// trimmed entry must match an item of m_alUserdefText1Values, ignoring case. On a miss, a
        /// message is shown, the text is selected and e.Cancel keeps focus in the box. The dirty
        /// check below runs whether or not validation passed.
        /// </summary>
        private void Usrdeftext1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blank or whitespace-only text skips the list check, so an empty field is always
            // accepted.
            if(usrdeftext1.Text.Trim() != string.Empty && m_bUsrdefText1NotExtra)
            {
                bool bIsValid = false;
                // The allowed values are loaded only the first time they are needed, while the
                // loaded flag is still false.
                if(!m_bUsrdefText1ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext1");
                }

                foreach (string sUserdefText in m_alUserdefText1Values)
                {
                    // Only the entry is trimmed, not the list items, and case is ignored: "pump "
                    // matches "PUMP" but not " PUMP".
                    if (string.Compare(sUserdefText, usrdeftext1.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext1.SelectAll();
                    // Cancelling the Validating event keeps focus in the box until the user enters
                    // an allowed value or clears it.
                    e.Cancel = true;
                }
            }

            // This comparison is case-sensitive and untrimmed, so changing "Abc" to "abc" marks
            // the form dirty even though validation treats the two as equal.
            if (!m_bLoading && !m_asset.Usrdeftext1.Equals(usrdeftext1.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext2 with m_bUsrdefText2NotExtra,
        /// its own loaded flag and m_alUserdefText2Values.
        /// </summary>
        private void Usrdeftext2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext2.Text.Trim() != string.Empty && m_bUsrdefText2NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText2ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext2");
                }

                foreach (string sUserdefText in m_alUserdefText2Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext2.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext2.SelectAll();
                    e.Cancel = true;
                }
            }

            // The untrimmed text is compared with m_asset.Usrdeftext2, so only the stored asset
            // value, not the allowed list, decides whether the form is dirty.
            if (!m_bLoading && !m_asset.Usrdeftext2.Equals(usrdeftext2.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext3 with its own flags and
        /// m_alUserdefText3Values.
        /// </summary>
        private void Usrdeftext3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext3.Text.Trim() != string.Empty && m_bUsrdefText3NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText3ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext3");
                }

                foreach (string sUserdefText in m_alUserdefText3Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext3.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext3.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext3.Equals(usrdeftext3.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext4 with its own flags and
        /// m_alUserdefText4Values.
        /// </summary>
        private void Usrdeftext4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext4.Text.Trim() != string.Empty && m_bUsrdefText4NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText4ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext4");
                }

                foreach (string sUserdefText in m_alUserdefText4Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext4.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext4.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext4.Equals(usrdeftext4.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext5 with its own flags and
        /// m_alUserdefText5Values.
        /// </summary>
        private void Usrdeftext5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext5.Text.Trim() != string.Empty && m_bUsrdefText5NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText5ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext5");
                }

                foreach (string sUserdefText in m_alUserdefText5Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext5.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext5.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext5.Equals(usrdeftext5.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext6 with its own flags and
        /// m_alUserdefText6Values.
        /// </summary>
        private void Usrdeftext6_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext6.Text.Trim() != string.Empty && m_bUsrdefText6NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText6ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext6");
                }

                foreach (string sUserdefText in m_alUserdefText6Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext6.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext6.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext6.Equals(usrdeftext6.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext7 with its own flags and
        /// m_alUserdefText7Values.
        /// </summary>
        private void Usrdeftext7_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext7.Text.Trim() != string.Empty && m_bUsrdefText7NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText7ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext7");
                }

                foreach (string sUserdefText in m_alUserdefText7Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext7.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext7.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext7.Equals(usrdeftext7.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext8 with its own flags and
        /// m_alUserdefText8Values.
        /// </summary>
        private void Usrdeftext8_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext8.Text.Trim() != string.Empty && m_bUsrdefText8NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText8ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext8");
                }

                foreach (string sUserdefText in m_alUserdefText8Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext8.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext8.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext8.Equals(usrdeftext8.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext9 with its own flags and
        /// m_alUserdefText9Values.
        /// </summary>
        private void Usrdeftext9_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext9.Text.Trim() != string.Empty && m_bUsrdefText9NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText9ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext9");
                }

                foreach (string sUserdefText in m_alUserdefText9Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext9.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext9.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext9.Equals(usrdeftext9.Text))
            {
                m_bDirty = true;
            }
        }

        /// <summary>
        /// Same rule as Usrdeftext1_Validating, applied to usrdeftext10 with its own flags and
        /// m_alUserdefText10Values.
        /// </summary>
        private void Usrdeftext10_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (usrdeftext10.Text.Trim() != string.Empty && m_bUsrdefText10NotExtra)
            {
                bool bIsValid = false;
                if (!m_bUsrdefText10ValuesLoaded)
                {
                    LoadCustomTextCtrlsPredefinedValues("usrdeftext10");
                }

                foreach (string sUserdefText in m_alUserdefText10Values)
                {
                    if (string.Compare(sUserdefText, usrdeftext10.Text.Trim(), true) == 0)
                    {
                        bIsValid = true;
                        break;
                    }
                }

                if (!bIsValid)
                {
                    MessageBox.Show(WtLanguageStrings.CUSTOM_TEXT_IS_NOT_VALID, WtLanguageStrings.NOT_VALID_TITLE);
                    usrdeftext10.SelectAll();
                    e.Cancel = true;
                }
            }

            if (!m_bLoading && !m_asset.Usrdeftext10.Equals(usrdeftext10.Text))
            {
                m_bDirty = true;
            }
        }

        #region "Functions"

        /// <summary>
        /// Handles LostFocus for text custom fields built by DynamicFields, case 1. The sender's
        /// Tag carries the field's DCFID and DataType, which identify the stored value for this
        /// asset.
        /// </summary>
        private void DynamicText_LostFocus(object sender, EventArgs e)
        {
            WtCustomFieldSetting cfs;

            cfs = (WtCustomFieldSetting)((TextBox)sender).Tag;
            string value = dcfRules.GetSavedValues(m_asset.AssetId, cfs.DCFID, cfs.DataType);
            // This is an exact string comparison, so any difference from the saved value,
            // including case or spaces, marks the form dirty.
            if (!m_bLoading && !value.Equals(((TextBox)sender).Text))
                m_bDirty = true;
            
        }

        /// <summary>
        /// Handles LostFocus for numeric custom fields. It first checks that the text parses as a
        /// decimal. Only a parsable value goes on to the dirty check.
        /// </summary>
        private void DynamicNumeric_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // The result is discarded; the call only tests parsing. Empty text also throws
                // here, so a blank numeric box is reported as not a number.
                Convert.ToDecimal(((TextBox)sender).Text);
            }
            catch (Exception)
            {
                WtMobileUtility.HandleException(String.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_CUSTOM_NUMBER_FIELD_NOT_NUMBER, 
                                                        ((WtCustomFieldSetting)((TextBox)sender).Tag).Label),
                                                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                // DynamicFields appends tpDynamicField with tabControl1.Controls.Add, so the last
                // index brings that page forward before the box regains focus.
                tabControl1.SelectedIndex = (tabControl1.Controls.Count - 1);
                ((TextBox)sender).Focus();
                ((TextBox)sender).SelectAll();
                // Returning here skips the dirty check, because the comparison below would throw
                // on unparsable text.
                return;
            }

            WtCustomFieldSetting cfs;
            cfs = (WtCustomFieldSetting)((TextBox)sender).Tag;
            string value = dcfRules.GetSavedValues(m_asset.AssetId, cfs.DCFID, cfs.DataType);
            // A missing saved value counts as zero, so typing "0" in a field with no stored value
            // does not mark it dirty.
            if (String.IsNullOrEmpty(value)) value = "0";
            // The comparison is numeric, not textual: "1.50" against a saved "1.5" is equal and
            // leaves m_bDirty unchanged.
            if (!m_bLoading && Convert.ToDecimal(value) != Convert.ToDecimal(((TextBox)sender).Text))
                m_bDirty = true;
            
        }

        /// <summary>
        /// Handles LostFocus for date custom fields by comparing the picker value with the stored
        /// date for this asset.
        /// </summary>
        private void DynamicDate_LostFocus(object sender, EventArgs e)
        {
            WtCustomFieldSetting cfs;

            cfs = (WtCustomFieldSetting)((DateTimePicker)sender).Tag;
            string value = dcfRules.GetSavedValues(m_asset.AssetId, cfs.DCFID, cfs.DataType);
            // A missing saved date becomes DateTime.MinValue, the same value DynamicFields gives a
            // new picker. An untouched picker on a field with no saved date therefore does not
            // mark the form dirty.
            if (String.IsNullOrEmpty(value)) value = DateTime.MinValue.ToString();
            if (!m_bLoading && Convert.ToDateTime(value) != ((DateTimePicker)sender).Value)
                m_bDirty = true;
        }

        /// <summary>
        /// Walks the control tree recursively and locks editable controls: text boxes become
        /// read-only, and combo boxes, check boxes and clickable labels are disabled. Any other
        /// control type keeps its state, but its children are still visited.
        /// </summary>
        private void DisableControl(Control.ControlCollection coll)
        {
            foreach (Control c in coll)
            {

                if (c is TextBox)
                    ((TextBox)c).ReadOnly = true;
                else
                    if (c is ComboBox || c is CheckBox || c is ClickableLabel)
                        c.Enabled = false;

                // The recursion reaches controls nested in containers such as tab pages and
                // panels.
                if (c.Controls.Count > 0)
                    DisableControl(c.Controls);
            }
        }

        /// <summary>
        /// Writes the picture changes for nAssetId in one transaction on WtPpcUtility.cn. The
        /// insert and removal steps commit or roll back together. It returns false on any failed
        /// step or exception, and true once committed.
        /// </summary>
        private bool SavePicture(int nAssetId, WtAssetRules rul)
        {
            // The transaction is started before the try block so the catch block can roll it back.
            SqlCeTransaction sqlTrans = WtPpcUtility.cn.BeginTransaction();
            try
            {
                int nSize = 0;
                List<string> cameraFiles = new List<string>();

                // The loop index i is passed to InsertPicture with each picture, so a picture's
                // position in ListPictures goes to the database with it.
                for (int i = 0; i < ctrlCapPict.ListPictures.Count; i++)
                {
                    if (ctrlCapPict.ListPictures[i].IsNewPicture)
                    {
                        byte[] imageBuffer = ctrlCapPict.GetPictureBytes(i);

                        // A new picture with an empty buffer is skipped: it is not inserted and
                        // not counted in nSize.
                        if (imageBuffer.Length > 0)
                        {
                            // One failed insert rolls back every picture already inserted in this
                            // batch.
                            if (rul.InsertPicture(nAssetId, i, Path.GetFileName(ctrlCapPict.ListPictures[i].FileName), imageBuffer, WtFormType.Edit, sqlTrans))
                            {
                                // nSize is in kilobytes, using integer division for each picture:
                                // a 1500-byte image adds 1 and a 900-byte image adds 0.
                                nSize += imageBuffer.Length/1024;

                                // Only files taken with the camera are deleted from disk once
                                // the batch is committed. Files picked from storage stay in
                                // place.
                                if (ctrlCapPict.ListPictures[i].IsTakenWithCamera)
                                {
                                    // Camera files are only collected here. They are deleted after
                                    // the commit, so a rollback leaves them on disk.
                                    cameraFiles.Add(ctrlCapPict.ListPictures[i].FileName);
                                }
                            }
                            else
                            {
                                sqlTrans.Rollback();
                                return false;
                            }
                        }
                    }
                }

                if (ctrlCapPict.PicsToDelete.Count > 0)
                {
                    // The size of the pictures marked for removal is subtracted, so nSize is the
                    // net change and can be negative when more is removed than added.
                    nSize -= WtUploadChecker.GetSizeOfPictures(ctrlCapPict.PicsToDelete); 
                    if (rul.RemovePictures(ctrlCapPict.PicsToDelete, sqlTrans))
                    {
                        sqlTrans.Commit();
                    }
                    else
                    {
                        sqlTrans.Rollback();
                        return false;
                    }
                }
                else
                {
                    // With nothing to remove, the inserts alone are committed.
                    sqlTrans.Commit();
                }

                foreach (string sCameraFile in cameraFiles)
                {
                    // This runs only after a successful commit, so the source file is never lost
                    // while its picture is still uncommitted.
                    File.Delete(sCameraFile);
                }
                WtUploadChecker.PictureHasBeenCommitted(nSize);
                // The capture control is reset only after a full save, so after a failure the user
                // still has the unsaved pictures to retry with.
                ctrlCapPict.NewItem();
            }
            catch (Exception exp)
            {
                sqlTrans.Rollback();
                PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset.Save_Picture(): " + exp.ToString());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds the dynamic custom-field tab for the item named by nItemNumber. Each row from
        /// dcfRules.GetControls gets a label in a left column, an input at x 90 and a value button
        /// to the right of the input. Labels use the nCtrlTop cursor, while inputs and buttons use
        /// nCtrlTop2; both start at 8 and step by nRowHeight.
        /// </summary>
        private void DynamicFields(string nItemNumber)
        {
            try
            {
                // m_GlobalFields is rebuilt from the rows of this call.
                m_GlobalFields.Clear();
                // A fresh dcfRules is created here. The LostFocus handlers wired below use it
                // later to read saved values.
                dcfRules = new WtDCFRules();
                int nItemId = 0;

                // A null item number leaves nItemId at 0, and that is what GetControls receives.
                if (nItemNumber != null)
                    nItemId = WtItemRules.GetItemId(nItemNumber);

                int nLeft = 8;
                int nCtrlTop = 8;
                int nLblWidth = 80;
                int nRowHeight = 24;
                int nBtnHeight = 22;

                int nCtrlLeft = 90;
                int nCtrlTop2 = 8;
                int nCtrlWidth = 117;
                int nCtrlHeight = 20;

                WtSqlResults wsr = dcfRules.GetControls(nItemId);

                // With no rows, the tab page is not added and pinnedDCF and globalValues keep
                // their contents.
                if (wsr != null && wsr.RowCount > 0)
                {
                    // Layout is suspended while the controls are added, so the page is laid out
                    // once at ResumeLayout instead of after every control.
                    tabControl1.SuspendLayout();
                    tabControl1.Controls.Add(tpDynamicField);
                    tpDynamicField.SuspendLayout();

                    // Once the rows would pass 210 pixels, the page scrolls and inputs shrink by
                    // 20 to make room for the scroll bar. For example, 10 rows give 24*10+8 = 248,
                    // so the input width becomes 97.
                    if (((nRowHeight * wsr.RowCount) + nCtrlTop) > 210)
                    {
                        nCtrlWidth -= 20;
                        // Only the width shrinks; positions and row height stay the same, and
                        // AutoScroll lets the extra rows be reached.
                        tpDynamicField.AutoScroll = true;
                    }

                    for (int i = 0; i < wsr.RowCount; i++)
                    {
                        string sSavedValue = "";
                        WtCustomFieldSetting cf = new WtCustomFieldSetting();

                        // These settings are built once per row and set as the Tag of the label,
                        // the button and the input. Handlers can then recover the DCFID and
                        // DataType from any sender.
                        cf.DCFID = wsr.GetValueAsInt("DCF_id", i);
                        cf.DataType = wsr.GetValueAsInt("data_type", i);
                        cf.Label = wsr.GetValueAsString("label", i);
                        cf.UserEditable = wsr.GetValueAsString("user_editable", i);
                        //REQUIRED FLAG
                        if (wsr.GetValueAsString("required", i) == "True")
                            m_RequiredDynamicFields.Add(cf.DCFID);
                        //GLOBAL FLAG
                        if (wsr.GetValueAsInt("DCF_type_id", i) == 1)
                            m_GlobalFields.Add(cf.DCFID);
                        //LABEL
                        DynamicLabel = new ClickableLabel();
                        DynamicLabel.Tag = cf;
                        DynamicLabel.Text = cf.Label;
                        DynamicLabel.Location = new Point(nLeft, nCtrlTop);
                        DynamicLabel.Width = nLblWidth;
                        DynamicLabel.Height = 23;
                        DynamicLabel.BackColor = Color.WhiteSmoke;
                        // The label's click handler is wired only when m_nAction is 3. In every
                        // other case, pinned fields are still passed to DynamicLabel_Click
                        // directly below.
                        if (m_nAction == 3)
                        {
                            DynamicLabel.Click += new EventHandler(DynamicLabel_Click);
                        }
                        tpDynamicField.Controls.Add(DynamicLabel);
                        // The label cursor advances on every row, while nCtrlTop2 advances only
                        // inside the matching switch case.
                        nCtrlTop += nRowHeight;
                        //VALUE BUTTON
                        DynamicValues = new ImageButton();
                        DynamicValues.Tag = cf;
                        // The button sits right after the input: 90 + 117 = 207, or 187 when the
                        // page scrolls.
                        DynamicValues.Location = new Point(nCtrlLeft + nCtrlWidth, nCtrlTop2);
                        // The button width uses nBtnHeight, 22.
                        DynamicValues.Width = nBtnHeight;
                        DynamicValues.Height = 23;
                        DynamicValues.BackColor = Color.WhiteSmoke;
                        DynamicValues.Image = WtImage.Find;
                        DynamicValues.Click += new EventHandler(DynamicValues_Click);
                        tpDynamicField.Controls.Add(DynamicValues);

                        switch (cf.DataType)
                        {
                            case 1:
                                // Only text fields look up a default. It is used only when exactly
                                // one default row exists and is replaced by any non-empty saved
                                // value.
                                WtSqlResults defDynamicText = dcfRules.GetDefault(cf.DCFID);
                                //TEXTBOX
                                DynamicText = new TextBox();
                                DynamicText.Tag = cf;
                                DynamicText.Location = new Point(nCtrlLeft, nCtrlTop2);
                                DynamicText.Width = nCtrlWidth;
                                DynamicText.Height = nCtrlHeight;
                                DynamicText.LostFocus += new EventHandler(DynamicText_LostFocus);
                                if (defDynamicText != null && (defDynamicText.RowCount == 1))
                                {
                                    DynamicText.Text = defDynamicText.GetValueAsString("custom_value", 0);
                                }
                                // An asset with a nonzero AssetId shows its stored value.
                                // Otherwise, a field in pinnedDCF takes its value from
                                // globalValues, which must hold an entry for that DCFID.
                                if (m_asset.AssetId != 0)
                                {
                                    sSavedValue = dcfRules.GetSavedValues(m_asset.AssetId, cf.DCFID, cf.DataType);
                                }
                                else
                                {
                                    if (pinnedDCF.Contains(cf.DCFID))
                                    {
                                        sSavedValue = globalValues[cf.DCFID].ToString();                                        
                                    }
                                }
                                if (sSavedValue != "")
                                {
                                    DynamicText.Text = sSavedValue;
                                }
                                tpDynamicField.Controls.Add(DynamicText);
                                nCtrlTop2 += nRowHeight;
                                break;
                            case 2:
                                //NUMERIC TEXTBOX
                                DynamicNumeric = new TextBox();
                                DynamicNumeric.Tag = cf;
                                DynamicNumeric.Location = new Point(nCtrlLeft, nCtrlTop2);
                                DynamicNumeric.Width = nCtrlWidth;
                                DynamicNumeric.Height = nCtrlHeight;
                                DynamicNumeric.LostFocus += new EventHandler(DynamicNumeric_LostFocus);
                                if (m_asset.AssetId != 0)
                                {
                                    sSavedValue = dcfRules.GetSavedValues(m_asset.AssetId, cf.DCFID, cf.DataType);
                                }
                                else
                                {
                                    if (pinnedDCF.Contains(cf.DCFID))
                                    {
                                        sSavedValue = globalValues[cf.DCFID].ToString();
                                    }
                                }
                                if (sSavedValue != "")
                                {
                                    // Saved numbers are shown rounded to
                                    // WtPpcUtility.DecimalPlaces. With 2 places, a saved "3.14159"
                                    // is shown as 3.14, and an empty value shows zero.
                                    DynamicNumeric.Text = Decimal.Round(Convert.ToDecimal(sSavedValue), WtPpcUtility.DecimalPlaces).ToString();
                                }
                                else
                                {
                                    DynamicNumeric.Text = Decimal.Round(0, WtPpcUtility.DecimalPlaces).ToString();
                                }
                                tpDynamicField.Controls.Add(DynamicNumeric);
                                nCtrlTop2 += nRowHeight;
                                break;
                            case 3:
                                //DATE
                                DynamicDate = new DateTimePicker();
                                DynamicDate.Tag = cf;
                                DynamicDate.Location = new Point(nCtrlLeft, nCtrlTop2);
                                DynamicDate.Width = nCtrlWidth;
                                DynamicDate.Height = 23;
                                // Starting at DateTime.MinValue matches the default used by
                                // DynamicDate_LostFocus when there is no saved date.
                                DynamicDate.Value = DateTime.MinValue;
                                DynamicDate.LostFocus += new EventHandler(DynamicDate_LostFocus);
                                if (m_asset.AssetId != 0)
                                {
                                    sSavedValue = dcfRules.GetSavedValues(m_asset.AssetId, cf.DCFID, cf.DataType);
                                }
                                else
                                {

                                    if (pinnedDCF.Contains(cf.DCFID))
                                    {
                                        sSavedValue = globalValues[cf.DCFID].ToString();
                                    }
                                }
                                if (sSavedValue != "")
                                {
                                    // The saved text is parsed with Convert.ToDateTime, so it must
                                    // be in a form that the current culture can read.
                                    DynamicDate.Value = Convert.ToDateTime(sSavedValue);
                                }
                                tpDynamicField.Controls.Add(DynamicDate);
                                nCtrlTop2 += nRowHeight;
                                break;
                        }
                        // Pinned fields get the label click behaviour applied right away, using
                        // this row's label as the sender once its input exists.
                        if (pinnedDCF.Contains(cf.DCFID))
                            DynamicLabel_Click(DynamicLabel, null);
                    }
                    // Pinned values are cleared after the loop, so they apply to this single build
                    // and later calls start without them.
                    globalValues.Clear();
                    pinnedDCF.Clear();
                    tpDynamicField.ResumeLayout();
                    tabControl1.ResumeLayout();
                    AutoScaleDimensions = new SizeF(96F, 96F);
                }
            }
            catch (Exception exp)
            {
                // Any failure while building is logged with its stack trace, and its message is
                // shown to the user. Controls added before the failure stay on the page.
                PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset.DynamicFields(): " + exp.ToString());
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_DCF_CREATE_UI_ERROR + " " + exp.Message, this.Text);
            }
        }

        #endregion
    }
}
