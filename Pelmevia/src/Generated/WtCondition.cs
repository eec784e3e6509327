using System;
using System.Collections.Generic;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// Represents the "condition" table from database "ma_trans_20090814".
    /// 
    /// </summary>
	public class WtCondition : WtTableObject
	{

		#region Table Constants
	
		///<summary>
		///The name of the table in the SQLCE DB
		///</summary>
		public const string dbTableName = "condition";
		
		///<summary>
		///Field: condition_id
		///</summary>
		public const string cnConditionId = "condition_id";
		
		///<summary>
		///Field: description
		///</summary>
		public const string cnDescription = "description";


		#endregion Table Constants

		#region Constructor
		
		///<summary>
		///Initializes the Object List attributes, individual field information.
		///</summary>
		public WtCondition()
		    : base()
		{
            // Set the table and identity information
			base.SetTableName(dbTableName);
			
			
			// No identity column, so condition_id must be set by the caller.
			base.SetIdentity(false);
			
			// Initialize the Field objects and add to the base object
			base.AddField(cnConditionId, (int) WtDbColumnType.dbColumnTypeInteger, false);
			// Description is registered as a text field and read back by the Description property.
			base.AddField(cnDescription, (int) WtDbColumnType.dbColumnTypeText, false);
		
		}
		#endregion Constructor

		#region Fields
		
		#region ConditionId
		///<summary>
		///field: condition_id(read/write)
		///</summary>
		public int ConditionId
		{
			get { return base.GetFieldValueAsInt(cnConditionId); }
            set { base.SetFieldValue(cnConditionId, value); }
		}
		#endregion ConditionId

		#region Description
		///<summary>
		///field: description(read/write)
		///</summary>
		public string Description
		{
			get { return base.GetFieldValueAsString(cnDescription); }
            set { base.SetFieldValue(cnDescription, value); }
		}
		#endregion Description
		
		
		#endregion Fields


		#region Array Methods
		
		///<summary>
		/// Retrieves all records as an array of WtCondition objects.
		///</summary>
		///<returns>A array of WtCondition </returns>
		///<remarks>To be used for small table retrieves.  Results may be very large for large tables.</remarks>
		public WtCondition[] RetrieveArray()
		{
			return WtCondition.PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
		}
		
		///<summary>
		/// Populates a WtCondition object from a WtSqlResults record.
		///</summary>
		///<returns>A WtCondition </returns>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		/// <param name="nRow">The row of the results object to populate the generated object from</param>
		public static WtCondition PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCondition obj = new WtCondition();
            obj.Populate(sqlResults, nRow);
			
			return obj;
		}
		
		///<summary>
		/// Populates an array of WtCondition objects from a WtSqlResults record.
		///</summary>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		///<returns>A array of WtCondition </returns>
		public static WtCondition[] PopulateArray(WtSqlResults sqlResults)
		{
		    // Returns WtCondition objects sized to the number of result rows.
		    WtCondition[] objs = new WtCondition[sqlResults.RowCount];
			
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
                objs[i] = new WtCondition();
		        objs[i].Populate(sqlResults, i);		
			}
			
			return objs;
		}

		
		///<summary>
		/// Creates a copy (clone) of the current WtCondition object.  Performs a deep copy.
		///</summary>
		///<returns>A WtCondition that is a copy of the current object</returns>
		public WtCondition Clone()
		{
			// The copy is a WtCondition; this object's fields are copied into it.
			WtCondition obj = new WtCondition();
			
			base.CopyFields(obj);
			return obj;
		}
		
		#endregion Array Methods

	}
}
