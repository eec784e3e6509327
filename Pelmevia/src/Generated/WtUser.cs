using System;
using System.Collections.Generic;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// Represents the "users" table from database "ma_trans_20090814".
    /// 
    /// </summary>
	public class WtUser : WtTableObject
	{

		#region Table Constants
	
		///<summary>
		///The name of the table in the SQLCE DB
		///</summary>
		public const string dbTableName = "users";
		
		///<summary>
		///Field: user_id
		///</summary>
		public const string cnUserId = "user_id";
		
		///<summary>
		///Field: user_logon
		///</summary>
		public const string cnUserLogon = "user_logon";
		
		///<summary>
		///Field: password
		///</summary>
		public const string cnPassword = "password";


		#endregion Table Constants

		#region Constructor
		
		///<summary>
		///Initializes the Object List attributes, individual field information.
		///</summary>
		public WtUser()
		    : base()
		{
            // Set the table and identity information
			base.SetTableName(dbTableName);
			
			
			// No identity column, so user_id must be set by the caller.
			base.SetIdentity(false);
			
			// Initialize the Field objects and add to the base object
			base.AddField(cnUserId, (int) WtDbColumnType.dbColumnTypeInteger, false);
			// Fields are registered by column name; the typed properties below look them up by
			// these constants.
			base.AddField(cnUserLogon, (int) WtDbColumnType.dbColumnTypeText, false);
			base.AddField(cnPassword, (int) WtDbColumnType.dbColumnTypeText, false);
		
		}
		#endregion Constructor

		#region Fields
		
		#region UserId
		///<summary>
		///field: user_id(read/write)
		///</summary>
		public int UserId
		{
			get { return base.GetFieldValueAsInt(cnUserId); }
            set { base.SetFieldValue(cnUserId, value); }
		}
		#endregion UserId

		#region UserLogon
		///<summary>
		///field: user_logon(read/write)
		///</summary>
		public string UserLogon
		{
			get { return base.GetFieldValueAsString(cnUserLogon); }
            set { base.SetFieldValue(cnUserLogon, value); }
		}
		#endregion UserLogon

		#region Password
		///<summary>
		///field: password(read/write)
		///</summary>
		public string Password
		{
			get { return base.GetFieldValueAsString(cnPassword); }
            set { base.SetFieldValue(cnPassword, value); }
		}
		#endregion Password
		
		
		#endregion Fields


		#region Array Methods
		
		///<summary>
		/// Retrieves all records as an array of WtUser objects.
		///</summary>
		///<returns>A array of WtUser </returns>
		///<remarks>To be used for small table retrieves.  Results may be very large for large tables.</remarks>
		public WtUser[] RetrieveArray()
		{
			// Loads every row of users with no filter.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
		}
		
		///<summary>
		/// Populates a WtUser object from a WtSqlResults record.
		///</summary>
		///<returns>A WtUser </returns>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		/// <param name="nRow">The row of the results object to populate the generated object from</param>
		public static WtUser PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtUser obj = new WtUser();
            obj.Populate(sqlResults, nRow);
			
			return obj;
		}
		
		///<summary>
		/// Populates an array of WtUser objects from a WtSqlResults record.
		///</summary>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		///<returns>A array of WtUser </returns>
		public static WtUser[] PopulateArray(WtSqlResults sqlResults)
		{
		    // The array length equals the number of result rows; an empty result gives an empty
		    // array.
		    WtUser[] objs = new WtUser[sqlResults.RowCount];
			
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
                objs[i] = new WtUser();
		        objs[i].Populate(sqlResults, i);		
			}
			
			return objs;
		}

		
		///<summary>
		/// Creates a copy (clone) of the current WtUser object.  Performs a deep copy.
		///</summary>
		///<returns>A WtUser that is a copy of the current object</returns>
		public WtUser Clone()
		{
			WtUser obj = new WtUser();
			
			// Copies this object's field values into the new instance.
			base.CopyFields(obj);
			return obj;
		}
		
		#endregion Array Methods

	}
}
