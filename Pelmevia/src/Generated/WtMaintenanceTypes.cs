namespace Pelmevia.Generated
{
	using System;
	using System.Data.SqlServerCe;

	using Pelmevia.Utility;
	using Pelmevia.DataAccess.SqlCe;


	// ******************************************************************** //
	/// <summary>
	/// Super class that implements SQL to Object functions and constructors.
	/// </summary>
	// ******************************************************************** //
	public class WtMaintenanceTypes : WtTableObject
		{
		public  const string dbTableName		= "maintenance_types";
		public  const string cnMaintenanceId		= "maintenance_id";
		public  const string cnMaintShortnameDesc		= "maint_shortname_desc";
		public  const string cnMaintNoteId		= "maint_note_id";
		public  const string cnDateUpdated		= "date_updated";
		public  const string cnSyncStatus		= "sync_status";
		public  const string cnGUID		= "guid";

		
		/// <summary>
		/// Identity is off, so maintenance_id must be assigned before an insert.
		/// </summary>
		public WtMaintenanceTypes()
			{
			this.SetTableName(dbTableName);
			this.SetIdentity(false);
			this.AddField( cnMaintenanceId, (int)WtDbColumnTypes.Integer, false );
			this.AddField( cnMaintShortnameDesc, (int)WtDbColumnTypes.String, false );
			this.AddField( cnMaintNoteId, (int)WtDbColumnTypes.Integer, false );
			// date_updated is mapped as a DateTime column.
			this.AddField( cnDateUpdated, (int)WtDbColumnTypes.DateTime, false );
			this.AddField( cnSyncStatus, (int)WtDbColumnTypes.Integer, false );
			this.AddField( cnGUID, (int)WtDbColumnTypes.String, false );
			}

		public int MaintenanceId
			{
			get { return GetFieldValueAsInt(cnMaintenanceId); }
			set { SetFieldValue(cnMaintenanceId, value); }
			}

		/// <summary>
		/// Short name of the maintenance type; the rules code looks types up by this value, so it
		/// acts as a unique key.
		/// </summary>
		public string MaintShortnameDesc
			{
			get { return GetFieldValueAsString(cnMaintShortnameDesc); }
			set { SetFieldValue(cnMaintShortnameDesc, value); }
			}

		/// <summary>
		/// Points to the row in the notes table that holds the long description.
		/// </summary>
		public int MaintNoteId
			{
			get { return GetFieldValueAsInt(cnMaintNoteId); }
			set { SetFieldValue(cnMaintNoteId, value); }
			}

		public DateTime DateUpdated
			{
			get { return GetFieldValueAsDateTime(cnDateUpdated); }
			set { SetFieldValue(cnDateUpdated, value); }
			}

		/// <summary>
		/// New rows are written with 1, which marks them for later synchronisation.
		/// </summary>
		public int SyncStatus
			{
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
			}

		public string GUID
			{
			get { return GetFieldValueAsString(cnGUID); }
			set { SetFieldValue(cnGUID, value); }
			}


		/// <summary>
		/// Fill in a collection with objects created from rows in an result set.
		/// </summary>
		public WtMaintenanceTypes[] RetrieveArray()
			{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
			}


		/// <summary>
		/// Populate a single object from a sql result set. 
		/// </summary>
		public static WtMaintenanceTypes PopulateObject(WtSqlResults sqlResults, int nRow)
			{
			WtMaintenanceTypes obj = new WtMaintenanceTypes();
			obj.Populate(sqlResults, nRow);
			return obj;
			}


		/// <summary>
		/// Create and populate an array of objects from a sql result set. 
		/// </summary>
		public static WtMaintenanceTypes[] PopulateArray(WtSqlResults sqlResults)
			{
			WtMaintenanceTypes[] objArray;

			// An empty result set gives an empty array.
			objArray = new WtMaintenanceTypes[sqlResults.RowCount];

			for (int ii=0; ii < sqlResults.RowCount; ii++)
				{
				objArray[ii] = new WtMaintenanceTypes();
				objArray[ii].Populate(sqlResults, ii);
				}

			return objArray;
			}


		/// <summary>
		/// Create an object with values copied from this object. 
		/// </summary>
		public WtMaintenanceTypes Clone()
			{
			WtMaintenanceTypes obj = new WtMaintenanceTypes();
			CopyFields(obj);
			return obj;
			}


		} // End of Table Class
	}
