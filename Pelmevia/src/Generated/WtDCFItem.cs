using System.Xml.Serialization;
using System.Data.SqlClient;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Typed record for one row of the "DCF_item" table. The name constants must keep the same
	/// spelling and case as the schema.
	/// </summary>
	public class WtDCFItem : WtTableObject
	{
		//Definition values - inserted from WtTableObjectDef.
		/// <summary>Database Table Name</summary>
		public const string dbTableName     = "DCF_item";

		/// <summary>Database Column name for DCF_ID</summary>
		public const string cnDCFId		= "DCF_id";
		/// <summary>Database Column name for ITEM_ID</summary>
		public const string cnItemId		= "item_id";
		/// <summary>Database Column name for POSITION</summary>
		public const string cnPosition		= "position";


		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WtDCFItem()
		{
			// The table name is set before the three fields are registered.
			base.SetTableName(dbTableName);
			base.SetIdentity(false);
			base.AddField(cnDCFId, 1, false);
			base.AddField(cnItemId, 1, false);
			base.AddField(cnPosition, 1, false);
		}

		#endregion

		#region Field Accessors

		/// <summary>
		/// DCF_ID property.
		/// </summary>
		public int DCFId
		{
			get{ return base.GetFieldValueAsInt(cnDCFId);}
			set{ base.SetFieldValue(cnDCFId, value );}
		}

		/// <summary>
		/// ITEM_ID property.
		/// </summary>
		public int ItemId
		{
			get{ return base.GetFieldValueAsInt(cnItemId);}
			set{ base.SetFieldValue(cnItemId, value );}
		}

		/// <summary>
		/// POSITION property.
		/// </summary>
		public int Position
		{
			get{ return base.GetFieldValueAsInt(cnPosition);}
			set{ base.SetFieldValue(cnPosition, value );}
		}


		#endregion

		#region CRUD Methods

		/// <summary>
		/// Retrieve an array of objects from the database.
		/// Records returned are based on the populated fields of this object, used as a query template.
		/// </summary>
		public WtDCFItem[] RetrieveArray()
		{
			// Rows are matched on the fields set on this object. For example, setting only DCFId
			// returns every row with that DCFId.
			return PopulateArray( WtDbConnectionMgr.ExecuteSql( base.GetRetrieveSql() ) );
		}

		#endregion

		#region Populate Data

		/// <summary>
		/// nRow must index an existing row in sqlResults.
		/// </summary>
		public static WtDCFItem PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtDCFItem currentObject = new WtDCFItem();
			currentObject.Populate(sqlResults, nRow);
			return currentObject;
		}

		/// <summary>
		/// The array is never null. A result with no rows gives a zero-length array.
		/// </summary>
		public static WtDCFItem[] PopulateArray(WtSqlResults sqlResults)
		{
			WtDCFItem[] currentObjectArray = new WtDCFItem[sqlResults.RowCount];

			for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
			{
				currentObjectArray[iRow] = new WtDCFItem();
				currentObjectArray[iRow].Populate(sqlResults, iRow);
			}
			return currentObjectArray;
		}

		#endregion

		#region Clone

		/// <summary>
		/// The table and fields come from the constructor, and only the values are copied by
		/// CopyFields.
		/// </summary>
		public WtDCFItem Clone()
		{
			WtDCFItem clone = new WtDCFItem();
			CopyFields(clone);
			return clone;
		}

		#endregion
	} // end of WtDCFItem
}
