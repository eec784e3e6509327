/*
 * Builds item records and looks them up in the database reached through WtPpcUtility.cn. The
 * parameterized constructor trims each text field, cuts it to its column limit, resolves the
 * manufacturer and supplier through WtPpcUtility, and parses the duration and lead time as
 * integers. CreateNew then inserts that prepared record. The lookup methods set a key field on a
 * WtItem and call Retrieve, turning a missing row or any exception into false, an empty string or
 * zero.
 */
namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    #region System Namespaces
    using System;
    #endregion

    #region PELMEVIA Namespaces
    using Pelmevia.Generated;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Utility;
    #endregion

    public class WtItemRules
    {
        /// <summary>
        /// Set only by the parameterized constructor; CreateNew needs it, and after the default
        /// constructor the insert fails into its catch.
        /// </summary>
        private WtItem m_item;

        public WtItemRules()
        {
        }
        /// <summary>
        /// wtl_item: item_description, class, category, manufacturer_id, model_no, checkout_duration, supplier_id, lead_time
        /// </summary>
        /// <param name="sItem">The Item Number</param>
        public WtItemRules(string sItem, string sDesc, string sClass, string sCategory, string sMfg, string sModel, string sDuration, string sSupplier, string sLeadTime)
        {
            m_item = new WtItem();
            
            // Trimming comes before the length check, so a value of 31 characters plus surrounding
            // spaces is kept whole, while a longer trimmed value keeps its first 31 characters; a
            // null argument throws here.
            sItem = sItem.Trim();
            if (sItem.Length > 31)
                m_item.ItemNumber = sItem.Substring(0, 31);
            else
                m_item.ItemNumber = sItem;

            sDesc = sDesc.Trim();
            if (sDesc.Length > 255)
                m_item.ItemDescription = sDesc.Substring(0, 255);
            else
                m_item.ItemDescription = sDesc;

            sClass = sClass.Trim();
            if (sClass.Length > 50)
                m_item.Class = sClass.Substring(0, 50);
            else
                m_item.Class = sClass;

            sCategory = sCategory.Trim();
            if (sCategory.Length > 50)
                m_item.Category = sCategory.Substring(0, 50);
            else
                m_item.Category = sCategory;

            m_item.ManufacturerId = WtPpcUtility.GetManufacturerId(sMfg);

            sModel = sModel.Trim();
            if (sModel.Length > 50)
                m_item.ModelNo = sModel.Substring(0, 50);
            else
                m_item.ModelNo = sModel;

            // Convert.ToInt32 throws on non-numeric text, and nothing in the constructor catches
            // it, so the caller sees the exception.
            m_item.CheckOutDuration = Convert.ToInt32(sDuration);
            m_item.SupplierId = WtPpcUtility.GetSupplierId(sSupplier);
            m_item.LeadTime = Convert.ToInt32(sLeadTime);
        }


        /// <summary>
        /// Fills the caller's object in place: its item_number key field is added and its other
        /// fields are loaded only when Retrieve finds the row.
        /// </summary>
        public bool GetItem(string ItemNumber, ref WtItem item)
        {
            try
            {
                item.AddKeyField("item_number");
                item.ItemNumber = ItemNumber;
                if (item.Retrieve(WtPpcUtility.cn, null))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetItemDescription(string ItemNumber)
        {
            try
            {
                WtItem item = new WtItem();
                item.AddKeyField("item_number");
                item.ItemNumber = ItemNumber;
                if (item.Retrieve(WtPpcUtility.cn, null))
                    return item.ItemDescription;
                else
                    return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetItemDescription(int nItemId)
        {
            try
            {
                WtItem item = new WtItem();
                item.AddKeyField("item_id");
                item.ItemId = nItemId;
                if (item.Retrieve(WtPpcUtility.cn, null))
                    return item.ItemDescription;
                else
                    return "";
            }
            catch (Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// A return of 0 covers both a missing item and a failed lookup, so callers cannot tell
        /// them apart.
        /// </summary>
        public static int GetItemId(string sItemNumber)
        {
            try
            {
                WtItem item = new WtItem();
                item.AddKeyField("item_number");
                item.ItemNumber = sItemNumber;
                if (item.Retrieve(WtPpcUtility.cn, null))
                    return item.ItemId;
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public bool CreateNew(ref string ErrorMsg)
        {
            bool bRet;

            try
            {
                // The id, sync status and GUID are set here rather than in the constructor, so
                // they are assigned only when an insert is attempted.
                m_item.ItemId = WtPpcUtility.NextAssetTypeID;
                m_item.SyncStatus = (int)WtSyncStatus.Dirty;
                m_item.GUID = System.Guid.NewGuid().ToString();
                m_item.Insert(WtPpcUtility.cn, null);
                bRet = true;

            }
            catch (Exception ex)
            {
                // The caller gets only the message, while the log records the whole exception with
                // the method name.
                ErrorMsg = ex.Message;
                PelmeviaLogger.Log(WtLogLevel.Error, "WtItemRules.CreateNew(): " + ex);
                bRet = false;
            }
            return bRet;
        }
    }

}
