/*
 * Builds and looks up manufacturer rows in the local SQL Server CE database through
 * WtManufacturer, using the shared WtPpcUtility.cn connection with no transaction. The
 * two-argument constructor prepares a trimmed name. CreateNew then stamps that row with an id, a
 * new GUID and a Dirty sync status and inserts it. GetManufacturer separately fills a
 * caller-supplied object by name.
 */
#region Using directives

using System;
using System.Data.SqlServerCe;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;

#endregion

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtManufacturerRules
    {
        private WtManufacturer m_manufacturer;

        public WtManufacturerRules()
        {
        }

        /// <summary>
        /// Only this constructor creates m_manufacturer. After the parameterless one it stays null,
        /// so CreateNew throws inside its try and returns false with the exception text.
        /// </summary>
        public WtManufacturerRules(string sManufacturer, string sName)
        {
            m_manufacturer = new WtManufacturer();
            sManufacturer = sManufacturer.Trim();
            // Names longer than 50 characters after trimming are cut to their first 50, so a
            // 60-character name keeps characters 0 to 49.
            if (sManufacturer.Length > 50)
            {
                m_manufacturer.ManufacturerName = sManufacturer.Substring(0, 50);
            }
            else
            {
                m_manufacturer.ManufacturerName = sManufacturer;
            }
        }

        public bool GetManufacturer(string sManufacturer, ref WtManufacturer manufacturer)
        {
            try
            {
                // The name is matched exactly as passed, without the trimming or truncation the
                // constructor applies.
                manufacturer.AddKeyField("manufacturer_name");
                manufacturer.ManufacturerName = sManufacturer;
                if(manufacturer.Retrieve(WtPpcUtility.cn, (SqlCeTransaction)null))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Any exception, including a null manufacturer argument, is reported as not found
                // rather than thrown.
                return false;
            }
        }
        public bool CreateNew(ref string ErrorMsg)
        {
            bool bSuccess;
            try
            {
                m_manufacturer.ManufacturerId = WtPpcUtility.NextManufacturerID;
                m_manufacturer.SyncStatus = (int)WtSyncStatus.Dirty;
                m_manufacturer.GUID = System.Guid.NewGuid().ToString();
                m_manufacturer.Insert(WtPpcUtility.cn, (SqlCeTransaction)null);
                bSuccess = true;
            }
            catch (Exception ex)
            {
                // ErrorMsg is written only on failure and is left unchanged on success.
                ErrorMsg = ex.Message;
                bSuccess = false;
            }
            return bSuccess;
        }        
    }
}
