namespace Pelmevia.Generated
{
	using Pelmevia.Utility;
	using Pelmevia.DataAccess;
	using Pelmevia.DataAccess.SqlCe;

    ///////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>Generated database class for WtCustomValues.</summary>
    ///
    ///
    /// <remarks>
    /// Do not make changes to this class, any changes will be lost the next time this file is
    /// generated. Any modifications to this class should be made in the hand coded base class 
    /// file. 
    /// 
    /// Any changes made to the form designer exiting the designer and saving it will alter and
    /// update this class. Any changes made here AFTER exiting and/or saving the designer will
    /// be lost.
    /// 
    /// Generated 8/13/2008</remarks>
    ///////////////////////////////////////////////////////////////////////////////////////////
	public class WtCustomValues : WtTableObject
	{
		// Public constants containing table name and field names.
		public const string dbTableName = "custom_values";		
		public const string cnFormId = "form_id";
		public const string cnCustomField = "custom_field";
		public const string cnCustomValue = "custom_value";
		/// <summary>
		/// "order" and "default" are SQL reserved words, so any SQL built from these names must
		/// quote them.
		/// </summary>
		public const string cnOrder = "order";
		public const string cnDefault = "default";

		
        /// <summary>Class constructor.</summary>
		public WtCustomValues() : base()
        {
            // Every field is registered here, and the accessors below work only on names added in
            // this constructor.
            this.SetTableName(WtCustomValues.dbTableName);

            // The table has no identity column, so the key values are supplied by the caller
            // rather than by the database.
            this.SetIdentity(false);

            // The second argument is 1 for the int columns (form_id, order) and 0 for the string
            // and bool columns.
            AddField(cnFormId, 1, false);
            AddField(cnCustomField, 0, false);
            AddField(cnCustomValue, 0, false);
            AddField(cnOrder, 1, false);
            AddField(cnDefault, 0, false);
        }

		#region Public Table Accessor Properties

        // form_id
        public int FormId
        {
            get { return GetFieldValueAsInt(cnFormId); }
            set { SetFieldValue(WtCustomValues.cnFormId, value); }
        }

        // custom_field
        public string CustomField
        {
            get { return GetFieldValueAsString(cnCustomField); }
            set { SetFieldValue(WtCustomValues.cnCustomField, value); }
        }

        // custom_value
        public string CustomValue
        {
            get { return GetFieldValueAsString(cnCustomValue); }
            set { SetFieldValue(WtCustomValues.cnCustomValue, value); }
        }

        // order
        public int Order
        {
            get { return GetFieldValueAsInt(cnOrder); }
            set { SetFieldValue(WtCustomValues.cnOrder, value); }
        }

        // default
        public bool Default
        {
            // The value is read through GetFieldValueAsBool even though the field was added with
            // the same flag as the string columns.
            get { return GetFieldValueAsBool(cnDefault); }
            set { SetFieldValue(WtCustomValues.cnDefault, value); }
        }

		#endregion

		#region Static Class Methods

        // Retrieves the contents of the table from the database and populates objects with the
        // results. Consider usage on database with large number of records as potential
        // performance implications can occur.
        //
        // Returns an array of WtCustomValues objects
        public WtCustomValues[] RetrieveArray() 
		{	
			// This loads every row of custom_values into memory at once.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
		}

		/// <summary>Populates an instance of this class from a results object.</summary>
		/// <param name="sqlResults">The results object containing the data.</param>
		/// <param name="nRow">Row number of the object in the results object</param>
		/// <returns>Returns a populated object.</returns>
		public static WtCustomValues PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCustomValues rtnObject = new WtCustomValues();

            rtnObject.Populate(sqlResults, nRow);
			return rtnObject;
		}
		
		/// <summary>Populates an array of objects from a results object.</summary>
		/// <param name="sqlResults">The results object containing the data.</param>
		/// <returns>Returns an array of populated objects.</returns>
		public static WtCustomValues[] PopulateArray(WtSqlResults sqlResults)
		{
			// Sized from RowCount, so an empty result gives an empty array rather than null.
			WtCustomValues[] rtnVal = new WtCustomValues[sqlResults.RowCount];

			// copy to array
            for (int i = 0; i < sqlResults.RowCount; ++i)
            {
                rtnVal[i] = new WtCustomValues();
                // Each element is a new instance, so the objects share no field state.
                rtnVal[i].Populate(sqlResults, i);
            }
			
			return rtnVal;
		}

		#endregion
		
		#region Public and Private Class Methods And Functions

		/// <summary>Creates a new object with the same property values as itself.</summary>
		/// <returns>Returns the cloned object</returns>
		public WtCustomValues Clone()
		{
			WtCustomValues dataObj = new WtCustomValues();
            // Only the field values are copied into the new object; table name and identity
            // settings come from its own constructor.
            this.CopyFields(dataObj);

			return dataObj;
		}

		#endregion
	}
}
