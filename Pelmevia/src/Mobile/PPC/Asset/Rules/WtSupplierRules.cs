using System;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
	/// <summary>
	/// Manages suppliers
	/// </summary>
	public class WtSupplierRules
	{
		/// <summary>
		/// Set only by the two-argument constructor; CreateNew needs it, so it cannot be used after
		/// the default constructor.
		/// </summary>
		Pelmevia.Generated.WtSupplier m_supplier;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public WtSupplierRules()
		{
		}//fn

		/// <summary>
		/// Constructor that initializes supplier values
		/// </summary>
		/// <param name="sSupplier">supplier number</param>
		/// <param name="sName">supplier name</param>
		public WtSupplierRules(string sSupplier, string sName)
		{
			m_supplier = new WtSupplier();

			// Values are trimmed before the length check, so trailing spaces do not count toward
			// the limit.
			sSupplier = sSupplier.Trim();
			// Supplier numbers are cut to 30 characters and names to 50 instead of being rejected.
			if(sSupplier.Length > 30)
			{
				m_supplier.SupplierNumber = sSupplier.Substring(0,30);
			}
			else
			{
				m_supplier.SupplierNumber = sSupplier;
			}
			
			
			sName = sName.Trim();
			if(sName.Length > 50)
			{
				m_supplier.SupplierName = sName.Substring(0,50);
			}
			else
			{
				m_supplier.SupplierName = sName;
			}
			
		}//fn


		/// <summary>
		/// Method to get supplier name based on the supplier number
		/// </summary>
		/// <param name="SupplierNo">supplier number</param>
		/// <param name="supplier">Out variable</param>
		public bool GetSupplier(string SupplierNo, ref WtSupplier supplier)
		{
			try
			{
				// The caller's object gains supplier_number as a key field, and on success it
				// holds the retrieved row.
				supplier.AddKeyField("supplier_number");
				supplier.SupplierNumber = SupplierNo;
				if (supplier.Retrieve(WtPpcUtility.cn, null))
				{
					return true;
				}
				else
				{
					return false;
				}
				
			}
			catch (Exception)
			{
				return false;
			}
		}//fn

		/// <summary>
		/// Method to create a new supplier
		/// </summary>
		/// <param name="ErrorMsg">Error message out variable</param>
		public bool CreateNew(ref string ErrorMsg)
		{
			try
			{
				// The id comes from the client-side sequence because the table does not generate
				// one.
				m_supplier.SupplierId = WtPpcUtility.NextSupplierID;
				m_supplier.SyncStatus = (int)WtSyncStatus.Dirty;
                m_supplier.GUID = Guid.NewGuid().ToString();
                m_supplier.Insert(WtPpcUtility.cn, null);
				return true;
			}
			catch (Exception e)
			{
				ErrorMsg = e.Message;
				return false;
			}
		}//fn
	}//CL
}
