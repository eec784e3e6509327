/*
 * Builds and stores customer records on the device. The two-argument constructor prepares a
 * trimmed, length-capped customer in m_customer. CreateNew then gives it an id, a dirty sync
 * status and a new GUID before inserting it. GetCustomer looks up a customer by number into an
 * object the caller supplies, and both methods report failure as false instead of throwing.
 */
using System;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtCustomerRules
    {
        WtCustomer m_customer = null;

        public WtCustomerRules()
        {
        }

        /// <summary>
        /// Trims both inputs and then truncates them to 30 and 100 characters, so a 35-character
        /// number keeps only its first 30. Trim is called directly, so a null argument throws here.
        /// </summary>
        public WtCustomerRules(string sCustomer, string sName)
        {
            m_customer = new WtCustomer();
            sCustomer = sCustomer.Trim();

            if (sCustomer.Length > 30)
                m_customer.CustomerNumber = sCustomer.Substring(0, 30);
            else
                m_customer.CustomerNumber = sCustomer;

            sName = sName.Trim();
            if (sName.Length > 100)
                m_customer.CustomerName = sName.Substring(0, 100);
            else
                m_customer.CustomerName = sName;
        }

        /// <summary>
        /// Makes customer_number the key field of the passed object and sets it, so Retrieve finds
        /// the row by that number. Any exception, including one from a null customer, gives false.
        /// </summary>
        public bool GetCustomer(string CustomerNo, ref WtCustomer customer)
        {
            try
            {
                customer.AddKeyField("customer_number");
                customer.CustomerNumber = CustomerNo;

                if (customer.Retrieve(WtPpcUtility.cn, null))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Works on the customer built by the two-argument constructor. Any exception's message is
        /// copied to ErrorMsg and false is returned.
        /// </summary>
        public bool CreateNew(ref string ErrorMsg)
        {
            bool bRetVal = false;

            try
            {
                m_customer.CustomerId = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.NextCustomerID;
                m_customer.SyncStatus = (int)WtSyncStatus.Dirty;
                m_customer.GUID = System.Guid.NewGuid().ToString();
                m_customer.Insert(WtPpcUtility.cn, null);
                bRetVal = true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                bRetVal = false;
            }

            return bRetVal;
        }
    }
}
