/*
 * Validates the asset tag, item number, site and location boxes of the asset edit form against the
 * local SQL Server CE database through WtSqlSelect queries and WtPpcUtility lookups. Each outcome
 * goes into a flag of m_DataValid, and m_bDirty is set when a value differs from the loaded
 * m_asset while m_bLoading is false. An item typed while its box has focus is handled once focus
 * leaves, in HandleItemChange, which looks the item up, offers to create a missing one through the
 * NewItem dialog and calls RetrieveItemInformation to fill the dependent fields and rebuild the
 * dynamic-field tab. Site validation checks access rights and then re-validates the location, and
 * a missing location can be created when the user holds the privilege and agrees. bInfoClicked
 * suppresses the lookups in the item, site and location handlers, and m_bButtonClicked skips the
 * item checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using System.Data.SqlServerCe;

using OpenNETCF.Windows.Forms;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Utility;



namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset : ScannableBaseForm
    {
        #region :: Event handler of asset, item, site and location textboxes ::  
        /// <summary>
        /// Checks that the typed asset tag is not already used by another asset, reporting the
        /// result through m_DataValid.AssetValid and through focus rather than by setting e.Cancel.
        /// The dirty test compares the raw, untrimmed text with the stored tag, so adding a
        /// trailing space alone marks the form dirty.
        /// </summary>
        private void AssetEdit_Validating(object sender, CancelEventArgs e)
        {
            if ((!m_bLoading) && (!m_asset.AssetTag.Equals(AssetEdit.Text)))
            {
                m_bDirty = true;
            }

            // allow empty string Asset field
            m_DataValid.AssetValid = false;    // initialize to False first
            // A blank or all-space tag runs no query, and AssetValid keeps the false it was just
            // given.
            if (AssetEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtSqlSelect select = new WtSqlSelect();
                    select.AddFromTable("assets");
                    select.AddSelectColumn("asset_id");
                    // The asset's own row is excluded, so keeping its current tag does not count
                    // as a duplicate. The tag is checked as OK saves it: trimmed, cut to 30.
                    select.AddWhereCriteria("asset_id", "<>", m_asset.AssetId);
                    select.AddWhereCriteria("asset_tag", "=", AssetEdit.Text.Trim().Length > 30 ? AssetEdit.Text.Trim().Substring(0, 30) : AssetEdit.Text.Trim());
                    WtSqlResults res = select.ExecuteSql(WtPpcUtility.cn, null);
                    // Zero rows means no other asset holds this tag, so it is accepted.
                    if (res.GetRowCount() == 0)
                    {
                        m_DataValid.AssetValid = true;
                    }
                    else
                    {
                        m_DataValid.AssetValid = false;

                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_ASSET_ALREADY_EXIST + ": " + AssetEdit.Text,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        // Selecting the whole text and refocusing lets the user retype the
                        // duplicate tag at once.
                        AssetEdit.SelectAll();
                        AssetEdit.Focus();
                    }
                }
                catch (Exception ex)
                {
                    // A failed query counts as invalid, so the tag cannot pass unchecked.
                    m_DataValid.AssetValid = false;

                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + ex.Message, 
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }


        /// <summary>
        /// Records the asset box as the current control in gnCurrentControl.
        /// </summary>
        private void AssetEdit_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = EditText.ASSET;
        }


        /// <summary>
        /// Runs the deferred item check once focus leaves the box, then clears the pending flag so
        /// a later focus loss without edits does nothing.
        /// </summary>
        private void ItemEdit_LostFocus(object sender, EventArgs e)
        {
            if (bOnItemEditLostFocusHandleChange)
            {
                HandleItemChange();
            }
            bOnItemEditLostFocusHandleChange = false;
        }


        /// <summary>
        /// While the user types, each keystroke only marks a pending change, so the lookup and any
        /// prompts run once when focus leaves instead of on every character. Text set while the box
        /// is unfocused is handled at once.
        /// </summary>
        private void ItemEdit_TextChanged(object sender, EventArgs e)
        {
            if (ItemEdit.Focused)
            {
                bOnItemEditLostFocusHandleChange = true;
            }
            else
            {
                HandleItemChange();
            }
        }


        /// <summary>
        /// Refreshes the dependent fields when the item text has changed since the last refresh,
        /// then, unless m_bButtonClicked is set, validates the item and offers to create it when it
        /// is missing. Ends by marking the form dirty when the item differs from the asset's stored
        /// item number.
        /// </summary>
        private void HandleItemChange()
        {
            // m_OriginalItem holds the item text last used for a refresh, so
            // RetrieveItemInformation runs only once per distinct value.
            if (!ItemEdit.Text.Equals(m_OriginalItem))
            {
                RetrieveItemInformation();
                m_OriginalItem = ItemEdit.Text;
            }

            if (!m_bButtonClicked)
            {
                bool bFailed = false;

                WtSqlSelect select = new WtSqlSelect();

                WtSqlResults res = null;

                // An empty item clears the dynamic-field tab and is invalid. With bInfoClicked set
                // and non-empty text, no query runs, bFailed stays false and ItemValid keeps its
                // previous value.
                if (ItemEdit.Text.Trim().Length <= 0)
                {
                    m_DataValid.ItemValid = false;

                    //	Erase all dynamic fields from the tab
                    DynamicFields(null);
                }
                else if ((!bInfoClicked) && (ItemEdit.Text.Trim().Length > 0))
                {
                    try
                    {
                        select.AddSelectColumn("item_number");
                        select.AddSelectColumn("item_description");
                        select.AddSelectColumn("class");
                        select.AddSelectColumn("category");
                        select.AddSelectColumn("model_no");
                        select.AddSelectColumn("check_out_duration");
                        select.AddSelectColumn("lead_time");

                        select.AddFromTable("items");
                        // The lookup uses the untrimmed text although the emptiness test trims it,
                        // so " A1" passes that test and is searched with its leading space. Only
                        // the row count of this query is used.
                        select.AddWhereCriteria("item_number", "=", ItemEdit.Text);
                        res = select.ExecuteSql(WtPpcUtility.cn, null);

                        if (res.GetRowCount() <= 0)
                        {
                            bFailed = true;
                        }
                        else
                        {
                            m_DataValid.ItemValid = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A query error is treated like a missing item and leads to the same
                        // create prompt.
                        bFailed = true;
                    }
                }

                if (bFailed)
                {
                    // Without the new-asset-type privilege the user is only warned and sent back
                    // to the box with its text selected.
                    if (!WtPpcUtility.UserLoggedOn.CanNewAssetType)
                    {
                        MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_ASSET_TYPE_ERROR,
                            WtLanguageStrings.MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, 
                            MessageBoxDefaultButton.Button1);

                        m_DataValid.ItemValid = false;
                        ItemEdit.SelectionStart = 0;
                        ItemEdit.SelectionLength = ItemEdit.Text.Length;
                        ItemEdit.Focus();
                    }
                    else if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_ITEM,
                        WtLanguageStrings.MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            // The dialog starts with the typed number, and the user may change it,
                            // so the box takes back dlg.ItemNumber after OK.
                            NewItem dlg = new NewItem();
                            dlg.ItemNumber = ItemEdit.Text;
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = dlg.ItemNumber;

                                // The new item is read back from the database by its item_number
                                // key to fill the form. If Retrieve returns false, no field is
                                // filled and ItemValid is left as it was, but the dynamic fields
                                // are still rebuilt.
                                WtItem wtItem = new WtItem();
                                wtItem.AddKeyField("item_number");
                                wtItem.ItemNumber = dlg.ItemNumber;
                                if (wtItem.Retrieve(WtPpcUtility.cn, null))
                                {
                                    m_DataValid.ItemValid = true;

                                    // checking read only property for desciption (see mantis 6488)
                                    if (!DescriptionTextLabel.ReadOnly)
                                        DescriptionTextLabel.Text = wtItem.ItemDescription;

                                    // checking read only properties for model (see mantis 5018)
                                    if (!ModelNoEdit.ReadOnly)
                                        ModelNoEdit.Text = wtItem.ModelNo;

                                    // Unlike description, model, manufacturer and supplier,
                                    // category and class are written without a ReadOnly check.
                                    CategoryEdit.Text = wtItem.Category;
                                    ClassEdit.Text = wtItem.Class;

                                    string nm = string.Empty;
                                    // checking read only properties for manufacturer (see mantis 5018)
                                    if (!ManufacturerEdit.ReadOnly && WtPpcUtility.GetManufacturer(wtItem.ManufacturerId, ref nm))
                                    {
                                        ManufacturerEdit.Text = nm;
                                        m_DataValid.ManufacturerValid = true;
                                    }

                                    string snm = string.Empty;
                                    // checking read only properties for supplier (see mantis 5018)
                                    if (!SupplierEdit.ReadOnly && WtPpcUtility.GetSupplier(wtItem.SupplierId, ref snm))
                                    {
                                        SupplierEdit.Text = snm;
                                        m_DataValid.SupplierValid = true;
                                    }

                                    // Check-out duration and lead time are held in minutes and
                                    // shown split into day, hour and minute boxes.
                                    SetCheckOutEditBoxes(wtItem.CheckOutDuration, wtItem.LeadTime);

                                }

                                // Existing controls on the dynamic-field tab are removed before
                                // DynamicFields builds them for the new item.
                                if (tpDynamicField.Controls.Count > 0)
                                {
                                    RemoveDynamicFields();
                                }


                                DynamicFields(dlg.ItemNumber);
                            }
                            else
                            {
                                m_DataValid.ItemValid = false;
                                ItemEdit.SelectionStart = 0;
                                ItemEdit.SelectionLength = ItemEdit.Text.Length;
                                ItemEdit.Focus();
                            }
                            // The dialog is disposed on both the OK and the cancel path.
                            // RetrieveItemInformation then runs with whatever item text the box
                            // now holds, refilling the fields from the joined query;
                            // m_OriginalItem is not updated here.
                            dlg.Dispose();
                            RetrieveItemInformation();
                        }
                        catch (Exception ex)
                        {
                            // Any error while creating or loading the new item leaves the item
                            // invalid and returns focus to the box.
                            m_DataValid.ItemValid = false;

                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_ITEM + "\n\n" + ex.Message, 
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            ItemEdit.SelectionStart = 0;
                            ItemEdit.SelectionLength = ItemEdit.Text.Length;
                            ItemEdit.Focus();
                        }
                    }
                    else
                    {
                        // Declining the create prompt leaves the item invalid and the text
                        // selected for correction.
                        m_DataValid.ItemValid = false;
                        ItemEdit.SelectionStart = 0;
                        ItemEdit.SelectionLength = ItemEdit.Text.Length;
                        ItemEdit.Focus();
                    }
                }

                // Runs after every path through the check, including the empty-item and
                // bInfoClicked paths.
                if ((!m_bLoading) && (m_asset.ItemNumber != ItemEdit.Text))
                {
                    m_bDirty = true;
                }

            }
        }
        

        /// <summary>
        /// Loads one item row joined with its manufacturer and supplier and fills the dependent
        /// fields. Class and category are always taken from the item. When the item differs from
        /// the asset's own item, the item's defaults replace the rest (after a Yes/No prompt if
        /// EditAssetTypeFields is set); when it is the asset's own item, the asset's stored values
        /// are restored. If no row matches, nothing on the form changes.
        /// </summary>
        private void RetrieveItemInformation()
        {
            WtSqlSelect select = new WtSqlSelect();

            WtSqlResults res = null;

            if (ItemEdit.Text.Trim().Length > 0)
            {
                try
                {
                    select.AddSelectColumn("item_number");
                    select.AddSelectColumn("item_description");
                    select.AddSelectColumn("class");
                    select.AddSelectColumn("category");
                    select.AddSelectColumn("model_no");
                    select.AddSelectColumn("manufacturer_name");
                    select.AddSelectColumn("supplier_number");
                    select.AddSelectColumn("check_out_duration");
                    select.AddSelectColumn("lead_time");

                    // The outer joins keep an item that has no manufacturer or supplier row, so
                    // such an item still returns one row.
                    select.AddFromTable("items LEFT OUTER JOIN manufacturers ON items.manufacturer_id = manufacturers.manufacturer_id LEFT OUTER JOIN suppliers ON items.supplier_id = suppliers.supplier_id");
                    select.AddWhereCriteria("item_number", "=", ItemEdit.Text);
                    res = select.ExecuteSql(WtPpcUtility.cn, null);

                    if (res.GetRowCount() > 0)
                    {
                        //	setup a flag to remember if the item in the current asset
                        //	is the same as the item in the edit box; activate this flag
                        //	only if the asset and the edit box item are different
                        bool bSetupDynamicField = false;

                        m_DataValid.ItemValid = true;

                        ClassEdit.Text = res.GetValueAsString("class", 0);
                        CategoryEdit.Text = res.GetValueAsString("category", 0);

                        // The number as stored in the row, not the typed text, is used for the
                        // comparison and for building the dynamic fields.
                        string itemAsset = res.GetValueAsString("item_number", 0);

                        if (itemAsset != m_asset.ItemNumber)
                        {
                            bSetupDynamicField = true;
                        }

                        if (bSetupDynamicField)
                        {
                            // When EditAssetTypeFields is false the item's defaults are copied
                            // without asking; when it is true they are copied only if the user
                            // answers Yes. The dynamic fields are rebuilt in both cases.
                            bool bDoit = !WtPpcUtility.EditAssetTypeFields;

                            if (WtPpcUtility.EditAssetTypeFields)
                            {
                                if (DialogResult.Yes == MessageBox.Show(WtLanguageStrings.SET_COMMON_ASSET_TYPE_DESC,
                                    WtLanguageStrings.SET_COMMON_ASSET_TYPE_TITLE,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, 
                                    MessageBoxDefaultButton.Button1))
                                {
                                    bDoit = true;
                                }
                            }

                            if (bDoit)
                            {
                                // checking read only property for desciption (see mantis 6488)
                                if (!DescriptionTextLabel.ReadOnly)
                                    DescriptionTextLabel.Text = res.GetValueAsString("item_description", 0);

                                ModelNoEdit.Text = res.GetValueAsString("model_no", 0);

                                // Manufacturer and supplier are written here without a ReadOnly
                                // check and are marked valid even when the joins found no
                                // manufacturer or supplier.
                                ManufacturerEdit.Text = res.GetValueAsString("manufacturer_name", 0);
                                m_DataValid.ManufacturerValid = true;

                                SupplierEdit.Text = res.GetValueAsString("supplier_number", 0);
                                m_DataValid.SupplierValid = true;

                                int duration = res.GetValueAsInt("check_out_duration", 0);
                                int time = res.GetValueAsInt("lead_time", 0);
                                SetCheckOutEditBoxes(duration, time);
                            }

                            if (tpDynamicField.Controls.Count > 0)
                            {
                                RemoveDynamicFields();
                            }

                            DynamicFields(itemAsset);
                        }
                        else
                        {
                            // THESE were retreived from the asset in the BE
                            DescriptionTextLabel.Text = m_asset.AssetDescription;
                            ModelNoEdit.Text = m_asset.Model;

                            string _mn = string.Empty;
                            // The manufacturer name is looked up by the asset's ManufacturerId; if
                            // the lookup fails, the box and its flag keep their current values.
                            if (WtPpcUtility.GetManufacturer(m_asset.ManufacturerId, ref _mn))
                            {
                                ManufacturerEdit.Text = _mn;
                                m_DataValid.ManufacturerValid = true;
                            }

                            string _sn = string.Empty;
                            if (WtPpcUtility.GetSupplier(m_asset.SupplierId, ref _sn))
                            {
                                SupplierEdit.Text = _sn;
                                m_DataValid.SupplierValid = true;
                            }

                            SetCheckOutEditBoxes(m_asset.CheckOutDuration, m_asset.LeadTime);

                            if (tpDynamicField.Controls.Count > 0)
                            {
                                RemoveDynamicFields();
                            }

                            DynamicFields(itemAsset);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Errors here are shown and logged but leave the validity flags as they were
                    // before the failure.
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR + ex.Message);
                    PelmeviaLogger.Log(WtLogLevel.Error, "EditAsset.ItemEdit_TextChanged(): " + ex.ToString());
                }
            }
        }


        /// <summary>
        /// Splits two minute counts into days, hours and minutes using integer division. Example:
        /// 1590 gives 1590/1440 = 1 day, (1590-1440)/60 = 2 hours and 1590-(1440+120) = 30 minutes.
        /// Division truncates toward zero, so -90 gives 0 days, -1 hour and -30 minutes.
        /// </summary>
        private void SetCheckOutEditBoxes(int nCheckOutLength, int nLeadTime)
        {
            int day = nCheckOutLength / (24 * 60);
            int hour = (nCheckOutLength - (day * 24 * 60)) / 60;
            int minute = nCheckOutLength - ((day * 24 * 60) + (hour * 60));
            CheckOutLengthDayEdit.Text = day.ToString();
            CheckOutLengthHourEdit.Text = hour.ToString();
            CheckOutLengthMinuteEdit.Text = minute.ToString();

            // The lead time is split the same way as the check-out length.
            int day2 = nLeadTime / (24 * 60);
            int hour2 = (nLeadTime - (day2 * 24 * 60)) / 60;
            int minute2 = nLeadTime - ((day2 * 24 * 60) + (hour2 * 60));
            LeadTimeDayEdit.Text = day2.ToString();
            LeadTimeHourEdit.Text = hour2.ToString();
            LeadTimeMinuteEdit.Text = minute2.ToString();
        }


        /// <summary>
        /// Records the item box as the current control in gnCurrentControl.
        /// </summary>
        private void ItemEdit_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = EditText.ITEM;
        }
        #endregion


        #region :: Event handler of site and location EditText ::
        /// <summary>
        /// Validates the site by name and the user's access to it, then re-checks the location
        /// against that site. The result goes to m_DataValid.SiteValid; on failure the user is told
        /// and the text is selected, but the event is not cancelled. With bInfoClicked set and text
        /// present, nothing is checked and SiteValid keeps its previous value.
        /// </summary>
        private void SiteEdit_Validating(object sender, CancelEventArgs e)
        {
            // if SiteEdit is empty, simply get out
            if (SiteEdit.Text.Trim().Length <= 0)
            {
                m_DataValid.SiteValid = false;
                return;
            }

            if (!bInfoClicked && SiteEdit.Text.Trim().Length > 0)
            {
                try
                {
                    bool bValid = false;

                    if (SiteEdit.Text.Trim().Length > 0)
                    {
                        // The site is looked up by trimmed name, and only an id above zero is
                        // taken as found.
                        int nSiteId = WtPpcUtility.GetSiteId(SiteEdit.Text.Trim());

                        if (nSiteId > 0)
                        {
                            // A site that exists but is outside the user's access is rejected the
                            // same way as an unknown site.
                            bValid = WtSiteRules.HaveAccessTo(nSiteId);

                            if (bValid)
                            {
                                m_DataValid.SiteValid = true;

                                try
                                {
                                    // A site change can leave the location pointing at a place in
                                    // another site. So when the location is not found in the new
                                    // site and is editable, it is cleared and marked invalid.
                                    int nLocationId = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
                                    if (nLocationId == 0 && !LocationEdit.ReadOnly)
                                    {
                                        LocationEdit.Text = "";
                                        m_DataValid.LocationValid = false;
                                    } 
                                    else
                                    {
                                        // Otherwise the location handler re-validates the location
                                        // for this site and may offer to create it. The null
                                        // arguments are fine because that handler does not read
                                        // them.
                                        LocationEdit_LostFocus(null, null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed location lookup clears the location instead of
                                    // keeping a value that could not be checked.
                                    LocationEdit.Text = "";
                                    m_DataValid.LocationValid = false;
                                }
                            }
                        }


                        if (!bValid)
                        {
                            m_DataValid.SiteValid = false;

                            WtMobileUtility.HandleException(
                                WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE, 
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                            SiteEdit.SelectionStart = 0;
                            SiteEdit.SelectionLength = SiteEdit.Text.Length;
                            SiteEdit.Focus();
                        }
                    }
                    else
                    {
                        m_DataValid.SiteValid = false;
                    }

                }
                catch (Exception ex)
                {
                    m_DataValid.SiteValid = false;

                    WtMobileUtility.HandleException(
                        WtLanguageStrings.MOBILEASSET_PPC_INVALID_SITE + "\n" + ex.Message, 
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    SiteEdit.SelectionStart = 0;
                    SiteEdit.SelectionLength = SiteEdit.Text.Length;
                    SiteEdit.Focus();
                }
            }
        }
        

        private void SiteEdit_GotFocus(object sender, EventArgs e)
        {
        }
        #endregion


        #region :: Event handler of location ::
        /// <summary>
        /// Validates the location within the current site and offers to create it when it is
        /// missing. An existing location is accepted and returns early. Creation is offered only
        /// when the site is valid and the user holds the new-location privilege. When the site is
        /// invalid and the location is not found, LocationValid keeps its previous value.
        /// </summary>
        private void LocationEdit_LostFocus(object sender, EventArgs e)
        {
            bool bCreateNew = false;

            // This site id is taken from the untrimmed site text, while the lookup below trims it;
            // the id is used only when a new location is created.
            int nSiteId = WtPpcUtility.GetSiteId(SiteEdit.Text);
            int nLocationId = 0;

            if (LocationEdit.Text.Trim().Length <= 0)
            {
                //	Always always make LocationValid flag FALSE so that the Save button will not be bring out
                m_DataValid.LocationValid = false;
            }

            if (!bInfoClicked && LocationEdit.Text.Trim().Length > 0)
            {
                try
                {
                    nLocationId = WtPpcUtility.GetLocationId(SiteEdit.Text.Trim(), LocationEdit.Text);
                    // A non-zero id means the location exists in this site.
                    if (nLocationId != 0)
                    {
                        m_DataValid.LocationValid = true;
                        // Returning early skips the dirty check below, so the dirty mark for an
                        // existing location is set here.
                        if ((!m_bLoading) && (m_asset.LocationId != nLocationId))
                        {
                            m_bDirty = true;
                        }
                        return;
                    }
                    else
                    {
                        bCreateNew = true;
                    }
                }
                catch (Exception ex)
                {
                    // A lookup error is handled like a missing location and leads to the create
                    // prompt.
                    bCreateNew = true;
                }
            }

            if(bCreateNew && m_DataValid.SiteValid)
            {
                // Without the new-location privilege the user is warned and returned to the box.
                if (!WtPpcUtility.UserLoggedOn.CanNewLocation)
                {
                    MessageBox.Show(WtLanguageStrings.PRIVILEGES_NEW_LOCATION_ERROR,
                        WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    m_DataValid.LocationValid = false;
                    LocationEdit.SelectionStart = 0;
                    LocationEdit.SelectionLength = LocationEdit.Text.Length;
                    LocationEdit.Focus();
                }
                else if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION, 
                    WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        string msg = string.Empty;

                        // The new location is created under the looked-up site id with the trimmed
                        // name; on failure CreateNew fills msg, which is shown to the user.
                        WtLocationRules rules = new WtLocationRules(nSiteId, LocationEdit.Text.Trim());

                        if (rules.CreateNew(ref msg))
                        {
                            m_DataValid.LocationValid = true;
                            // After a successful creation focus moves on to the next available
                            // control instead of staying on the location box.
                            SetFocusOnNextAvailControl();
                        }
                        else
                        {
                            m_DataValid.LocationValid = false;

                            WtMobileUtility.HandleException(msg, 
                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_DataValid.LocationValid = false;

                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + ex.Message, 
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        
                        LocationEdit.SelectionStart = 0;
                        LocationEdit.SelectionLength = LocationEdit.Text.Length;
                        LocationEdit.Focus();
                    }
                }
                else
                {
                    // Declining the create prompt leaves the location invalid and selects its text
                    // for retyping.
                    m_DataValid.LocationValid = false;
                    LocationEdit.SelectionStart = 0;
                    LocationEdit.SelectionLength = LocationEdit.Text.Length;
                    LocationEdit.Focus();
                }
            }

            // The location is looked up again here, so a location created above is compared by its
            // id from this new lookup. This runs for every path that did not return early,
            // including an empty location.
            if ((!m_bLoading) && (m_asset.LocationId != WtPpcUtility.GetLocationId(SiteEdit.Text, LocationEdit.Text)))
            {
                m_bDirty = true;
            }

        }


        /// <summary>
        /// Records the location box as the current control in gnCurrentControl.
        /// </summary>
        private void LocationEdit_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = EditText.LOCATION;
        }
        #endregion


        #region :: Event handler of SN ::
        private void SNEdit_GotFocus(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
