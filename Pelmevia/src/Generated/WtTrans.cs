using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Typed record for one row of the "trans" table. The column name constants below are the only
	/// link between properties and database columns, so each must match the schema exactly.
	/// </summary>
	public class WtTrans : WtTableObject
	{
		//Definition values - inserted from WtTableObjectDef.
		/// <summary>Database Table Name</summary>
		public const string dbTableName     = "trans";

		/// <summary>Database Column name for ASSET_ID</summary>
		public const string cnAssetId		= "asset_id";
		/// <summary>Database Column name for TRANS_DATE</summary>
		public const string cnTransDate		= "trans_date";
		/// <summary>Database Column name for TRANS_TYPE</summary>
		public const string cnTransType		= "trans_type";
		/// <summary>Database Column name for LOCATION_ID</summary>
		public const string cnLocationId		= "location_id";
		/// <summary>Database Column name for CUSTOMER_ID</summary>
		public const string cnCustomerId		= "customer_id";
		/// <summary>Database Column name for EMPLOYEE_ID</summary>
		public const string cnEmployeeId		= "employee_id";
		/// <summary>Database Column name for DUE_DATE</summary>
		public const string cnDueDate		= "due_date";
		/// <summary>Database Column name for DISPOSE_REASON_ID</summary>
		public const string cnDisposeReasonId		= "dispose_reason_id";
		/// <summary>Database Column name for USER_ID</summary>
		public const string cnUserId		= "user_id";
		/// <summary>Database Column name for MAINT_NOTE_ID</summary>
		public const string cnMaintNoteId		= "maint_note_id";
		/// <summary>Database Column name for CONDITION_ID</summary>
		public const string cnConditionId		= "condition_id";
		/// <summary>Database Column name for MAINT_COMPLETE</summary>
		public const string cnMaintComplete		= "maint_complete";
		/// <summary>Database Column name for SYNC_STATUS</summary>
		public const string cnSyncStatus		= "sync_status";
		/// <summary>Database Column name for GUID</summary>
		public const string cnGUID		= "guid";
		/// <summary>Database Column name for SIGNATURE_ID</summary>
		public const string cnSignatureId		= "signature_id";
		/// <summary>Database Column name for SCHEDULE_ID</summary>
		public const string cnScheduleId		= "schedule_id";
		/// <summary>Database Column name for RESERVATION_ID</summary>
		public const string cnReservationId		= "reservation_id";
		/// <summary>Database Column name for OTHER_ID</summary>
		public const string cnOtherId		= "other_id";
		/// <summary>Database Column name for OTHER_LOCATION_ID</summary>
		public const string cnOtherLocationId		= "other_location_id";


		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WtTrans()
		{
			// The table name is set before any field is added, so the field list is registered
			// against this table.
			base.SetTableName(dbTableName);
			base.SetIdentity(false);
			// Every property below reads and writes through the name registered here. A column
			// that is never added has no field for its accessor to use.
			base.AddField(cnAssetId, 1, false);
			base.AddField(cnTransDate, 3, false);
			base.AddField(cnTransType, 1, false);
			base.AddField(cnLocationId, 1, false);
			base.AddField(cnCustomerId, 1, false);
			base.AddField(cnEmployeeId, 1, false);
			base.AddField(cnDueDate, 3, false);
			base.AddField(cnDisposeReasonId, 1, false);
			base.AddField(cnUserId, 1, false);
			base.AddField(cnMaintNoteId, 1, false);
			base.AddField(cnConditionId, 1, false);
			base.AddField(cnMaintComplete, 0, false);
			base.AddField(cnSyncStatus, 1, false);
			base.AddField(cnGUID, 0, false);
			base.AddField(cnSignatureId, 1, false);
			base.AddField(cnScheduleId, 1, false);
			base.AddField(cnReservationId, 1, false);
			base.AddField(cnOtherId, 0, false);
			base.AddField(cnOtherLocationId, 1, false);
		}

		#endregion

		#region Field Accessors

		/// <summary>
		/// MAINT_COMPLETE property.
		/// </summary>
		public string MaintComplete
		{
			get{ return base.GetFieldValueAsString(cnMaintComplete);}
			set{ base.SetFieldValue(cnMaintComplete, value );}
		}

		/// <summary>
		/// MAINT_NOTE_ID property.
		/// </summary>
		public int MaintNoteId
		{
			get{ return base.GetFieldValueAsInt(cnMaintNoteId);}
			set{ base.SetFieldValue(cnMaintNoteId, value );}
		}

		/// <summary>
		/// CONDITION_ID property.
		/// </summary>
		public int ConditionId
		{
			get{ return base.GetFieldValueAsInt(cnConditionId);}
			set{ base.SetFieldValue(cnConditionId, value );}
		}

		/// <summary>
		/// ASSET_ID property.
		/// </summary>
		public int AssetId
		{
			get{ return base.GetFieldValueAsInt(cnAssetId);}
			set{ base.SetFieldValue(cnAssetId, value );}
		}

		/// <summary>
		/// TRANS_DATE property.
		/// </summary>
		public DateTime TransDate
		{
			get{ return base.GetFieldValueAsDateTime(cnTransDate);}
			set{ base.SetFieldValue(cnTransDate, value );}
		}

		/// <summary>
		/// TRANS_TYPE property.
		/// </summary>
		public int TransType
		{
			get{ return base.GetFieldValueAsInt(cnTransType);}
			set{ base.SetFieldValue(cnTransType, value );}
		}

		/// <summary>
		/// LOCATION_ID property.
		/// </summary>
		public int LocationId
		{
			get{ return base.GetFieldValueAsInt(cnLocationId);}
			set{ base.SetFieldValue(cnLocationId, value );}
		}

		/// <summary>
		/// CUSTOMER_ID property.
		/// </summary>
		public int CustomerId
		{
			get{ return base.GetFieldValueAsInt(cnCustomerId);}
			set{ base.SetFieldValue(cnCustomerId, value );}
		}

		/// <summary>
		/// EMPLOYEE_ID property.
		/// </summary>
		public int EmployeeId
		{
			get{ return base.GetFieldValueAsInt(cnEmployeeId);}
			set{ base.SetFieldValue(cnEmployeeId, value );}
		}

		/// <summary>
		/// DUE_DATE property.
		/// </summary>
		public DateTime DueDate
		{
			get{ return base.GetFieldValueAsDateTime(cnDueDate);}
			set{ base.SetFieldValue(cnDueDate, value );}
		}

		/// <summary>
		/// DISPOSE_REASON_ID property.
		/// </summary>
		public int DisposeReasonId
		{
			get{ return base.GetFieldValueAsInt(cnDisposeReasonId);}
			set{ base.SetFieldValue(cnDisposeReasonId, value );}
		}

		/// <summary>
		/// USER_ID property.
		/// </summary>
		public int UserId
		{
			get{ return base.GetFieldValueAsInt(cnUserId);}
			set{ base.SetFieldValue(cnUserId, value );}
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

		/// <summary>
		/// SIGNATURE_ID property.
		/// </summary>
		public int SignatureId
		{
			get{ return base.GetFieldValueAsInt(cnSignatureId);}
			set{ base.SetFieldValue(cnSignatureId, value );}
		}

		/// <summary>
		/// SCHEDULE_ID property.
		/// </summary>
		public int ScheduleId
		{
			get{ return base.GetFieldValueAsInt(cnScheduleId);}
			set{ base.SetFieldValue(cnScheduleId, value );}
		}

		/// <summary>
		/// RESERVATION_ID property.
		/// </summary>
		public int ReservationId
		{
			get{ return base.GetFieldValueAsInt(cnReservationId);}
			set{ base.SetFieldValue(cnReservationId, value );}
		}

		/// <summary>
		/// OTHER_ID property.
		/// </summary>
		public string OtherId
		{
			get{ return base.GetFieldValueAsString(cnOtherId);}
			set{ base.SetFieldValue(cnOtherId, value );}
		}

		/// <summary>
		/// OTHER_LOCATION_ID property.
		/// </summary>
		public int OtherLocationId
		{
			get{ return base.GetFieldValueAsInt(cnOtherLocationId);}
			set{ base.SetFieldValue(cnOtherLocationId, value );}
		}


		#endregion

		#region CRUD Methods

		/// <summary>
		/// Retrieve an array of objects from the database.
		/// Records returned are based on the populated fields of this object, used as a query template.
		/// </summary>
		public WtTrans[] RetrieveArray()
		{
			// The select statement is built from the fields already set on this object, used as a
			// template. A fresh object with nothing set is the broadest query. Each matching row
			// comes back as its own new WtTrans.
			return PopulateArray( WtDbConnectionMgr.ExecuteSql( base.GetRetrieveSql() ) );
		}

		#endregion

		#region Populate Data

		/// <summary>
		/// Builds one record from row nRow of an existing result set. The caller must pass a row
		/// index below sqlResults.RowCount.
		/// </summary>
		public static WtTrans PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTrans currentObject = new WtTrans();
			currentObject.Populate(sqlResults, nRow);
			return currentObject;
		}

		/// <summary>
		/// The array is sized from RowCount, so an empty result gives a zero-length array rather
		/// than null. Callers can loop over it without a null check.
		/// </summary>
		public static WtTrans[] PopulateArray(WtSqlResults sqlResults)
		{
			WtTrans[] currentObjectArray = new WtTrans[sqlResults.RowCount];

			for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
			{
				// Each row gets a freshly constructed object, so no field values carry over from
				// one row to the next.
				currentObjectArray[iRow] = new WtTrans();
				currentObjectArray[iRow].Populate(sqlResults, iRow);
			}
			return currentObjectArray;
		}

		#endregion

		#region Clone

		/// <summary>
		/// The clone is built through the constructor, so its table name and field list come from
		/// there. Only the field values are taken from this object, by CopyFields. Any column added
		/// to the constructor is therefore present in clones as well.
		/// </summary>
		public WtTrans Clone()
		{
			WtTrans clone = new WtTrans();
			CopyFields(clone);
			return clone;
		}

		#endregion
	} // end of WtTrans
}
