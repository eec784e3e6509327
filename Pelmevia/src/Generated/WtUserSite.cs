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
	public class WtUserSite : WtTableObject
		{
		public  const string dbTableName		= "user_site";
		public  const string cnUserId		= "user_id";
		public  const string cnSiteId		= "site_id";

		
		/// <summary>
		/// Declares both columns of the user_site row; every query built by the base class depends
		/// on these field registrations.
		/// </summary>
		public WtUserSite()
			{
			this.SetTableName(dbTableName);
			this.AddField( cnUserId, (int)WtDbColumnTypes.Integer, false );
			this.AddField( cnSiteId, (int)WtDbColumnTypes.Integer, false );
			}

		/// <summary>
		/// Reads the user_id column as an int and writes it back through the base field store.
		/// </summary>
		public int UserId
			{
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId, value); }
			}

		public int SiteId
			{
			get { return GetFieldValueAsInt(cnSiteId); }
			set { SetFieldValue(cnSiteId, value); }
			}


		/// <summary>
		/// Fill in a collection with objects created from rows in an result set.
		/// </summary>
		public WtUserSite[] RetrieveArray()
			{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
			}


		/// <summary>
		/// Populate a single object from a sql result set. 
		/// </summary>
		public static WtUserSite PopulateObject(WtSqlResults sqlResults, int nRow)
			{
			WtUserSite obj = new WtUserSite();
			obj.Populate(sqlResults, nRow);
			return obj;
			}


		/// <summary>
		/// Create and populate an array of objects from a sql result set. 
		/// </summary>
		public static WtUserSite[] PopulateArray(WtSqlResults sqlResults)
			{
			// The array length equals the row count, so an empty result gives an empty array
			// rather than null.
			WtUserSite[] objArray;

			objArray = new WtUserSite[sqlResults.RowCount];

			for (int ii=0; ii < sqlResults.RowCount; ii++)
				{
				objArray[ii] = new WtUserSite();
				objArray[ii].Populate(sqlResults, ii);
				}

			return objArray;
			}


		/// <summary>
		/// Create an object with values copied from this object. 
		/// </summary>
		public WtUserSite Clone()
			{
			WtUserSite obj = new WtUserSite();
			CopyFields(obj);
			return obj;
			}


		} // End of Table Class
	}
