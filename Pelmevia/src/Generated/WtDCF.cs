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
	public class WtDCF : WtTableObject
		{
		public  const string dbTableName	= "DCF";
		public  const string cnDCFId		= "DCF_id";
		public const string cnDCFTypeId = "DCF_type_id";
		public const string cnDCFIdentifierId = "DCF_identifier_id";
		
		/// <summary>
		/// The constructor maps to the table named in dbTableName, so SQL
		/// built from dbTableName targets the same table as Retrieve.
		/// </summary>
		public WtDCF()
			{
			this.SetTableName(dbTableName);
			// Identity is off, so DCFId must be supplied by the caller before an insert.
			this.SetIdentity(false);
			this.AddField( cnDCFId, (int)WtDbColumnTypes.Integer, false);
			this.AddField( cnDCFTypeId, (int)WtDbColumnTypes.Integer, false );
			this.AddField( cnDCFIdentifierId, (int)WtDbColumnTypes.Integer, false );
			}

		/// <summary>
		/// Key of the row; every column in this mapping is an integer.
		/// </summary>
		public int DCFId
			{
			get { return GetFieldValueAsInt(cnDCFId); }
			set { SetFieldValue(cnDCFId, value); }
			}

		public int DCFTypeId
			{
			get { return GetFieldValueAsInt(cnDCFTypeId); }
			set { SetFieldValue(cnDCFTypeId, value); }
			}

		public int DCFIdentifierId
			{
			get { return GetFieldValueAsInt(cnDCFIdentifierId); }
			set { SetFieldValue(cnDCFIdentifierId, value); }
			}


		/// <summary>
		/// Fill in a collection with objects created from rows in an result set.
		/// </summary>
		public WtDCF[] RetrieveArray()
			{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
			}


		/// <summary>
		/// Populate a single object from a sql result set. 
		/// </summary>
		public static WtDCF PopulateObject(WtSqlResults sqlResults, int nRow)
			{
			WtDCF obj = new WtDCF();
			obj.Populate(sqlResults, nRow);
			return obj;
			}


		/// <summary>
		/// Create and populate an array of objects from a sql result set. 
		/// </summary>
		public static WtDCF[] PopulateArray(WtSqlResults sqlResults)
			{
			WtDCF[] objArray;

			objArray = new WtDCF[sqlResults.RowCount];

			// An empty result set gives an empty array.
			for (int ii=0; ii < sqlResults.RowCount; ii++)
				{
				objArray[ii] = new WtDCF();
				objArray[ii].Populate(sqlResults, ii);
				}

			return objArray;
			}


		/// <summary>
		/// Create an object with values copied from this object. 
		/// </summary>
		public WtDCF Clone()
			{
			WtDCF obj = new WtDCF();
			CopyFields(obj);
			return obj;
			}


		} // End of Table Class
	}
