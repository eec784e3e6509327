using System;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// This class handles data for the dispose_reason table.
	/// </summary>
	public class WtDisposeReason : WtTableObject
	{
		/// <summary>
		/// Table these objects map to; the constructor registers it so the base class can build its
		/// SQL against it.
		/// </summary>
		public const string dbTableName = "dispose_reason";
		
		// Column name constants.
		public const string cnDisposeReasonId = "dispose_reason_id";
		public const string cnReasonText = "reason_text";

		
		/// <summary>Default constructor</summary>
		public WtDisposeReason()
		{
			// These statements set up the table/object association.
			SetTableName(dbTableName); //DB table name
			// The table has no identity column, so dispose_reason_id must be set by the caller
			// before insert.
			SetIdentity(false);

			// These statements set up the table fields.
			AddField( cnDisposeReasonId, Pelmevia.DataAccess.SqlCe.WtTableObject.eNumeric, false);
			AddField( cnReasonText, Pelmevia.DataAccess.SqlCe.WtTableObject.eString, false);
		}
			
		// Attributes that maps to column values.		
		public int DisposeReasonId { 
			get { return GetFieldValueAsInt(cnDisposeReasonId); }
			set { SetFieldValue(cnDisposeReasonId, value); }
		}		
		public string ReasonText { 
			get { return GetFieldValueAsString(cnReasonText); }
			set { SetFieldValue(cnReasonText, value); }
		}		
#region Misc
		/// <summary>Retrives and returns an array of dispose_reason Objects </summary>
		/// <returns>An array of dispose_reason Objects</returns>
		public WtDisposeReason[] RetrieveArray()
		{
			// The select is built from the fields and key settings already on this object, so set
			// any key fields first.
			WtSqlSelect sqlCmd = GetRetrieveSql();
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlCmd));
		}//end RetrieveArray

		/// <summary>
		/// Populates and returns an dispose_reason Objects from the sql results obj, fetching data from row specified by row argument
		/// </summary>
		/// <param name="sqlResults">Sql query result set</param>
		/// <param name="nRow">Which row of data to fetch</param>
		/// <returns>an dispose_reason Object</returns>
		public static WtDisposeReason PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtDisposeReason generatedObjClass = new WtDisposeReason();
			generatedObjClass.Populate(sqlResults, nRow);
			return generatedObjClass;
		}//end PopulateObject

		/// <summary>
		/// Creates an array of dispose_reason Objects populated from the sql results obj
		/// </summary>
		/// <param name="sqlResults">Sql query result set</param>
		/// <returns>An array of dispose_reason Objects</returns>
		public static WtDisposeReason[] PopulateArray(WtSqlResults sqlResults)
		{
			// An empty result set gives an empty array, never null.
			WtDisposeReason[] retVal = new WtDisposeReason[sqlResults.RowCount];
			for(int i = 0; i < sqlResults.RowCount; i++)
			{
				retVal[i] = new WtDisposeReason();
				retVal[i].Populate(sqlResults, i);
			}
			return retVal;
		}
		
		/// <summary>
		/// The copy is a new WtDisposeReason filled by CopyFields, with the same table and field
		/// setup.
		/// </summary>
		public WtDisposeReason Clone() {
			WtDisposeReason newObj = new WtDisposeReason();
			CopyFields(newObj);
			return newObj;
		}
#endregion
	}
}
