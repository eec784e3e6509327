/*
 * Maps rows of the asset_transactions table onto typed properties. The constructor registers the
 * table name and twenty-three columns of int, DateTime, bool, decimal and string types. Each
 * property reads or writes one of those columns through its column constant. RetrieveArray,
 * PopulateArray and PopulateObject turn a result set into instances. Every instance, clones
 * included, is built by the constructor, so all of them carry the same field list.
 */
using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;

namespace Pelmevia.Generated
{
	public class WtAssetTrans : WtTableObject
	{
		/// <summary>
		/// Each constant names one table column and is shared by that column's AddField call and
		/// its property, so both follow a rename.
		/// </summary>
		public const string dbTableName = "asset_transactions";
		public const string cnTransactionId = "transaction_id";
		public const string cnTransType = "trans_type";
		public const string cnAssetId = "asset_id";
		public const string cnLocationId = "location_id";
		public const string cnOtherLocationId = "other_location_id";
		public const string cnUserId = "user_id";
		public const string cnDepartmentId = "department_id";
		public const string cnReasonId = "reason_id";
		public const string cnActionType = "action_type";
		public const string cnEntryDate = "entry_date";
		public const string cnTransDate = "trans_date";
		public const string cnDateAcquired = "date_acquired";
		public const string cnMaintDate = "maint_date";
		public const string cnMaintComplete = "maint_complete";
		public const string cnConditionId = "condition_id";
		public const string cnCost = "cost";
		public const string cnCustomerId = "customer_id";
		public const string cnEmployeeId = "employee_id";
		public const string cnSupplierId = "supplier_id";
		public const string cnSerialNumber = "serial_number";
		public const string cnSyncStatus = "sync_status";
		public const string cnRecordSource = "record_source";
		public const string cnCompanyId = "company_id";

		// Constructors
		public WtAssetTrans()
		{
			// The table name and the full field list are set before anything else. Every property
			// and the retrieve methods refer to these registered names, so a new column needs both
			// an AddField call here and a property below.
			SetTableName(dbTableName);
			SetIdentity(false);

			// Construct the full list

			// These are all of the columns in the table
			// The 2nd parameter is the datatype, where 0=string, 1=int, 2=decimal, 3=datetime, 4=bool.
			AddField(cnTransactionId, enumPelmeviaType.INT, false);
			AddField(cnTransType, enumPelmeviaType.INT, false);
			AddField(cnAssetId, enumPelmeviaType.INT, false);
			AddField(cnLocationId, enumPelmeviaType.INT, false);
			AddField(cnOtherLocationId, enumPelmeviaType.INT, false);
			AddField(cnUserId, enumPelmeviaType.INT, false);
			AddField(cnDepartmentId, enumPelmeviaType.INT, false);
			AddField(cnReasonId, enumPelmeviaType.INT, false);
			AddField(cnActionType, enumPelmeviaType.INT, false);
			AddField(cnEntryDate, enumPelmeviaType.DATETIME, false);
			AddField(cnTransDate, enumPelmeviaType.DATETIME, false);
			AddField(cnDateAcquired, enumPelmeviaType.DATETIME, false);
			AddField(cnMaintDate, enumPelmeviaType.DATETIME, false);
			// MaintComplete is the only BOOL field and Cost the only DECIMAL one. They are read
			// back through GetFieldValueAsBool and GetFieldValueAsDecimal to match those
			// registrations.
			AddField(cnMaintComplete, enumPelmeviaType.BOOL, false);
			AddField(cnConditionId, enumPelmeviaType.INT, false);
			AddField(cnCost, enumPelmeviaType.DECIMAL, false);
			AddField(cnCustomerId, enumPelmeviaType.INT, false);
			AddField(cnEmployeeId, enumPelmeviaType.INT, false);
			AddField(cnSupplierId, enumPelmeviaType.INT, false);
			// SerialNumber and RecordSource are the only two string columns; every other column is
			// int, DateTime, bool or decimal.
			AddField(cnSerialNumber, enumPelmeviaType.STRING, false);
			AddField(cnSyncStatus, enumPelmeviaType.INT, false);
			AddField(cnRecordSource, enumPelmeviaType.STRING, false);
			AddField(cnCompanyId, enumPelmeviaType.INT, false);
		}

