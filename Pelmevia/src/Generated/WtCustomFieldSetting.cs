namespace Pelmevia.Generated
{
	using System;
	using Pelmevia.DataAccess.SqlCe;

	/// <summary>
	/// Maps one row of custom_field_setting. Each cn constant is the column name passed to AddField
	/// and to the field getters and setters, so a constant must match both its AddField call and
	/// the database column.
	/// </summary>
	public class WtCustomFieldSetting : WtTableObject
	{
		/// <summary>
		/// Set this to be the table name that this obj 
		/// will represent. 
		/// </summary>
		public new const string dbTableName	= "custom_field_setting";
		public const string cnTableName	= "table_name";
		public const string cnFieldName	= "field_name";
		public const string cnVisible	= "visible";
		public const string cnControl	= "control";
		public const string cnLabel	= "label";
		public const string cnRequired	= "required";
		public const string cnDataType	= "data_type";
		public const string cnDCFID	= "DCF_id";
		public const string cnUserEditable	= "user_editable";

		public WtCustomFieldSetting()
		{
			// The table name is set before any field is added.
			SetTableName( dbTableName );
			// SetIdentity(false) marks the table as having no identity column.
			SetIdentity( false );

			AddField( cnTableName, arrFieldDataType.String, false );
			AddField( cnFieldName, arrFieldDataType.String, false );
			AddField( cnVisible, arrFieldDataType.String, false );
			AddField( cnControl, arrFieldDataType.String, false );
			AddField( cnLabel, arrFieldDataType.String, false );
			// Required, DataType, DCFID and UserEditable are stored as Int, while the other
			// columns are stored as String.
			AddField( cnRequired, arrFieldDataType.Int, false );
			AddField( cnDataType, arrFieldDataType.Int, false );
			AddField( cnDCFID, arrFieldDataType.Int, false );
			AddField( cnUserEditable, arrFieldDataType.Int, false );
		}

		#region Field Value Members

		public string TableName
		{
			get { return GetFieldValueAsString( cnTableName ); }
			set { SetFieldValue( cnTableName, value ); }
		}



		public string FieldName
		{
			get { return GetFieldValueAsString( cnFieldName ); }
			set { SetFieldValue( cnFieldName, value ); }
		}



		public string Visible
		{
			get { return GetFieldValueAsString( cnVisible ); }
			set { SetFieldValue( cnVisible, value ); }
		}



		public string Control
		{
			get { return GetFieldValueAsString( cnControl ); }
			set { SetFieldValue( cnControl, value ); }
		}



		public string Label
		{
			get { return GetFieldValueAsString( cnLabel ); }
			set { SetFieldValue( cnLabel, value ); }
		}



		public int Required
		{
			get { return GetFieldValueAsInt( cnRequired ); }
			set { SetFieldValue( cnRequired, value ); }
		}



		public int DataType
		{
			get { return GetFieldValueAsInt( cnDataType ); }
			set { SetFieldValue( cnDataType, value ); }
		}



		public int DCFID
		{
			get { return GetFieldValueAsInt( cnDCFID ); }
			set { SetFieldValue( cnDCFID, value ); }
		}



		/// <summary>
		/// This column is added as Int but read as a string, so the getter returns the Int column's
		/// value converted to text.
		/// </summary>
		public string UserEditable
		{
			get { return GetFieldValueAsString( cnUserEditable ); }
			set { SetFieldValue( cnUserEditable, value ); }
		}



		#endregion

		#region Retrieve Members
		
		/// <summary>
		/// Retrieves an array of WtCustomFieldSetting objects
		/// based on the current filter being set.  If no filter
		/// is set then it will return all the records for this
		/// object type.
		/// </summary>
		/// <returns>An array of WtCustomFieldSetting objects</returns>
		public WtCustomFieldSetting [] RetrieveArray() 
		{
			return PopulateArray( WtDbConnectionMgr.ExecuteSql( this.GetRetrieveSql() ) );
		}
		
		/// <summary>
		/// Populates a new WtCustomFieldSetting object from 
		/// a provide result set and row index
		/// </summary>
		public static WtCustomFieldSetting PopulateObject( WtSqlResults sqlResults, int nRow )
		{
			WtCustomFieldSetting obj = new WtCustomFieldSetting();
			obj.Populate( sqlResults, nRow );
			return obj;
		}

		/// <summary>
		/// Populates a list of WtCustomFieldSetting objects
		/// from a provided result set.
		/// </summary>
		public static WtCustomFieldSetting[] PopulateArray( WtSqlResults sqlResults )
		{
			// The array is sized from RowCount, so an empty result set gives an empty array, never
			// null.
			WtCustomFieldSetting[] theArray = new WtCustomFieldSetting [ sqlResults.RowCount ];
			for ( int i = 0; i < sqlResults.RowCount; i++ )
			{
				theArray[i] = new WtCustomFieldSetting();
				// Each element is a fresh object filled from row i, so no two elements share field
				// storage.
				theArray[i].Populate( sqlResults, i );
			}
			return theArray;
		}

		#endregion
		
		/// <summary>
		/// Returns a clone of this object.
		/// </summary>
		public WtCustomFieldSetting Clone()
		{
			// CopyFields writes this object's field values into the new object; the new object
			// keeps the table name and field list its constructor gave it.
			WtCustomFieldSetting theObject = new WtCustomFieldSetting();
			base.CopyFields( (WtTableObject) theObject );
			return theObject;
		}
	}
}
