/*
 * Saves the asset edit form. When OK is pressed, CommitForm checks the entered fields in a fixed
 * order, using m_DataValid flags that it first refreshes by calling the site and asset Validating
 * handlers directly. It then copies the values into m_asset and passes them to a WtAssetRules
 * object, which creates a new asset or updates the current one depending on m_nAction. Each failed
 * check shows a message, focuses the field and stops the save. After a create the form is cleared
 * for the next asset and stays open; after an update it closes with OK. The Close button asks
 * before dropping changes tracked by m_bDirty.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Pelmevia.Generated;
    using Pelmevia.Mobile.PPC.Asset.Rules;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.Utility;
    using Pelmevia.Mobile.Resources;

    #region EditAsset
    public partial class EditAsset : ScannableBaseForm
    {   
            #region Override Methods

            /// <summary>
            /// Entry point for OK. A tag box holding exactly string.Empty ends the call with no
            /// message. Text made only of spaces is not equal to string.Empty, so it goes on to
            /// CommitForm.
            /// </summary>
            protected override void ClickOKButton()
            {
                if (AssetEdit.Text.Equals(string.Empty)) return;

                // Set while OK runs, so that the Validating and LostFocus handlers it sets off can
                // tell this validation came from the OK button and not from focus leaving a field;
                // cleared however OK ends, so a refused OK does not keep those checks switched off.
                m_bButtonClicked = true;
                try
                {
                    CommitForm();
                }
                finally
                {
                    m_bButtonClicked = false;
                }
            }

            /// <summary>
            /// Runs every check before anything is written to m_asset, in this order: site, asset,
            /// description, item, site again, location, department, serial, condition,
            /// manufacturer, supplier, the six time boxes, custom fields, dynamic fields, then
            /// custom numbers. The first failure wins and returns, so reordering these blocks
            /// changes which message a user sees when several fields are wrong.
            /// </summary>
            private void CommitForm()
            {
                // Both handlers are called directly with null sender and arguments, so m_DataValid
                // holds fresh results for the current site and asset text before any flag below is
                // read.
                SiteEdit_Validating(null, null);
                AssetEdit_Validating(null, null);

                if (!m_DataValid.SiteValid)
                {
                    // Only a blank site gets a message and focus here. A site that is filled in
                    // but invalid also returns, but this method shows nothing for it.
                    if (SiteEdit.Text.Trim() == "")
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE,
                                                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        SiteEdit.SelectionStart = 0;
                        SiteEdit.SelectionLength = SiteEdit.Text.Length;
                        SiteEdit.Focus();
                    }
                    return;
                }
                // ProcessNewLocation runs only once the site has passed, and it runs before the
                // later checks, which read m_DataValid again (SiteValid and LocationValid among
                // them).
                ProcessNewLocation();


                if (!m_DataValid.AssetValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_ASSET,
                                                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    // Selecting the whole text from position 0 means the next keystroke or scan
                    // replaces the bad value instead of adding to it. The same pattern follows
                    // each invalid-lookup message below.
                    AssetEdit.SelectionStart = 0;
                    AssetEdit.SelectionLength = AssetEdit.Text.Length;
                    AssetEdit.Focus();
                    return;
                }

                // The description is required only when its label's Tag reads "T". An empty
                // description with any other Tag passes.
                if (DescriptionTextLabel.Text.Trim() == String.Empty && DescriptionLabel.Tag.ToString() == "T")
                {
                    WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, DescriptionLabel.Text),
                                                                                  WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    DescriptionTextLabel.Focus();
                    return;
                }

                if (!m_DataValid.ItemValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_ITEM,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    ItemEdit.SelectionStart = 0;
                    ItemEdit.SelectionLength = ItemEdit.Text.Length;
                    ItemEdit.Focus();
                    return;
                }

                // SiteValid is read a second time, after ProcessNewLocation, and a failure at this
                // point shows the site-for-asset message rather than the blank-site one above.
                if (!m_DataValid.SiteValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_SITE_ASSET,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    SiteEdit.SelectionStart = 0;
                    SiteEdit.SelectionLength = SiteEdit.Text.Length;
                    SiteEdit.Focus();
                    return;
                }     
                
                if (!m_DataValid.LocationValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_INVALID_LOCATION,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    LocationEdit.SelectionStart = 0;
                    LocationEdit.SelectionLength = LocationEdit.Text.Length;
                    LocationEdit.Focus();
                    return;
                }

                // A filled department must pass the lookup check. An empty one is allowed unless
                // the department label's Tag is "T", in which case it counts as a missing required
                // field.
                if (DeptEdit.Text.Trim() != String.Empty)
                {
                    if (!m_DataValid.DepartmentValid)
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_DEPARTMENT_ASSET,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        DeptEdit.SelectionStart = 0;
                        DeptEdit.SelectionLength = DeptEdit.Text.Length;
                        DeptEdit.Focus();
                        return;
                    }
                }
                else
                {
                    if (DepartmentLabel.Tag.ToString() == "T")
                    {
                        WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED,DepartmentLabel.Text),
                                                                      WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        DeptEdit.Focus();
                        return;
                    } 
                }

                // The serial and condition boxes follow the same rule as the description: they
                // must be non-blank only when their label's Tag is "T".
                if (SNEdit.Text.Trim() == string.Empty && SNLabel.Tag.ToString() == "T")
                {
                    WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED,SNLabel.Text),
                                                                   WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    SNEdit.Focus();
                    return;
                }

                if (cboCondition.Text.Trim() == string.Empty && lblCondition.Tag.ToString() == "T")
                {
                    WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, lblCondition.Text),
                                                                   WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    cboCondition.Focus();
                    return;
                }

                // Manufacturer and supplier are optional. Their validity flags are consulted only
                // when the box holds non-blank text.
                if (ManufacturerEdit.Text.Trim() != string.Empty && !m_DataValid.ManufacturerValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_MANUFACTURER_ASSET,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    ManufacturerEdit.SelectionStart = 0;
                    ManufacturerEdit.SelectionLength = ManufacturerEdit.Text.Length;
                    ManufacturerEdit.Focus();
                    return;
                }

                if (SupplierEdit.Text.Trim() != string.Empty && !m_DataValid.SupplierValid)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_INVALID_SUPPLIER_ASSET,
                                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    SupplierEdit.SelectionStart = 0;
                    SupplierEdit.SelectionLength = SupplierEdit.Text.Length;
                    SupplierEdit.Focus();
                    return;
                }

                //Check Valid Number
                if(!IsValidNumber(CheckOutLengthDayEdit)) return;
                // Together with the day check above, these guard the six duration boxes that are
                // converted to decimals further down. The first box that fails ends the commit.
                if (!IsValidNumber(CheckOutLengthHourEdit)) return;
                if (!IsValidNumber(CheckOutLengthMinuteEdit)) return;
                if (!IsValidNumber(LeadTimeDayEdit)) return;
                if (!IsValidNumber(LeadTimeHourEdit)) return;
                if (!IsValidNumber(LeadTimeMinuteEdit)) return;

                // Custom fields are checked before dynamic fields. Each helper shows its own
                // message and returns false, so nothing else needs doing here.
                if (!CustomFieldsValid())  
                    return;

                if (!DynamicFieldsValid())
                    return;

                // Only controls placed directly on the three custom tab pages are inspected, and
                // of those only the five number boxes. A non-blank box must parse as a decimal;
                // blank boxes are skipped because they are stored as 0 later.
                foreach (Control c in tabControl1.Controls)
                {
                    if (c.Equals(tpCustom1) || c.Equals(tpCustom2) || c.Equals(tpCustom3))
                    {
                        foreach (Control ctr in c.Controls)
                        {                           
                                if (ctr.Equals(usrdefnumber1) || ctr.Equals(usrdefnumber2) || ctr.Equals(usrdefnumber3) || ctr.Equals(usrdefnumber4) || ctr.Equals(usrdefnumber5))
                                {
                                    if (ctr.Text.Trim().Length > 0)
                                    {
                                        try
                                        {
                                            // The result is discarded; the call exists only for
                                            // its exception. Parsing follows the device's current
                                            // culture, so "12.5" passes where '.' is the decimal
                                            // separator, while "12a" throws and is reported with
                                            // the offending text.
                                            Convert.ToDecimal(ctr.Text);
                                        }
                                        catch (Exception)
                                        {
                                            WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_INVALID_CUSTOM_NUMBER, ctr.Text),
                                                                             WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                            ctr.Focus();
                                            return;
                                        }
                                    }
                                }                            
                        }
                    }                    
                }

                // The wait cursor stays up until a save path finishes or the duplicate-serial exit
                // restores it.
                Cursor.Current = Cursors.WaitCursor;

                Cursor.Show();

                try
                {
                                // The location id is looked up from the trimmed site and the
                                // location text as entered.
                                m_asset.LocationId = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);

                                // Each text field is trimmed and then cut to its column width: tag
                                // 30, description 255, item 31, serial 128, department 30, model
                                // 50. For example, a 35-character tag keeps only its first 30
                                // characters.
                                m_asset.AssetTag = AssetEdit.Text.Trim().Length > 30 ?
                                    AssetEdit.Text.Trim().Substring(0, 30) : AssetEdit.Text.Trim();

                                m_asset.AssetDescription = DescriptionTextLabel.Text.Trim().Length > 255 ?
                                    DescriptionTextLabel.Text.Trim().Substring(0, 255) : DescriptionTextLabel.Text.Trim();

                                m_asset.ItemNumber = ItemEdit.Text.Trim().Length > 31 ?
                                    ItemEdit.Text.Trim().Substring(0, 31) : ItemEdit.Text.Trim();

                                m_asset.SerialNumber = SNEdit.Text.Trim().Length > 128 ?
                                    SNEdit.Text.Trim().Substring(0, 128) : SNEdit.Text.Trim();

                                m_asset.Department = DeptEdit.Text.Trim().Length > 30 ?
                                    DeptEdit.Text.Trim().Substring(0, 30) : DeptEdit.Text.Trim();
                                // The checkbox is stored as the strings "T" or "F", not as a bool.
                                if (chkTransactAsWhole.Checked)
                                    m_asset.TransactAsWhole = "T";
                                else
                                    m_asset.TransactAsWhole = "F";

                                // An empty m_ParentAsset gives ParentID 0. Otherwise the parent's
                                // tag is turned into an id through WtAssetRules.GetAssetID.
                                string parent = m_ParentAsset;
                                if (parent.Length == 0)
                                    m_asset.ParentID = 0;
                                else
                                    m_asset.ParentID = WtAssetRules.GetAssetID(parent);

                                // Item, manufacturer, supplier and department ids are looked up
                                // from the trimmed text. Any exception these lookups throw is
                                // caught by the handler below and stops the save.
                                m_asset.ItemId = WtItemRules.GetItemId(ItemEdit.Text.Trim());
                                m_asset.ManufacturerId = WtPpcUtility.GetManufacturerId(ManufacturerEdit.Text.Trim());

                                m_asset.SupplierId = WtPpcUtility.GetSupplierId(SupplierEdit.Text.Trim());

                                m_asset.DepartmentId = WtPpcUtility.GetDepartmentId(DeptEdit.Text.Trim());

                m_asset.Model = ModelNoEdit.Text.Trim().Length > 50 ? ModelNoEdit.Text.Trim().Substring(0, 50) : ModelNoEdit.Text.Trim();

                // The condition id comes from the selected WtDualObject. When nothing is selected
                // it is 0, even if text was typed into the combo.
                if (cboCondition.SelectedItem != null)
                    m_asset.ConditionId = ((WtDualObject)cboCondition.SelectedItem).Id;
                else m_asset.ConditionId = 0;

                // A blank box counts as "0". Each duration is stored in whole minutes: 1 day, 2
                // hours and 30 minutes gives 1×1440 + 2×60 + 30 = 1590.
                decimal day = Convert.ToDecimal(CheckOutLengthDayEdit.Text.Trim() == "" ? "0" : CheckOutLengthDayEdit.Text.Trim());
                decimal hour = Convert.ToDecimal(CheckOutLengthHourEdit.Text.Trim() == "" ? "0" : CheckOutLengthHourEdit.Text.Trim());
                decimal minute = Convert.ToDecimal(CheckOutLengthMinuteEdit.Text.Trim() == "" ? "0" : CheckOutLengthMinuteEdit.Text.Trim());
                // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
                // the even one, so 0.5 hour plus 0.25 minute (30.25) gives 30. A total beyond the
                // int range throws OverflowException, which the catch below reports.
                m_asset.CheckOutDuration = Convert.ToInt32(day * 60 * 24 + hour * 60 + minute);
                decimal leadday = Convert.ToDecimal(LeadTimeDayEdit.Text.Trim() == "" ? "0" : LeadTimeDayEdit.Text.Trim());
                decimal leadhour = Convert.ToDecimal(LeadTimeHourEdit.Text.Trim() == "" ? "0" : LeadTimeHourEdit.Text.Trim());
                decimal leadminute = Convert.ToDecimal(LeadTimeMinuteEdit.Text.Trim() == "" ? "0" : LeadTimeMinuteEdit.Text.Trim());
                // Lead time uses the same day/hour/minute arithmetic, so 2 days and 0 hours and
                // minutes gives 2880.
                m_asset.LeadTime = Convert.ToInt32(leadday * 60 * 24 + leadhour * 60 + leadminute);
                
                // HasPicture is set to "1" only when pictures exist. With none, the value already
                // in m_asset is left as it was.
                if (ctrlCapPict.ListPictures.Count > 0)
                    m_asset.HasPicture = "1";

                // Custom values are copied only from controls that sit directly on the three
                // custom pages. A custom control that is not among those page controls leaves its
                // m_asset property unchanged.
                foreach (Control c in tabControl1.Controls)
                {
                    if (c.Equals(tpCustom1) || c.Equals(tpCustom2) || c.Equals(tpCustom3))
                    {
                        foreach (Control ctr in c.Controls)
                        {
                            // Date values are copied as they stand. A value of DateTime.MinValue,
                            // which the required-field check treats as empty, is copied like any
                            // other.
                            if (ctr.Equals(usrdefdate1))
                            {
                                m_asset.Usrdefdate1 = usrdefdate1.Value;
                            }
                            else if (ctr.Equals(usrdefdate2))
                            {
                                m_asset.Usrdefdate2 = usrdefdate2.Value;
                            }
                            else if (ctr.Equals(usrdefdate3))
                            {
                                m_asset.Usrdefdate3 = usrdefdate3.Value;
                            }
                            else if (ctr.Equals(usrdefdate4))
                            {
                                m_asset.Usrdefdate4 = usrdefdate4.Value;
                            }
                            else if (ctr.Equals(usrdefdate5))
                            {
                                m_asset.Usrdefdate5 = usrdefdate5.Value;
                            }
                            else if (ctr.Equals(usrdefnumber1))
                            {
                                // A blank number box stores 0. Otherwise the text was already
                                // parsed successfully by the check loop above, so this conversion
                                // uses the same culture and sees the same text.
                                if (usrdefnumber1.Text.Trim().Length == 0)
                                {
                                    m_asset.Usrdefnumber1 = 0;
                                }
                                else
                                {
                                    m_asset.Usrdefnumber1 = Convert.ToDecimal(usrdefnumber1.Text);
                                }
                            }
                            else if (ctr.Equals(usrdefnumber2))
                            {
                                if (usrdefnumber2.Text.Trim().Length == 0)
                                {
                                    m_asset.Usrdefnumber2 = 0;
                                }
                                else
                                {
                                    m_asset.Usrdefnumber2 = Convert.ToDecimal(usrdefnumber2.Text);
                                }                         
                                              
                            }
                            else if (ctr.Equals(usrdefnumber3))
                            {
                                if (usrdefnumber3.Text.Trim().Length == 0)
                                {
                                    m_asset.Usrdefnumber3 = 0;
                                }
                                else
                                {
                                    m_asset.Usrdefnumber3 = Convert.ToDecimal(usrdefnumber3.Text);
                                }                            
                            }
                            else if (ctr.Equals(usrdefnumber4))
                            {
                                if (usrdefnumber4.Text.Trim().Length == 0)
                                {
                                    m_asset.Usrdefnumber4 = 0;
                                }
                                else
                                {
                                    m_asset.Usrdefnumber4 = Convert.ToDecimal(usrdefnumber4.Text);
                                }
                            }
                            else if (ctr.Equals(usrdefnumber5))
                            {
                                if (usrdefnumber5.Text.Trim().Length == 0)
                                {
                                    m_asset.Usrdefnumber5 = 0;
                                }
                                else
                                {
                                    m_asset.Usrdefnumber5 = Convert.ToDecimal(usrdefnumber5.Text);
                                } 
                            }
                            else if (ctr.Equals(usrdeftext1))
                            {
                                // Custom text values are copied untrimmed and uncut, unlike the
                                // main fields above.
                                m_asset.Usrdeftext1 = usrdeftext1.Text;
                            }
                            else if (ctr.Equals(usrdeftext2))
                            {
                                m_asset.Usrdeftext2 = usrdeftext2.Text;
                            }
                            else if (ctr.Equals(usrdeftext3))
                            {
                                m_asset.Usrdeftext3 = usrdeftext3.Text;
                            }
                            else if (ctr.Equals(usrdeftext4))
                            {
                                m_asset.Usrdeftext4 = usrdeftext4.Text;
                            }
                            else if (ctr.Equals(usrdeftext5))
                            {
                                m_asset.Usrdeftext5 = usrdeftext5.Text;
                            }
                            else if (ctr.Equals(usrdeftext6))
                            {
                                m_asset.Usrdeftext6 = usrdeftext6.Text;
                            }
                            else if (ctr.Equals(usrdeftext7))
                            {
                                m_asset.Usrdeftext7 = usrdeftext7.Text;
                            }
                            else if (ctr.Equals(usrdeftext8))
                            {
                                m_asset.Usrdeftext8 = usrdeftext8.Text;
                            }
                            else if (ctr.Equals(usrdeftext9))
                            {
                                m_asset.Usrdeftext9 = usrdeftext9.Text;
                            }
                            else if (ctr.Equals(usrdeftext10))
                            {
                                m_asset.Usrdeftext10 = usrdeftext10.Text;
                            }
                        }
                    }
                }

                }
                catch (Exception err)
                {
                    // Any exception raised while filling m_asset (a lookup, a conversion or an
                    // overflow) is logged in full and its message shown. Returning here means no
                    // rules object is built and nothing is saved.
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "EditAsset.ClickOKButton.assign value: " + err.ToString());
                    WtMobileUtility.HandleException(err.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    return;
                }                
                // m_bDuplicateSN is set as the serial box loses focus with another asset's serial
                // (the user is told then) and cleared with a new or empty one. When set, the save is
                // dropped silently and only the cursor is restored. An edited asset's rules start
                // from its stored children, so UpdateAsset can tell which ones were unlinked.
                WtAssetRules rul = new WtAssetRules(m_asset, m_nAction != (int)Action.Edit);

                if (m_bDuplicateSN)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    return;
                }

                // Value 3 creates a new asset and 1 updates the current one. Any other value saves
                // nothing, but still clears m_bDirty and restores the cursor.
                if (m_nAction == 3)
                {
                    CreateNewAsset(rul);
                }
                else if (m_nAction == 1)
                {
                    UpdateAsset(rul);
                }
                // m_bDirty is cleared once a create or update has been attempted, so a later Close
                // does not ask about discarding changes.
                m_bDirty = false;

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            
            #endregion
            
            #region Private Methods

            /// <summary>
            /// Checks the custom fields in a fixed order: text 1–10, then number 1–5, then date
            /// 1–5. It stops at the first failure, whose message and focus IsCustomFieldsValid has
            /// already handled.
            /// </summary>
            private bool CustomFieldsValid()
            {
                if (!IsCustomFieldsValid(usrdeftext1Label, usrdeftext1))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext2Label, usrdeftext2))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext3Label, usrdeftext3))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext4Label, usrdeftext4))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext5Label, usrdeftext5))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext6Label, usrdeftext6))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext7Label, usrdeftext7))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext8Label, usrdeftext8))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext9Label, usrdeftext9))
                    return false;
                if (!IsCustomFieldsValid(usrdeftext10Label, usrdeftext10))
                    return false;

                if (!IsCustomFieldsValid(usrdefnumber1Label, usrdefnumber1))
                    return false;
                if (!IsCustomFieldsValid(usrdefnumber2Label, usrdefnumber2))
                    return false;
                if (!IsCustomFieldsValid(usrdefnumber3Label, usrdefnumber3))
                    return false;
                if (!IsCustomFieldsValid(usrdefnumber4Label, usrdefnumber4))
                    return false;
                if (!IsCustomFieldsValid(usrdefnumber5Label, usrdefnumber5))
                    return false;

                if (!IsCustomFieldsValid(usrdefdate1Label, usrdefdate1))
                    return false;
                if (!IsCustomFieldsValid(usrdefdate2Label, usrdefdate2))
                    return false;
                if (!IsCustomFieldsValid(usrdefdate3Label, usrdefdate3))
                    return false;
                if (!IsCustomFieldsValid(usrdefdate4Label, usrdefdate4))
                    return false;
                if (!IsCustomFieldsValid(usrdefdate5Label, usrdefdate5))
                    return false;

                return true;
            }
            
             /// <summary>
             /// Returns false, after showing the required-field message with the label's text and
             /// focusing the edit control, only when the control is visible, required and empty.
             /// Every other case returns true.
             /// </summary>
             private bool IsCustomFieldsValid(Control ctrLabel, Control ctrEdit)
             {
                 bool bFlag = true;
                 
                 // Controls whose Name is not in m_visible_customControl_name are never required,
                 // however their label is tagged.
                 if (m_visible_customControl_name.Contains(ctrEdit.Name))
                 {
                     // A custom field is required when its label's Tag reads "T" or "1". The main
                     // fields in CommitForm accept only "T".
                     if (ctrLabel.Tag.ToString() == "T" || ctrLabel.Tag.ToString() == "1")
                     {
                         if (ctrEdit is Pelmevia.Mobile.CustomControl.DateTimePicker)
                         {
                             // For the date picker control, emptiness means a Value of
                             // DateTime.MinValue. For every other control it means text that is
                             // blank after trimming.
                             if (((Pelmevia.Mobile.CustomControl.DateTimePicker)ctrEdit).Value == DateTime.MinValue)
                             {
                                 bFlag = false;
                             }
                         }
                         else if (ctrEdit.Text.Trim() == "")
                         {
                             bFlag = false;
                         }
                     }
                 }

                 if (!bFlag)
                 {
                     WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED, ctrLabel.Text),
                                                         WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                     ctrEdit.Focus();
                 }

                 return bFlag;
             }

            /// <summary>
            /// Saves a new asset under the id from WtPpcUtility.NextAssetID. On success it records
            /// the new id, resets the form for the next entry and leaves it open.
            /// </summary>
            private void CreateNewAsset(WtAssetRules rul)
            {
                // The child list is rebuilt from the tags shown in listviewContains, so whatever
                // the rules object held before is discarded.
                rul.m_ChildList.Clear();
                for (int i = 0; i < listviewContains.Items.Count; i++)
                {
                    string strChildTag = listviewContains.Items[i].Text;
                    rul.m_ChildList.Add(strChildTag);
                }

                string msg = string.Empty;
                // The id is read once and passed to all three saves, so the pictures, dynamic
                // fields and record share it. Because && short-circuits, a false result from
                // SavePicture or SaveDynamicFields skips every later save.
                int NextAssetID = WtPpcUtility.NextAssetID;
                //Create a new asset
                if (SavePicture(NextAssetID, rul) && SaveDynamicFields(NextAssetID) && rul.CreateNew(NextAssetID, ref msg))
                {
                    // The new asset's id is looked up again by its trimmed tag and added to
                    // m_AssetLists.
                    int iAssetId = WtAssetRules.GetAssetID(AssetEdit.Text.Trim());
                    m_AssetLists.Add(iAssetId);
                    //Keep the site population always as the default site            
                    if (WtPpcUtility.DefaultFromSite != SiteEdit.Text.Trim())
                    {
                        WtPpcUtility.DefaultFromSite = SiteEdit.Text.Trim();
                    }
                    // Clearing the fields and replacing m_asset with a new WtAsset means the next
                    // OK builds its asset from an empty object rather than from the one just
                    // saved.
                    ResetFields();
                    m_asset = null;
                    m_asset = new WtAsset();
                    
                    // Every successful create or update reports the commit to WtUploadChecker.
                    WtUploadChecker.EditAssetHasBeenCommitted();

                }
                else
                {
                    // On failure the fields and m_asset keep their values, so the user can correct
                    // the entry and press OK again.
                    WtMobileUtility.HandleException(msg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }

            }

            /// <summary>
            /// Saves changes to the existing asset under m_asset.AssetId and then closes the form
            /// with OK.
            /// </summary>
            private void UpdateAsset(WtAssetRules rul)
            {
                // Before the rebuild, m_ChildList still holds the children the rules object
                // started with. Those are copied to the removed list, the child list is refilled
                // from the list view, and each tag still shown is struck off the removed list. For
                // example, stored A, B, C and shown B, D gives children B, D and removed A, C.
                rul.m_RemovedChildList.Clear();
                for (int i = 0; i < rul.m_ChildList.Count; i++)
                {
                    rul.m_RemovedChildList.Add(rul.m_ChildList[i]);
                }
                rul.m_ChildList.Clear();
                
                for (int i = 0; i < listviewContains.Items.Count; i++)
                {
                    string strChildTag = listviewContains.Items[i].Text;
                    rul.m_ChildList.Add(strChildTag);
                    if (rul.m_RemovedChildList.Contains(strChildTag))
                    {
                        rul.m_RemovedChildList.Remove(strChildTag);
                    }
                }

                string msg = string.Empty;
                              
                WtMobileUtility.GetDeviceMemory("Before updating asset");
                // The same short-circuit order as in a create applies: pictures first, then
                // dynamic fields, then the record update.
                if (SavePicture(m_asset.AssetId, rul) && SaveDynamicFields(m_asset.AssetId) && rul.Update(ref msg))
                {                  

                    // Unlike a create, the default site is compared with and set to the untrimmed
                    // site text.
                    if (WtPpcUtility.DefaultFromSite != SiteEdit.Text)
                    {
                        WtPpcUtility.DefaultFromSite = SiteEdit.Text;
                    }
                    WtUploadChecker.EditAssetHasBeenCommitted();
                }
                else
                {
                    WtMobileUtility.HandleException(msg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
                WtMobileUtility.GetDeviceMemory("End updating asset");
                // The form closes with OK after either branch, including after the error message
                // from a failed update.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            /// <summary>
            /// Moves focus to the Close button and sets m_bButtonClicked before deciding whether to
            /// ask about unsaved changes.
            /// </summary>
            private void CloseButton_Click(object sender, EventArgs e)
            {
                this.CloseButton.Focus();
                m_bButtonClicked = true;
                if (m_bDirty)
                {
                    // The second button (No) is the default, so pressing Enter keeps the changes
                    // and leaves the form open.
                    DialogResult dial = MessageBox.Show("You have made changes, are you sure you want to discard those changes?",
                                                        "Reminder",
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Exclamation,
                                                        MessageBoxDefaultButton.Button2);
                    if (dial == DialogResult.Yes)
                    {
                        // Discarding closes the form with Cancel through ClickCancelButton, then
                        // tells the picture control to clean up its pictures.
                        ClickCancelButton();
                        ctrlCapPict.CleanUpPictures();
                        return;
                    }
                    else
                    {
                        // Choosing No clears the flag and returns with the form still open and its
                        // edits intact.
                        m_bButtonClicked = false;
                        return;
                    }
                }
                else
                {
                    // With no unsaved changes, the form closes and the pictures are cleaned up
                    // without asking.
                    ClickCancelButton();
                    ctrlCapPict.CleanUpPictures();
                }
                m_bButtonClicked = false;
            }

            #endregion


            #region Override Base Methods

            /// <summary>
            /// Sets Cancel as the form's result and closes it. Both paths of the Close button that
            /// discard changes go through here.
            /// </summary>
            protected override void ClickCancelButton()
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }

            #endregion
    }
    #endregion
}