		public int TransactionId
		{
			get { return GetFieldValueAsInt(cnTransactionId); }
			set { SetFieldValue(cnTransactionId, value); }
		}
		public int TransType
		{
			get { return GetFieldValueAsInt(cnTransType); }
			set { SetFieldValue(cnTransType, value); }
		}
		public int AssetId
		{
			get { return GetFieldValueAsInt(cnAssetId); }
			set { SetFieldValue(cnAssetId, value); }
		}
		public int LocationId
		{
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}
		/// <summary>
		/// OtherLocationId is a second location column beside LocationId, set and read
		/// independently of it.
		/// </summary>
		public int OtherLocationId
		{
			get { return GetFieldValueAsInt(cnOtherLocationId); }
			set { SetFieldValue(cnOtherLocationId, value); }
		}
		public int UserId
		{
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId, value); }
		}
		public int DepartmentId
		{
			get { return GetFieldValueAsInt(cnDepartmentId); }
			set { SetFieldValue(cnDepartmentId, value); }
		}
		public int ReasonId
		{
			get { return GetFieldValueAsInt(cnReasonId); }
			set { SetFieldValue(cnReasonId, value); }
		}
		public int ActionType
		{
			get { return GetFieldValueAsInt(cnActionType); }
			set { SetFieldValue(cnActionType, value); }
		}
		/// <summary>
		/// EntryDate, TransDate, DateAcquired and MaintDate are the four DateTime properties. Each
		/// is registered as DATETIME in the constructor, so the DateTime accessor matches its field
		/// type.
		/// </summary>
		public DateTime EntryDate
		{
			get { return GetFieldValueAsDateTime(cnEntryDate); }
			set { SetFieldValue(cnEntryDate, value); }
		}
		public DateTime TransDate
		{
			get { return GetFieldValueAsDateTime(cnTransDate); }
			set { SetFieldValue(cnTransDate, value); }
		}
		public DateTime DateAcquired
		{
			get { return GetFieldValueAsDateTime(cnDateAcquired); }
			set { SetFieldValue(cnDateAcquired, value); }
		}
		public DateTime MaintDate
		{
			get { return GetFieldValueAsDateTime(cnMaintDate); }
			set { SetFieldValue(cnMaintDate, value); }
		}
		public bool MaintComplete
		{
			get { return GetFieldValueAsBool(cnMaintComplete); }
			set { SetFieldValue(cnMaintComplete, value); }
		}
		public int ConditionId
		{
			get { return GetFieldValueAsInt(cnConditionId); }
			set { SetFieldValue(cnConditionId, value); }
		}
		public decimal Cost
		{
			get { return GetFieldValueAsDecimal(cnCost); }
			set { SetFieldValue(cnCost, value); }
		}
		public int CustomerId
		{
			get { return GetFieldValueAsInt(cnCustomerId); }
			set { SetFieldValue(cnCustomerId, value); }
		}
		public int EmployeeId
		{
			get { return GetFieldValueAsInt(cnEmployeeId); }
			set { SetFieldValue(cnEmployeeId, value); }
		}
		public int SupplierId
		{
			get { return GetFieldValueAsInt(cnSupplierId); }
			set { SetFieldValue(cnSupplierId, value); }
		}
		public string SerialNumber
		{
			get { return GetFieldValueAsString(cnSerialNumber); }
			set { SetFieldValue(cnSerialNumber, value); }
		}
		public int SyncStatus
		{
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
		}
		public string RecordSource
		{
			get { return GetFieldValueAsString(cnRecordSource); }
			set { SetFieldValue(cnRecordSource, value); }
		}
		public int CompanyId
		{
			get { return GetFieldValueAsInt(cnCompanyId); }
			set { SetFieldValue(cnCompanyId, value); }
		}

		// Methods
		
		// Retrieve multiple rows
		public WtAssetTrans[] RetrieveArray()
		{
			// The query comes from GetRetrieveSql on this instance and runs through
			// WtDbConnectionMgr; PopulateArray then maps the rows into new WtAssetTrans instances.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		// Populator for this object
		// Essentially, given a collection of a certain object, allocate and instantiate all of the objects,
		//  and return the array of these objects
		public static WtAssetTrans PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// Builds a new instance and fills it from row nRow only; PopulateArray does the same
			// for every row.
			WtAssetTrans Object = new WtAssetTrans();
			Object.Populate(sqlResults, nRow);
			return Object;
		}

		public static WtAssetTrans[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized to RowCount, so a result with zero rows returns an empty array
			// and not null; with 2 rows, elements 0 and 1 are filled from rows 0 and 1.
			WtAssetTrans[] Objects = new WtAssetTrans[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				Objects[i] = new WtAssetTrans();
				Objects[i].Populate(sqlResults, i);
			}
			return Objects;
		}

		public WtAssetTrans Clone()
		{
			// The copy is built by the constructor, so it already has this table name and field
			// list before it is passed to CopyFields.
			WtAssetTrans cloned = new WtAssetTrans();
			CopyFields(cloned);
			return cloned;
		}
	}
}
