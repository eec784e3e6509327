/*
 * Maps rows of the employees table to objects. Construction sets the table name and registers the
 * id, number, name, sync status and guid columns with the WtTableObject base, and each property
 * gets or sets its value through the matching column-name constant. Retrieval runs the
 * base-generated query and builds one new instance per result row, and Clone produces a separate
 * instance through CopyFields.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	#region WtEmployee
	public class WtEmployee:WtTableObject
	{
		#region Class Constants
		public const string dbTableName = "employees";
		public const string cnEmployeeId = "employee_id";
		public const string cnEmployeeNumber = "employee_number";
		public const string cnFirstName = "first_name";
		public const string cnLastName = "last_name";
		public const string cnSyncStatus = "sync_status";
		public const string cnGUID = "guid";
		#endregion

		#region Constructor(s)
		/// <summary>
		/// Column names added here are the same constants the properties use, so a new column needs
		/// a constant, an AddField call and a property together.
		/// </summary>
		public WtEmployee()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnEmployeeId, 1, false);
			AddField(cnEmployeeNumber, 0, false);
			AddField(cnFirstName, 0, false);
			AddField(cnLastName, 0, false);
			AddField(cnSyncStatus, 1, false);
			AddField(cnGUID, 0, false);
		}
		#endregion

		#region Accessor Properties (Fields)
		public int EmployeeId
		{
			get { return GetFieldValueAsInt(cnEmployeeId); }
			set { SetFieldValue(cnEmployeeId, value); }
		}
		public string EmployeeNumber
		{
			get { return GetFieldValueAsString(cnEmployeeNumber); }
			set { SetFieldValue(cnEmployeeNumber, value); }
		}
		public string FirstName
		{
			get { return GetFieldValueAsString(cnFirstName); }
			set { SetFieldValue(cnFirstName, value); }
		}
		public string LastName
		{
			get { return GetFieldValueAsString(cnLastName); }
			set { SetFieldValue(cnLastName, value); }
		}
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
		
		#endregion

		#region Retrieve Methods

		public WtEmployee[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		/// <summary>
		/// Static counterpart of PopulateArray for one chosen row; each call creates a new
		/// instance.
		/// </summary>
		public static WtEmployee PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtEmployee dbObject = new WtEmployee();
			dbObject.Populate(sqlResults, nRow);
			return dbObject;
		}
		/// <summary>
		/// Returns an empty array, not null, when the results hold no rows.
		/// </summary>
		public static WtEmployee[] PopulateArray(WtSqlResults sqlResults)
		{
			WtEmployee[] dbObjects = new WtEmployee[sqlResults.RowCount];
			for(int iIdx = 0; iIdx < sqlResults.RowCount; iIdx++)
			{
				dbObjects[iIdx] = new WtEmployee();
				dbObjects[iIdx].Populate(sqlResults, iIdx);
			}
			return dbObjects;
		}
		#endregion

		public WtEmployee Clone()
		{
			WtEmployee dbObject = new WtEmployee();
			CopyFields(dbObject);
			return dbObject;
		}
		
		
	}
	#endregion
}
