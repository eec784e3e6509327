/*
 * Maps rows of the departments table to objects. The constructor registers the table name and each
 * column with the WtTableObject base, the typed properties read and write through those same
 * column-name constants, and the retrieve methods run the base-built query and wrap each result
 * row in a new instance.
 */
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	#region WtDepartment
	public class WtDepartment:WtTableObject
	{
		#region Class Constants
		public const string dbTableName = "departments";
		public const string cnDepartmentId = "department_id";
		public const string cnDepartmentCode = "department_code";
		public const string cnDepartmentName = "department_name";
		public const string cnSyncStatus = "sync_status";
		public const string cnGUID = "guid";
		#endregion

		#region Constructor(s)
		public WtDepartment()
		{
			SetTableName(dbTableName);
			SetIdentity(false);
			AddField(cnDepartmentId, 1, false);
			AddField(cnDepartmentCode, 0, false);
			AddField(cnDepartmentName, 0, false);
			AddField(cnSyncStatus, 1, false);
			AddField(cnGUID, 0, false);
		}
		#endregion

		#region Accessor Properties (Fields)
		public int DepartmentId
		{
			get { return GetFieldValueAsInt(cnDepartmentId); }
			set { SetFieldValue(cnDepartmentId, value); }
		}
		public string DepartmentCode
		{
			get { return GetFieldValueAsString(cnDepartmentCode); }
			set { SetFieldValue(cnDepartmentCode, value); }
		}
		public string DepartmentName
		{
			get { return GetFieldValueAsString(cnDepartmentName); }
			set { SetFieldValue(cnDepartmentName, value); }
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

		/// <summary>
		/// Executes the SQL from GetRetrieveSql and returns new objects, one per row; the instance
		/// it is called on is left unfilled.
		/// </summary>
		public WtDepartment[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
		
		public static WtDepartment PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtDepartment dbObject = new WtDepartment();
			dbObject.Populate(sqlResults, nRow);
			return dbObject;
		}
		/// <summary>
		/// Sizes the array by RowCount, so zero rows give an empty array rather than null; element
		/// i is filled from row i.
		/// </summary>
		public static WtDepartment[] PopulateArray(WtSqlResults sqlResults)
		{
			WtDepartment[] dbObjects = new WtDepartment[sqlResults.RowCount];
			for(int iIdx = 0; iIdx < sqlResults.RowCount; iIdx++)
			{
				dbObjects[iIdx] = new WtDepartment();
				dbObjects[iIdx].Populate(sqlResults, iIdx);
			}
			return dbObjects;
		}
		#endregion

		/// <summary>
		/// The fresh instance registers the same columns in its constructor before CopyFields
		/// receives it.
		/// </summary>
		public WtDepartment Clone()
		{
			WtDepartment dbObject = new WtDepartment();
			CopyFields(dbObject);
			return dbObject;
		}
		
		
	}
	#endregion
}
