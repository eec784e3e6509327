using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Typed record for one row of the "grant_audit" table. A property reaches the database only
	/// through a field registered under its column name in the constructor.
	/// </summary>
	public class WtGrantAudit : WtTableObject
	{
		//Definition values - inserted from WtTableObjectDef.
		/// <summary>Database Table Name</summary>
		public const string dbTableName     = "grant_audit";

		/// <summary>Database Column name for AUDIT_DATE</summary>
		public const string cnAuditDate		= "audit_date";
		/// <summary>Database Column name for GRANT_ID</summary>
		public const string cnGrantId		= "grant_id";
		/// <summary>Database Column name for SYNC_STATUS</summary>
		public const string cnSyncStatus		= "sync_status";


		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WtGrantAudit()
		{
			// The table name is set first, so the fields that follow are registered against it.
			base.SetTableName(dbTableName);
			base.SetIdentity(false);
			// Only the fields added here can be filled by Populate or used in the retrieve
			// template.
			base.AddField(cnAuditDate, 3, false);
			base.AddField(cnGrantId, 1, false);
			base.AddField(cnSyncStatus, 1, false);
		}

		#endregion

		#region Field Accessors

		/// <summary>
		/// AUDIT_DATE property.
		/// </summary>
		public DateTime AuditDate
		{
			get{ return base.GetFieldValueAsDateTime(cnAuditDate);}
			set{ base.SetFieldValue(cnAuditDate, value );}
		}

		/// <summary>
		/// GRANT_ID property.
		/// </summary>
		public int GrantId
		{
			get{ return base.GetFieldValueAsInt(cnGrantId);}
			set{ base.SetFieldValue(cnGrantId, value );}
		}

		/// <summary>
		/// SYNC_STATUS property.
		/// </summary>
		public int SyncStatus
		{
			get{ return base.GetFieldValueAsInt(cnSyncStatus);}
			set{ base.SetFieldValue(cnSyncStatus, value );}
		}


		#endregion

		#region CRUD Methods

		/// <summary>
		/// Retrieve an array of objects from the database.
		/// Records returned are based on the populated fields of this object, used as a query template.
		/// </summary>
		public WtGrantAudit[] RetrieveArray()
		{
			// Matching is driven by whichever registered fields are set on this object.
			return PopulateArray( WtDbConnectionMgr.ExecuteSql( base.GetRetrieveSql() ) );
		}

		#endregion

		#region Populate Data

		public static WtGrantAudit PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtGrantAudit currentObject = new WtGrantAudit();
			currentObject.Populate(sqlResults, nRow);
			return currentObject;
		}

		/// <summary>
		/// An empty result set gives a zero-length array. Every row gets its own new object.
		/// </summary>
		public static WtGrantAudit[] PopulateArray(WtSqlResults sqlResults)
		{
			WtGrantAudit[] currentObjectArray = new WtGrantAudit[sqlResults.RowCount];

			for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
			{
				currentObjectArray[iRow] = new WtGrantAudit();
				currentObjectArray[iRow].Populate(sqlResults, iRow);
			}
			return currentObjectArray;
		}

		#endregion

		#region Clone

		/// <summary>
		/// The field definitions come from the constructor, so a clone carries only the registered
		/// columns.
		/// </summary>
		public WtGrantAudit Clone()
		{
			WtGrantAudit clone = new WtGrantAudit();
			CopyFields(clone);
			return clone;
		}

		#endregion
	} // end of WtGrantAudit
}
