using System.Xml.Serialization;
using System.Data.SqlClient;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Typed record for one row of the "suppliers" table. The column name constants must match the
	/// schema, because every accessor uses them to find its field.
	/// </summary>
	public class WtSupplier : WtTableObject
	{
		//Definition values - inserted from WtTableObjectDef.
		/// <summary>Database Table Name</summary>
		public const string dbTableName     = "suppliers";

		/// <summary>Database Column name for SUPPLIER_ID</summary>
		public const string cnSupplierId		= "supplier_id";
		/// <summary>Database Column name for SUPPLIER_NUMBER</summary>
		public const string cnSupplierNumber		= "supplier_number";
		/// <summary>Database Column name for SUPPLIER_NAME</summary>
		public const string cnSupplierName		= "supplier_name";
		/// <summary>Database Column name for SYNC_STATUS</summary>
		public const string cnSyncStatus		= "sync_status";
		/// <summary>Database Column name for GUID</summary>
		public const string cnGUID		= "guid";


		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WtSupplier()
		{
			// The table name is set before the fields are registered, so the field list belongs to
			// this table.
			base.SetTableName(dbTableName);
			base.SetIdentity(false);
			base.AddField(cnSupplierId, 1, false);
			base.AddField(cnSupplierNumber, 0, false);
			base.AddField(cnSupplierName, 0, false);
			base.AddField(cnSyncStatus, 1, false);
			base.AddField(cnGUID, 0, false);
		}

		#endregion

		#region Field Accessors

		/// <summary>
		/// SUPPLIER_ID property.
		/// </summary>
		public int SupplierId
		{
			get{ return base.GetFieldValueAsInt(cnSupplierId);}
			set{ base.SetFieldValue(cnSupplierId, value );}
		}

		/// <summary>
		/// SUPPLIER_NUMBER property.
		/// </summary>
		public string SupplierNumber
		{
			get{ return base.GetFieldValueAsString(cnSupplierNumber);}
			set{ base.SetFieldValue(cnSupplierNumber, value );}
		}

		/// <summary>
		/// SUPPLIER_NAME property.
		/// </summary>
		public string SupplierName
		{
			get{ return base.GetFieldValueAsString(cnSupplierName);}
			set{ base.SetFieldValue(cnSupplierName, value );}
		}

		/// <summary>
		/// SYNC_STATUS property.
		/// </summary>
		public int SyncStatus
		{
			get{ return base.GetFieldValueAsInt(cnSyncStatus);}
			set{ base.SetFieldValue(cnSyncStatus, value );}
		}

		/// <summary>
		/// GUID property.
		/// </summary>
		public string GUID
		{
			get{ return base.GetFieldValueAsString(cnGUID);}
			set{ base.SetFieldValue(cnGUID, value );}
		}


		#endregion

		#region CRUD Methods

		/// <summary>
		/// Retrieve an array of objects from the database.
		/// Records returned are based on the populated fields of this object, used as a query template.
		/// </summary>
		public WtSupplier[] RetrieveArray()
		{
			// Rows are selected by whichever fields are set on this object. An object with nothing
			// set is the widest possible query.
			return PopulateArray( WtDbConnectionMgr.ExecuteSql( base.GetRetrieveSql() ) );
		}

		#endregion

		#region Populate Data

		/// <summary>
		/// nRow must be a valid row of sqlResults.
		/// </summary>
		public static WtSupplier PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtSupplier currentObject = new WtSupplier();
			currentObject.Populate(sqlResults, nRow);
			return currentObject;
		}

		/// <summary>
		/// An empty result gives a zero-length array, never null. Each row gets a new object, so
		/// rows share no field state.
		/// </summary>
		public static WtSupplier[] PopulateArray(WtSqlResults sqlResults)
		{
			WtSupplier[] currentObjectArray = new WtSupplier[sqlResults.RowCount];

			for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
			{
				currentObjectArray[iRow] = new WtSupplier();
				currentObjectArray[iRow].Populate(sqlResults, iRow);
			}
			return currentObjectArray;
		}

		#endregion

		#region Clone

		/// <summary>
		/// The table and field definitions come from the constructor, and only the values are
		/// copied across.
		/// </summary>
		public WtSupplier Clone()
		{
			WtSupplier clone = new WtSupplier();
			CopyFields(clone);
			return clone;
		}

		#endregion
	} // end of WtSupplier
}
