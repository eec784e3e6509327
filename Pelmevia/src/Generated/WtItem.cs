using System;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// This class handles data for the items table.
	/// </summary>
	public class WtItem : WtTableObject
	{
		/// <summary>
		/// Table these objects map to; the constructor registers it so the base class can build its
		/// SQL against it.
		/// </summary>
		public const string dbTableName = "items";
		
		// Column name constants.
		public const string cnItemId = "item_id";
		public const string cnItemNumber = "item_number";
		public const string cnItemDescription = "item_description";
		public const string cnClass = "class";
		public const string cnCategory = "category";
		public const string cnManufacturerId = "manufacturer_id";
		public const string cnModelNo = "model_no";
		public const string cnCheckOutDuration = "check_out_duration";
		public const string cnSyncStatus = "sync_status";
		public const string cnSupplierId = "supplier_id";
		public const string cnLeadTime = "lead_time";
		public const string cnGUID = "guid";

		
		/// <summary>Default constructor</summary>
		public WtItem()
		{
			// These statements set up the table/object association.
			SetTableName(dbTableName); //DB table name
			// The table has no identity column, so item_id must be set before insert instead of
			// being generated.
			SetIdentity(false);

			// These statements set up the table fields.
			AddField( cnItemId, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			AddField( cnItemNumber, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
			AddField( cnItemDescription, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
			AddField( cnClass, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
			AddField( cnCategory, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
			AddField( cnManufacturerId, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			AddField( cnModelNo, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
			AddField( cnCheckOutDuration, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			// Sync status is a number here, unlike label fields stored as strings.
			AddField( cnSyncStatus, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			AddField( cnSupplierId, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			AddField( cnLeadTime, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			// The guid column is stored as a string; other records in this app fill it from
			// Guid.NewGuid().ToString().
			AddField( cnGUID, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
		}
			
		// Attributes that maps to column values.		
		public int ItemId { 
			get { return GetFieldValueAsInt(cnItemId); }
			set { SetFieldValue(cnItemId, value); }
		}		
		public string ItemNumber { 
			get { return GetFieldValueAsString(cnItemNumber); }
			set { SetFieldValue(cnItemNumber, value); }
		}		
		public string ItemDescription { 
			get { return GetFieldValueAsString(cnItemDescription); }
			set { SetFieldValue(cnItemDescription, value); }
		}		
		public string Class { 
			get { return GetFieldValueAsString(cnClass); }
			set { SetFieldValue(cnClass, value); }
		}		
		public string Category { 
			get { return GetFieldValueAsString(cnCategory); }
			set { SetFieldValue(cnCategory, value); }
		}		
		public int ManufacturerId { 
			get { return GetFieldValueAsInt(cnManufacturerId); }
			set { SetFieldValue(cnManufacturerId, value); }
		}		
		public string ModelNo { 
			get { return GetFieldValueAsString(cnModelNo); }
			set { SetFieldValue(cnModelNo, value); }
		}		
		public int CheckOutDuration { 
			get { return GetFieldValueAsInt(cnCheckOutDuration); }
			set { SetFieldValue(cnCheckOutDuration, value); }
		}		
		public int SyncStatus { 
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
		}		
		public int SupplierId { 
			get { return GetFieldValueAsInt(cnSupplierId); }
			set { SetFieldValue(cnSupplierId, value); }
		}		
		public int LeadTime { 
			get { return GetFieldValueAsInt(cnLeadTime); }
			set { SetFieldValue(cnLeadTime, value); }
		}		
		/// <summary>
		/// Holds the row's guid as text, exactly as stored.
		/// </summary>
		public string GUID { 
			get { return GetFieldValueAsString(cnGUID); }
			set { SetFieldValue(cnGUID, value); }
		}		
#region Misc
		/// <summary>Retrives and returns an array of items Objects </summary>
		/// <returns>An array of items Objects</returns>
		public WtItem[] RetrieveArray()
		{
			// The select is built from the fields and key settings already on this object, so set
			// any key fields first.
			WtSqlSelect sqlCmd = GetRetrieveSql();
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlCmd));
		}//end RetrieveArray

		/// <summary>
		/// Populates and returns an items Objects from the sql results obj, fetching data from row specified by row argument
		/// </summary>
		/// <param name="sqlResults">Sql query result set</param>
		/// <param name="nRow">Which row of data to fetch</param>
		/// <returns>an items Object</returns>
		public static WtItem PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtItem generatedObjClass = new WtItem();
			generatedObjClass.Populate(sqlResults, nRow);
			return generatedObjClass;
		}//end PopulateObject

		/// <summary>
		/// Creates an array of items Objects populated from the sql results obj
		/// </summary>
		/// <param name="sqlResults">Sql query result set</param>
		/// <returns>An array of items Objects</returns>
		public static WtItem[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result set gives an empty array, never null.
			WtItem[] retVal = new WtItem[sqlResults.RowCount];
			for(int i = 0; i < sqlResults.RowCount; i++)
			{
				retVal[i] = new WtItem();
				retVal[i].Populate(sqlResults, i);
			}
			return retVal;
		}
		
		/// <summary>
		/// The copy is a new WtItem filled by CopyFields, with the same table and field setup as
		/// any other instance.
		/// </summary>
		public WtItem Clone() {
			WtItem newObj = new WtItem();
			CopyFields(newObj);
			return newObj;
		}
#endregion
	}
}
