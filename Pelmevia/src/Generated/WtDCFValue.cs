//for support of Data Collection Field (DCF) datentry
using System;

using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    //
    // This class is the table wrapper for DCFValue which contains abstract table data and table access
    //
    /// <summary>
    /// The DCF Value table describes the various DCF values being recored for an asset
    /// </summary>
    public class WtDCFValue : WtTableObject
    {
        /// <summary>
        /// The actual name of the table being wrapped
        /// </summary>
        public const string dbTableName = @"DCF_value";
        /// <summary>
        /// Actual name of the DCF_value_id field in database
        /// The DCFValueId property represents a unique ID for each record in the DCF value table
        /// </summary>
        public const string cnDCFValueId = @"DCF_value_id";
        /// <summary>
        /// Actual name of the asset_id field in database
        /// This field is the actual ID for the Asset being created or modified
        /// for the new records being created on a FULLTRANSACTION, the ID will be determined
        /// by the download service
        /// </summary>
        public const string cnAssetId = @"asset_id";
        /// <summary>
        /// Actual name of the DCF_id field in database
        /// This field refers to the Database Configuration Field Id
        /// </summary>
        public const string cnDCFId = @"DCF_id";
        /// <summary>
        /// Actual name of the DCF_text_value field in database
        /// The DCF text value is a text field containing the text representation of
        /// the data collection value
        /// </summary>
        public const string cnDCFTextValue = @"DCF_text_value";
        /// <summary>
        /// Actual name of the DCF_number_value field in database
        /// The DCF number value is a int field containing the int representation of
        /// the data collection value
        /// </summary>
        public const string cnDCFNumberValue = @"DCF_number_value";
        /// <summary>
        /// Actual name of the DCF_date_value field in database
        /// The DCF date value is a date field containing the date representation of
        /// the data collection value
        /// </summary>
        public const string cnDCFDateValue = @"DCF_date_value";
        /// <summary>
        /// Actual name of the sync_status field in database
        /// The sync_status indicates the level of synchronization required for this record being
        /// interrogated.  The options are as follows:  UNDELETEABLE=0,FULLTRANSACTION=1,UPDATEMADE=2,FULLINSERTMADE=3
        /// </summary>
        public const string cnSyncStatus = @"sync_status";
        /// <summary>
        /// Actual name of the record_status field in database
        /// Web areas have a record status to show whether it is a discontinued record
        /// </summary>
        public const string cnRecordStatus = @"record_status";

        /// <summary>
        /// This method will set all of the parameters to the base class
        /// </summary>
        public WtDCFValue()
            : base()
        {
            // Wrapper for the DCF_value table; DCF_value_id is not an identity column, so the
            // caller assigns it.
            SetTableName(dbTableName);
            SetIdentity(false);
            AddField(cnDCFValueId, WtSqlConstant.DbTypeInt, false);
            AddField(cnAssetId, WtSqlConstant.DbTypeInt, false);
            AddField(cnDCFId, WtSqlConstant.DbTypeInt, false);
            AddField(cnDCFTextValue, WtSqlConstant.DbTypeText, false);
            // The number and date columns use raw type codes 2 and 3 instead of named
            // WtSqlConstant members.
            AddField(cnDCFNumberValue, 2, false);
            AddField(cnDCFDateValue, 3, false);
            AddField(cnSyncStatus, WtSqlConstant.DbTypeInt, false);
            AddField(cnRecordStatus, WtSqlConstant.DbTypeInt, false);
        }

        #region Class Properties
        /// <summary>
        /// Database DCF_value_id getter/setter property.
        public int DCFValueId
        {
            get
            {
                return GetFieldValueAsInt(cnDCFValueId);
            }
            set
            {
                SetFieldValue(cnDCFValueId, value);
            }
        }
        /// <summary>
        /// Database asset_id getter/setter property.
        /// This field is the actual ID for the Asset being created or modified
        /// for the new records being created on a FULLTRANSACTION, the ID will be determined
        /// by the download service
        /// </summary>
        public int AssetId
        {
            get
            {
                return GetFieldValueAsInt(cnAssetId);
            }
            set
            {
                SetFieldValue(cnAssetId, value);
            }
        }
        /// <summary>
        /// Database DCF_id getter/setter property.
        /// This field refers to the Database Configuration Field Id
        /// </summary>
        public int DCFId
        {
            get
            {
                return GetFieldValueAsInt(cnDCFId);
            }
            set
            {
                SetFieldValue(cnDCFId, value);
            }
        }
        /// <summary>
        /// Database DCF_text_value getter/setter property.
        /// The DCF text value is a text field containing the text representation of
        /// the data collection value
        /// </summary>
        public string DCFTextValue
        {
            get
            {
                return GetFieldValueAsString(cnDCFTextValue);
            }
            set
            {
                SetFieldValue(cnDCFTextValue, value);
            }
        }
        /// <summary>
        /// Database DCF_number_value getter/setter property.
        /// The DCF number value is a int field containing the int representation of
        /// the data collection value
        /// </summary>
        public int DCFNumberValue
        {
            get
            {
                return GetFieldValueAsInt(cnDCFNumberValue);
            }
            set
            {
                SetFieldValue(cnDCFNumberValue, value);
            }
        }
        /// <summary>
        /// Database DCF_date_value getter/setter property.
        /// The DCF date value is a date field containing the date representation of
        /// the data collection value
        /// </summary>
        public DateTime DCFDateValue
        {
            get
            {
                // Read through the date accessor that matches type code 3 above.
                return GetFieldValueAsDateTime(cnDCFDateValue);
            }
            set
            {
                SetFieldValue(cnDCFDateValue, value);
            }
        }
        /// <summary>
        /// Database sync_status getter/setter property.
        /// The sync_status indicates the level of synchronization required for this record being
        /// interrogated.  The options are as follows:  UNDELETEABLE=0,FULLTRANSACTION=1,UPDATEMADE=2,FULLINSERTMADE=3
        /// </summary>
        public int SyncStatus
        {
            get
            {
                return GetFieldValueAsInt(cnSyncStatus);
            }
            set
            {
                SetFieldValue(cnSyncStatus, value);
            }
        }
        /// <summary>
        /// Database record_status getter/setter property.
        /// Web areas have a record status to show whether it is a discontinued record
        /// </summary>
        public int RecordStatus
        {
            get
            {
                return GetFieldValueAsInt(cnRecordStatus);
            }
            set
            {
                SetFieldValue(cnRecordStatus, value);
            }
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// This method will locate all records associated with the WtDCFValue table object,
        /// create an array of WtDCFValue objects
        /// </summary>
        /// <returns>An array of WtDCFValue objects</returns>
        public WtDCFValue[] RetrieveArray()
        {
            // Results are read from WtDbConnectionMgr rather than from a passed transaction, so
            // rows written inside an open transaction may not be seen.
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        /// <summary>
        /// This method will create an instance of the WtDCFValue and populate it with
        /// the values from specified data row by matching the columns to the fields of this
        /// WtTableObject instance.
        /// </summary>
        /// <param name="sqlResults">The WtSqlResults to be used to populate the object</param>
        /// <param name="nRow">The row of the specified WtSqlResults to be used</param>
        /// <returns>An instance of the WtDCFValue object</returns>
        public static WtDCFValue PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtDCFValue wtDCFValueL = new WtDCFValue();
            wtDCFValueL.Populate(sqlResults, nRow);
            return wtDCFValueL;
        }

        /// <summary>
        /// This method will populate an array of WtDCFValue from
        /// and WtSqlResults.
        /// </summary>
        /// <param name="sqlResults">The instance of the WtSqlResults to be used to populate the array</param>
        /// <returns>An array of WtDCFValue object</returns>
        public static WtDCFValue[] PopulateArray(WtSqlResults sqlResults)
        {
            //Instance of the WtDCFValue object to be returned
            WtDCFValue[] wtDCFValueL = new WtDCFValue[sqlResults.RowCount];

            // The array length equals the row count, so an empty result gives an empty array, not
            // null.
            for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
            {
                wtDCFValueL[nRow] = new WtDCFValue();
                wtDCFValueL[nRow].Populate(sqlResults, nRow);
            }

            return wtDCFValueL;
        }
        /// <summary>
        /// This will create a deep copy of the WtDCFValue object.
        /// </summary>
        /// <returns>A clone of this WtDCFValue object</returns>
        public WtDCFValue Clone()
        {
            // Field values are copied into a new instance by CopyFields.
            WtDCFValue wtDCFValueL = new WtDCFValue();
            CopyFields(wtDCFValueL);

            return wtDCFValueL;
        }
        #endregion
    }
}
