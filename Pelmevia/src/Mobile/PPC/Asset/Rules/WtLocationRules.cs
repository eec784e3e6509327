namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    #region System Namespaces
    using System;
    #endregion

    #region PELMEVIA Namespaces
    using Pelmevia.Generated;
    using Pelmevia.Mobile.PPC.Utility;
    #endregion

    /// <summary>
    /// Business rules for storage locations: builds a new location from user input and looks up
    /// existing ones in the local device database.
    /// </summary>
    public class WtLocationRules
    {
        private WtLocation m_Location;

        public WtLocationRules()
        {
        }

        /// <summary>
        /// Null sLocation throws on Trim; the code is trimmed first, so a 40-character entry with
        /// padding keeps its first 30 non-leading characters.
        /// </summary>
        public WtLocationRules(int nSiteID, string sLocation)
        {
            m_Location = new WtLocation();
            m_Location.SiteId = nSiteID;

            sLocation = sLocation.Trim();
            if (sLocation.Length > 30)
                m_Location.LocationCode = sLocation.Substring(0, 30);
            else
                m_Location.LocationCode = sLocation;
        }

        /// <summary>
        /// Find a locatio by the Location Code only, 
        /// there is a risk if we are looking it up on the device and not server DB
        /// </summary>
        public bool GetLocation(string Code, ref WtLocation Location)
        {
            try
            {
                // Key fields must be registered before Retrieve so the lookup matches on location
                // code alone; any failure reads as "not found".
                Location.AddKeyField("location_code");
                Location.LocationCode = Code;
                if (Location.Retrieve(WtPpcUtility.cn, null))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Find a locatio by the Location Code only, 
        /// there is a risk if we are looking it up on the device and not server DB
        /// so we need as well as the location code,
        /// we also need the associated site id.
        /// </summary>
        public bool GetLocation(int nSiteID, string Code, ref WtLocation Location)
        {
            try
            {
                Location.AddKeyField("location_code");
                Location.LocationCode = Code;
                // Adding site_id narrows the match, so the same code under two sites resolves to
                // the one for nSiteID.
                Location.AddKeyField("site_id");
                Location.SiteId = nSiteID;
                if (Location.Retrieve(WtPpcUtility.cn, null))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only valid after the two-argument constructor; the parameterless one leaves m_Location
        /// null, which lands in the catch.
        /// </summary>
        public bool CreateNew(ref string ErrorMsg)
        {
            bool bRet;

            try
            {
                m_Location.LocationId = WtPpcUtility.NextLocationID;
                // SyncStatus 1 marks the row as created on the device, pending upload to the
                // server.
                m_Location.SyncStatus = (int)WtSyncStatus.Dirty;
                // A fresh GUID gives the server a key that does not depend on the device-assigned
                // LocationId.
                m_Location.GUID = System.Guid.NewGuid().ToString();
                m_Location.Insert(WtPpcUtility.cn, null);
                bRet = true;

            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                bRet = false;
            }
            return bRet;
        }

    }

}
