/*
 * Fills the asset editing form when it opens and pulls the custom field values it needs from the
 * custom_values table. EditAsset_Load first checks the user's right to create an asset, then sets
 * up controls, labels, icons and the condition list, and fills the fields from m_asset for Edit
 * and Copy or from stored defaults for New. Next it applies the user's rights to buttons and
 * fields and chooses the starting field. The m_DataValid flags and the m_s…DefaultValue,
 * m_alUserdefText…Values and m_alDynamicValues members are form state that these methods fill.
 * Other parts of the form read that state later.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;



namespace Pelmevia.Mobile.PPC.Asset
{
	public partial class EditAsset : ScannableBaseForm
	{
		#region Event Handlers
		
        // F_EQP_022 - Add Asset to Existing Asset Type
        // F_EQP_024
        // F_EQP_059  Edit Asset Details 
        // F_EQP_087  Add Child Asset (from Portable)
        // F_EQP_093  Remove Child Asset (from Portable)
        // F_EQP_139  Retire an Asset  
        // F_EQP_140  Reinstate RETIRED Asset (from Portable)
        private void EditAsset_Load(object sender, EventArgs e)
        {
            // Set for the whole load so change and validation handlers can tell that fields are
            // being filled by code rather than typed by the user; it is cleared at the end of
            // this method, or when filling the form fails.
            this.m_bLoading = true;            

            // A New request from a user without the CanNewAsset right stops here: a warning is
            // shown, the form is closed, and none of the setup below runs. The else branch holds
            // the whole normal load path.
            if ((m_nAction == (int)Action.New && false == WtPpcUtility.UserLoggedOn.CanNewAsset))
            {
                MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_ASSET_ERROR,
                                WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            else
            {
                // Any failure while filling the form is logged and shown, then the form is closed
                // and the method returns early, which skips the button, focus and permission
                // settings after this block.
                try
                {
                    // :: UT01 NA
                    this.InitializeOtherControls();                    
                    // These two setup calls run before any field is filled, so the controls they
                    // prepare already exist when the values below are written into them.
                    this.AddVisibleCustomControls();

                    // Initialize the m_DataValid structure

                    m_DataValid.AssetValid = false;
                    // All seven validity flags start false for every action. The Edit and Copy
                    // branch sets Asset, Site, Location and Department to true once those values
                    // are loaded. ItemValid, ManufacturerValid and SupplierValid are not set to
                    // true anywhere in this method.
                    m_DataValid.ItemValid = false;
                    m_DataValid.SiteValid = false;
                    m_DataValid.LocationValid = false;
                    m_DataValid.DepartmentValid = false;
                    m_DataValid.ManufacturerValid = false;
                    m_DataValid.SupplierValid = false;

                    // Runs the shared form setup before the control array and language strings are
                    // loaded.
                    WtMobileUtility.InitializeForm(this);

                    // Initialize the control array
                    this.InitializeControlArray();

                    // Display Language strings

                    this.LoadLanguageStrings();

                    // Icons and the condition combo are loaded before any field is filled, so
                    // SelectConditionCombo further down can pick an entry that is already in the
                    // list.
                    this.LoadIcons();

                    // The condition list has to be filled here, before the Edit and Copy branch
                    // selects the asset's condition in it.
                    this.LoadConditionCombo();

                    // Linking

                    if (false == WtPpcUtility.LinkingOn)
                    {
                        // With linking turned off, the Linking tab page is taken out of the tab
                        // control. Every later step that touches linking also checks LinkingOn.
                        this.tabControl1.Controls.Remove(this.tpLinking);
                    }

                    if (m_nAction == (int)Action.New) // :: UT01 04
                    {
                        // For a new asset the transact-as-whole box starts checked. The default
                        // values are read first, because FillCustomTextCtrlsWithDefaultValue
                        // copies from the fields that GetCustomTextCtrlsDefaultValue sets.
                        this.chkTransactAsWhole.Checked = true;
                        this.GetCustomTextCtrlsDefaultValue();
                        this.FillCustomTextCtrlsWithDefaultValue();
                    }
                    // :: UT01 : START 25
                    if (m_nAction == (int)Action.Edit || m_nAction == (int)Action.Copy)
                    {
                        // Edit and Copy both fill the form from m_asset in the same way, including
                        // the asset tag.
                        this.AssetEdit.Text = m_asset.AssetTag;
                        this.DescriptionTextLabel.Text = m_asset.AssetDescription;
                        // The header label is the asset label's text, two spaces, then the tag.
                        // For example, "Asset" and "A100" give "Asset  A100".
                        this.lblAssetTag.Text = this.AssetLabel.Text + "  " + this.AssetEdit.Text; ;
                        m_DataValid.AssetValid = true;

                        // The item number is written as text, and then the lost-focus handler is
                        // called directly with null arguments. The loaded item therefore goes
                        // through the same handler that runs when a user leaves the field.
                        this.ItemEdit.Text = m_asset.ItemNumber.ToString();
                        this.ItemEdit_LostFocus(null, null);

                        string loc = string.Empty;
                        string site = string.Empty;
                        // The location id is turned into location and site names through the ref
                        // arguments. The two fields and their validity flags are set only when
                        // GetLocation returns true; otherwise they keep their earlier state.
                        if (WtPpcUtility.GetLocation(m_asset.LocationId, ref loc, ref site))
                        {
                            this.LocationEdit.Text = loc;
                            this.SiteEdit.Text = site;
                            m_DataValid.SiteValid = true;
                            m_DataValid.LocationValid = true;
                        }

                        // Serial number and department are copied as they are. DepartmentValid is
                        // set to true without any lookup.
                        this.SNEdit.Text = m_asset.SerialNumber;
                        this.DeptEdit.Text = m_asset.Department;

                        m_DataValid.DepartmentValid = true;
                        // Selects the asset's condition in the combo that LoadConditionCombo
                        // filled above.
                        this.SelectConditionCombo(m_asset.ConditionId);

                        // Check if we have linking Module

                        if (WtPpcUtility.LinkingOn)
                        {
                            // The stored TransactAsWhole value goes through ConvertToBoolean
                            // before it sets the check box, and it replaces the default used for
                            // New.
                            this.chkTransactAsWhole.Checked = WtMobileUtility.ConvertToBoolean(m_asset.TransactAsWhole);

                            // load the parent asset in the Linking Tab.

                            if (m_asset.ParentID == 0)
                            {
                                // A ParentID of 0 means the asset has no parent, so the parent
                                // field is cleared.
                                this.ParentEdit.Text = "";
                            }
                            else
                            {
                                try
                                {
                                    // The parent's tag is stored in m_ParentAsset as well as
                                    // shown. If the lookup throws, only a message is shown:
                                    // m_ParentAsset keeps its earlier value and the load goes on.
                                    WtAsset dad = WtAssetRules.GetAsset(m_asset.ParentID);
                                    this.ParentEdit.Text = dad.AssetTag;
                                    m_ParentAsset = dad.AssetTag;
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_LOAD_PARENT, this.Text);
                                }
                            }
                            // Display the contain assets.

                            ArrayList children = new ArrayList();
                            // AssetHasChild fills the list with child asset tags. Each tag is
                            // looked up again to get its description for the Contains list. These
                            // lookups are not wrapped locally, so an error in any of them reaches
                            // the outer catch, which closes the form.
                            if (WtAssetRules.AssetHasChild(m_asset.AssetTag, ref children))
                            {
                                for (int i = 0; i < children.Count; i++)
                                {
                                    string sAssetTag = (string)children[i];
                                    WtAsset asset = WtAssetRules.GetAsset(sAssetTag);

                                    // Each row shows the child's tag, with its description in the
                                    // first sub-item column.
                                    ListViewItem lvi = new ListViewItem();
                                    lvi.Text = asset.AssetTag;
                                    lvi.SubItems.Add(asset.AssetDescription);
                                    this.listviewContains.Items.Add(lvi);
                                }
                            }
                        }                                               

                        // Custom 1, Custom 2 and Custom 3
                        foreach (Control ctrlTabPage in this.tabControl1.Controls)
                        {
                            // Only controls that sit directly on one of the three custom tab pages
                            // are filled. A user-defined field placed on another page, or nested
                            // inside another container, is left as it is.
                            if (ctrlTabPage == tpCustom1 ||
                                ctrlTabPage == tpCustom2 ||
                                ctrlTabPage == tpCustom3)
                            {
                                foreach (Control c in ctrlTabPage.Controls)
                                {
                                    if (c == usrdefdate1)
                                    {
                                        // The five date fields take the asset's date values as
                                        // they are, with no conversion.
                                        this.usrdefdate1.Value = m_asset.Usrdefdate1;
                                    }
                                    if (c == usrdefdate2)
                                    {
                                        this.usrdefdate2.Value = m_asset.Usrdefdate2;
                                    }
                                    if (c == usrdefdate3)
                                    {
                                        this.usrdefdate3.Value = m_asset.Usrdefdate3;
                                    }
                                    if (c == usrdefdate4)
                                    {
                                        this.usrdefdate4.Value = m_asset.Usrdefdate4;
                                    }
                                    if (c == usrdefdate5)
                                    {
                                        this.usrdefdate5.Value = m_asset.Usrdefdate5;
                                    }
                                    // Number fields are rounded to WtPpcUtility.DecimalPlaces with
                                    // Decimal.Round, which rounds a midpoint to the even digit.
                                    // With 2 places, 12.345 shows as "12.34" and 12.355 as
                                    // "12.36".
                                    if (c == usrdefnumber1) { this.usrdefnumber1.Text = Decimal.Round(m_asset.Usrdefnumber1, WtPpcUtility.DecimalPlaces).ToString(); }
                                    if (c == usrdefnumber2) { this.usrdefnumber2.Text = Decimal.Round(m_asset.Usrdefnumber2, WtPpcUtility.DecimalPlaces).ToString(); }
                                    if (c == usrdefnumber3) { this.usrdefnumber3.Text = Decimal.Round(m_asset.Usrdefnumber3, WtPpcUtility.DecimalPlaces).ToString(); }
                                    if (c == usrdefnumber4) { this.usrdefnumber4.Text = Decimal.Round(m_asset.Usrdefnumber4, WtPpcUtility.DecimalPlaces).ToString(); }
                                    if (c == usrdefnumber5) { this.usrdefnumber5.Text = Decimal.Round(m_asset.Usrdefnumber5, WtPpcUtility.DecimalPlaces).ToString(); }
                                    // The ten text fields are copied unchanged, so any defaults
                                    // are not applied for Edit or Copy.
                                    if (c == usrdeftext1) { this.usrdeftext1.Text = m_asset.Usrdeftext1; }
                                    if (c == usrdeftext2) { this.usrdeftext2.Text = m_asset.Usrdeftext2; }
                                    if (c == usrdeftext3) { this.usrdeftext3.Text = m_asset.Usrdeftext3; }
                                    if (c == usrdeftext4) { this.usrdeftext4.Text = m_asset.Usrdeftext4; }
                                    if (c == usrdeftext5) { this.usrdeftext5.Text = m_asset.Usrdeftext5; }
                                    if (c == usrdeftext6) { this.usrdeftext6.Text = m_asset.Usrdeftext6; }
                                    if (c == usrdeftext7) { this.usrdeftext7.Text = m_asset.Usrdeftext7; }
                                    if (c == usrdeftext8) { this.usrdeftext8.Text = m_asset.Usrdeftext8; }
                                    if (c == usrdeftext9) { this.usrdeftext9.Text = m_asset.Usrdeftext9; }
                                    if (c == usrdeftext10) { this.usrdeftext10.Text = m_asset.Usrdeftext10; }
                                }
                            }
                        }
                        
                        //5908 : START  
                        LoadPictures(m_asset);
                        // If pictures were loaded but none is selected yet (the index is below 0),
                        // the first one is selected before it is shown. With no pictures,
                        // ShowCurrentPicture runs with the index unchanged.
                        if (ctrlCapPict.ListPictures.Count > 0 && ctrlCapPict.CurrentPicIndex < 0)
                        {
                            ctrlCapPict.CurrentPicIndex = 0;
                        }
                        // The picture control is asked to show its current picture after the
                        // picture list and index have been set.
                        ctrlCapPict.ShowCurrentPicture();
                        //5908 : END

                    }
                    // :: UT01 : END 25
                    this.ModelNoEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    // Together with the model number field just above, the asset type fields
                    // (manufacturer, supplier, checkout length and lead time) are read-only unless
                    // EditAssetTypeFields is set. This applies to every action, including New.
                    this.ManufacturerEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.SupplierEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.CheckOutLengthDayEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.CheckOutLengthHourEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.CheckOutLengthMinuteEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.LeadTimeDayEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.LeadTimeHourEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                    this.LeadTimeMinuteEdit.ReadOnly = !WtPpcUtility.EditAssetTypeFields;
                }
                catch (Exception ex)
                {
                    // The full exception text, with its stack trace, goes to the log, while the
                    // user is shown only the message. m_bLoading is cleared here because the
                    // return skips the reset at the end of the method.
                    PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset_Load(): " + ex.ToString());
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    this.m_bLoading = false;
                    this.Close();
                    return;
                }
            }
            // :: UT01 NA
            this.PrintButton.Enabled = WtPpcUtility.CanPrintLabels();
            // OK is enabled if the user may either create or edit assets. For Edit without the
            // edit right, it is hidden further down.
            this.OKButton.Enabled = WtPpcUtility.UserLoggedOn.CanNewAsset || WtPpcUtility.UserLoggedOn.CanEditAsset;
            // :: UT01 NA
            if (m_nAction == (int)Action.Edit || m_nAction == (int)Action.Copy)
            {
                    // For Edit and Copy, the site and location fields and their labels are enabled
                    // only for users with the CanMove right. For New they keep their designer
                    // state.
                    this.SiteInfoLabel.Enabled = WtPpcUtility.UserLoggedOn.CanMove;
                    this.SiteEdit.Enabled = WtPpcUtility.UserLoggedOn.CanMove;
                    this.LocationInfoLabel.Enabled = WtPpcUtility.UserLoggedOn.CanMove;
                    this.LocationEdit.Enabled = WtPpcUtility.UserLoggedOn.CanMove;

                    // The Main tab is selected for Edit and Copy, whichever tab was active before.
                    this.AssetEdit.Focus();
                    this.tabControl1.SelectedIndex = (int)TabPageNum.Main;
            }
            else // :: UT01 NA
            {
                // A non-empty default site is written into the site field and passed to the site
                // validation handler directly. Focus then moves to location, and gnCurrentControl
                // is set to match it. With no default site, the user starts at the site field.
                if (WtPpcUtility.DefaultFromSite.Length > 0)
                {
                    this.SiteEdit.Text = WtPpcUtility.DefaultFromSite;
                    SiteEdit_Validating(null, null);
                    this.gnCurrentControl = (int)ControlIndex.LocationEdit;
                    this.LocationEdit.Focus();
                }
                else
                {
                    this.SiteEdit.Focus();
                }
                // This function may be called more than once!
                DynamicFields(null);
                // A new asset also opens on the Main tab, after the dynamic fields are built.
                this.tabControl1.SelectedIndex = (int)TabPageNum.Main;
            }

            // :: enhancement 7389 - BEG
            if (m_nAction == (int)Action.Edit && false == WtPpcUtility.UserLoggedOn.CanEditAsset) // :: enhancement 7389 - END
            {
                // For Edit without the edit right, saving is hidden, linking buttons are disabled,
                // and the form's whole control collection is passed to DisableControl. Copy and
                // New are not affected by this check.
                this.OKButton.Visible = false;
                this.btnLink.Enabled = false;
                this.btnUnlink.Enabled = false;
                DisableControl(this.Controls);
            }
            // Runs last, so the asset field holds focus when the form opens whichever field was
            // focused above. m_bLoading is then cleared, so handlers treat later changes as user
            // input.
            this.AssetEdit.Focus();
            this.m_bLoading = false;
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        // F_EQP_022 - Add Asset to Existing Asset Type
        private void GetCustomTextCtrlsDefaultValue()
        {
            // Reads the default value for each user-defined text field of the form. Any error is
            // logged with its message only, and fields already set before the error keep their
            // values.
            try
            {
                WtSqlSelect sel = new WtSqlSelect();
                sel.AddFromTable("custom_values");
                sel.AddSelectColumn("custom_field");
                sel.AddSelectColumn("custom_value");
                sel.AddWhereCriteria("form_id", "=", 27);
                // "default" is a reserved SQL word, so the column is written in brackets. Rows
                // whose custom_field is "DCF" are excluded; those belong to
                // LoadDynamicCtrlPredefinedValues.
                sel.AddWhereCriteria("[default]", "=", "1", false);
                sel.AddWhereCriteria("custom_field", "<>", "DCF");

                WtSqlResults res = sel.ExecuteSql();
                // Each row is matched by field name to one of the ten default-value members. Names
                // outside usrdeftext1 to usrdeftext10 are ignored. If two rows name the same
                // field, the later row's value wins.
                for (int i = 0; i < res.RowCount; ++i)
                {
                    string sCtrlName = res.GetValueAsString("custom_field", i);
                    string sDefaultValue = res.GetValueAsString("custom_value", i);
                    if (sCtrlName == "usrdeftext1")
                    {
                        m_sUsrdefText1DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext2")
                    {
                        m_sUsrdefText2DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext3")
                    {
                        m_sUsrdefText3DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext4")
                    {
                        m_sUsrdefText4DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext5")
                    {
                        m_sUsrdefText5DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext6")
                    {
                        m_sUsrdefText6DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext7")
                    {
                        m_sUsrdefText7DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext8")
                    {
                        m_sUsrdefText8DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext9")
                    {
                        m_sUsrdefText9DefaultValue = sDefaultValue;
                    }
                    else if (sCtrlName == "usrdeftext10")
                    {
                        m_sUsrdefText10DefaultValue = sDefaultValue;
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset.GetCustomTextCtrlsDefaultValue(): " + ex.Message);
            }
        }

        // F_EQP_022 - Add Asset to Existing Asset Type
        private void FillCustomTextCtrlsWithDefaultValue()
        {
            // Copies the stored defaults into the user-defined text fields. It uses the same
            // tab-page search as the Edit and Copy fill, so only fields directly on the three
            // custom pages are considered.
            foreach (Control ctrlTabPage in this.tabControl1.Controls)
            {
                if (ctrlTabPage == tpCustom1 ||
                    ctrlTabPage == tpCustom2 ||
                    ctrlTabPage == tpCustom3)
                {
                    foreach (Control c in ctrlTabPage.Controls)
                    {
                        // Read-only fields are skipped and keep their current text. An editable
                        // field with no default row gets whatever its default member already
                        // holds.
                        if (c == usrdeftext1 && !usrdeftext1.ReadOnly)
                        {
                            this.usrdeftext1.Text = m_sUsrdefText1DefaultValue;
                        }
                        if (c == usrdeftext2 && !usrdeftext2.ReadOnly)
                        {
                            this.usrdeftext2.Text = m_sUsrdefText2DefaultValue;
                        }
                        if (c == usrdeftext3 && !usrdeftext3.ReadOnly)
                        {
                            this.usrdeftext3.Text = m_sUsrdefText3DefaultValue;
                        }
                        if (c == usrdeftext4 && !usrdeftext4.ReadOnly)
                        {
                            this.usrdeftext4.Text = m_sUsrdefText4DefaultValue;
                        }
                        if (c == usrdeftext5 && !usrdeftext5.ReadOnly)
                        {
                            this.usrdeftext5.Text = m_sUsrdefText5DefaultValue;
                        }
                        if (c == usrdeftext6 && !usrdeftext6.ReadOnly)
                        {
                            this.usrdeftext6.Text = m_sUsrdefText6DefaultValue;
                        }
                        if (c == usrdeftext7 && !usrdeftext7.ReadOnly)
                        {
                            this.usrdeftext7.Text = m_sUsrdefText7DefaultValue;
                        }
                        if (c == usrdeftext8 && !usrdeftext8.ReadOnly)
                        {
                            this.usrdeftext8.Text = m_sUsrdefText8DefaultValue;
                        }
                        if (c == usrdeftext9 && !usrdeftext9.ReadOnly)
                        {
                            this.usrdeftext9.Text = m_sUsrdefText9DefaultValue;
                        }
                        if (c == usrdeftext10 && !usrdeftext10.ReadOnly)
                        {
                            this.usrdeftext10.Text = m_sUsrdefText10DefaultValue;
                        }
                    }
                }
            }
        }

        // F_EQP_023 - Populate Combo box with predefined user Defined values
        private void LoadCustomTextCtrlsPredefinedValues(string sCtrlName)
        {
            // Loads the ordered list of allowed values for one user-defined text field, named by
            // sCtrlName, into the matching list member. Errors are only logged.
            try
            {
                WtSqlSelect sel = new WtSqlSelect();
                sel.AddFromTable("custom_values");
                sel.AddSelectColumn("custom_value");
                sel.AddWhereCriteria("form_id", "=", 27);
                sel.AddWhereCriteria("custom_field", "=", sCtrlName);
                // The rows are sorted by the bracketed order column, so values are added to the
                // list in that order.
                sel.SetOrderBy("[order]");

                WtSqlResults res = sel.ExecuteSql();
                // Values are appended, not replaced, so a second call for the same name adds its
                // rows again. The loaded flag is set to true only when at least one row comes
                // back; with no rows it keeps its earlier value. An unknown name adds nothing.
                for (int i = 0; i < res.RowCount; ++i)
                {
                    string sValue = res.GetValueAsString("custom_value", i);
                    if (sCtrlName == "usrdeftext1")
                    {
                        m_bUsrdefText1ValuesLoaded = true;
                        m_alUserdefText1Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext2")
                    {
                        m_bUsrdefText2ValuesLoaded = true;
                        m_alUserdefText2Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext3")
                    {
                        m_bUsrdefText3ValuesLoaded = true;
                        m_alUserdefText3Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext4")
                    {
                        m_bUsrdefText4ValuesLoaded = true;
                        m_alUserdefText4Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext5")
                    {
                        m_bUsrdefText5ValuesLoaded = true;
                        m_alUserdefText5Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext6")
                    {
                        m_bUsrdefText6ValuesLoaded = true;
                        m_alUserdefText6Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext7")
                    {
                        m_bUsrdefText7ValuesLoaded = true;
                        m_alUserdefText7Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext8")
                    {
                        m_bUsrdefText8ValuesLoaded = true;
                        m_alUserdefText8Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext9")
                    {
                        m_bUsrdefText9ValuesLoaded = true;
                        m_alUserdefText9Values.Add(sValue);
                    }
                    else if (sCtrlName == "usrdeftext10")
                    {
                        m_bUsrdefText10ValuesLoaded = true;
                        m_alUserdefText10Values.Add(sValue);
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset.LoadCustomTextCtrlsPredefinedValues(): " + ex.Message);
            }
        }

        // F_EQP_111 Set up list items for dynamic fields
        private void LoadDynamicCtrlPredefinedValues(string DCFID)
        {
            // Loads the value list for one dynamic field. The given id is matched against form_id,
            // and only rows with custom_field equal to "DCF" are read.
            try
            {
                // The list is replaced on every call, so it holds only the values for the most
                // recent id.
                m_alDynamicValues = new ArrayList();
                WtSqlSelect sel = new WtSqlSelect();
                sel.AddFromTable("custom_values");
                sel.AddSelectColumn("custom_value");
                sel.AddWhereCriteria("form_id", "=", DCFID);
                sel.AddWhereCriteria("custom_field", "=", "DCF");
                sel.SetOrderBy("[order]");

                WtSqlResults res = sel.ExecuteSql();
                // m_bDynamicValuesLoaded becomes true when any row is read, but it is never set
                // back to false here. After a call that returns no rows, the flag can still be
                // true from an earlier id while the list is empty.
                for (int i = 0; i < res.RowCount; ++i)
                {
                    string sValue = res.GetValueAsString("custom_value", i);
                    m_bDynamicValuesLoaded = true;
                    m_alDynamicValues.Add(sValue);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "EditAsset.LoadDynamicCtrlPredefinedValues(): " + ex.Message);
            }
        }
        #endregion
    }
}
