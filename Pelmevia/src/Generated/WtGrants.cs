using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    //
    // This class is the table wrapper for Grants which contains abstract table data and table access
    //

    /// <summary>
    /// The Grants table contains the grant information for users. Users are assigned to groups each
    ///of which has a grant level associated with it. Each grants record will define what that grant level
    ///can do within the PELMEVIA system.
    /// </summary>
    public class WtGrants : WtTableObject
    {
        /// <summary>
        /// The actual name of the table being wrapped
        /// </summary>
        public const string dbTableName = @"grants";
        /// <summary>
        /// Actual name of the grant_id field in database
        ///This is referenced on the SSGroup.GrantId property
        /// </summary>
        public const string cnGrantId = @"grant_id";
        /// <summary>
        /// Actual name of the name field in database
        ///Each grants record has a descriptive name for the defined grants. Those names are returned
        ///in the client joins as a dereferenced name.
        /// </summary>
        public const string cnName = @"name";

        /// <summary>
        /// This method will set all of the parameters to the base class
        /// </summary>
        public WtGrants(): base()
        {
            // Table wrapper for grants; the key is not an identity column, so grant_id has to be
            // set by the caller before an insert.
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnGrantId, WtSqlConstant.DbTypeInt, false);
            AddField(cnName, WtSqlConstant.DbTypeText, false);
        }

        #region Class Properties
        /// <summary>
        /// Database grant_id value
        ///This is referenced on the SSGroup.GrantId property
        /// </summary>
        public int GrantId
        {
            get
            {
                return GetFieldValueAsInt(cnGrantId);
            }
            set
            {
                SetFieldValue(cnGrantId, value);
            }
        }
        /// <summary>
        /// Database name value
        ///Each grants record has a descriptive name for the defined grants. Those names are returned
        ///in the client joins as a dereferenced name.
        /// </summary>
        public string Name
        {
            get
            {
                return GetFieldValueAsString(cnName);
            }
            set
            {
                SetFieldValue(cnName, value);
            }
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// This method will locate all records associated with the WtGrants table object,
        /// create an array of WtGrants objects
        /// </summary>
        /// <returns>An array of WtGrants objects</returns>
        public WtGrants[] RetrieveArray()
        {
            // Runs the retrieve SQL built from the current key fields through the connection
            // manager rather than through a given transaction.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// This method will create an instance of the WtGrants and populate it with
        /// the values from specified data row by matching the columns to the fields of this
        /// WtTableObject instance.
        /// </summary>
        /// <param name="sqlResults">The WtSqlResults to be used to populate the object</param>
        /// <param name="nRow">The row of the specified WtSqlResults to be used</param>
        /// <returns>An instance of the WtGrants object</returns>
        public static WtGrants PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            // Builds a new wrapper and fills it from one result row.
            WtGrants wtGrantsL = new WtGrants();
            wtGrantsL.Populate(sqlResults, nRow);
            return wtGrantsL;
        }

        /// <summary>
        /// This method will populate an array of WtGrants from
        /// and WtSqlResults.
        /// </summary>
        /// <param name="sqlResults">The instance of the WtSqlResults to be used to populate the array</param>
        /// <returns>An array of WtGrants object</returns>
        public static WtGrants[] PopulateArray(WtSqlResults sqlResults)
        {
            //Instance of the WtGrants object to be returned
            WtGrants[] wtGrantsL = new WtGrants[sqlResults.RowCount];

            // The array length equals the row count, so an empty result gives an empty array, not
            // null.
            for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
            {
                wtGrantsL[nRow] = new WtGrants();
                wtGrantsL[nRow].Populate(sqlResults, nRow);
            }

            return wtGrantsL;
        }
        /// <summary>
        /// This will create a deep copy of the WtGrants object.
        /// </summary>
        /// <returns>A clone of this WtGrants object</returns>
        public WtGrants Clone()
        {
            // CopyFields copies this object's field values into the new instance.
            WtGrants wtGrantsL = new WtGrants();
            CopyFields(wtGrantsL);

            return wtGrantsL;
        }
        #endregion
    }
}
