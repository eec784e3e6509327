using System;
using System.Linq;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
/// OO Class for manufacturers
/// </summary>
#if WTDESKTOP
[Serializable()]
#endif
public class WtManufacturer : WtTableObject
    {
        public const string dbTableName = "manufacturers";		// This is a string to table name

        public const string cnManufacturerId = "manufacturer_id";
        public const string cnManufacturerName = "manufacturer_name";
        public const string cnSyncStatus = "sync_status";
        public const string cnGUID = "guid";

        public WtManufacturer()
        {		// Constructor
            // Set up the table description
            SetTableName(WtManufacturer.dbTableName);
            SetIdentity(false);
            AddField(WtManufacturer.cnManufacturerId, (int)FieldType.WT_INT, false);              // Not Null
            AddField(WtManufacturer.cnManufacturerName, (int)FieldType.WT_STRING, false);              // Not Null
            AddField(WtManufacturer.cnSyncStatus, (int)FieldType.WT_INT, false);              // Not Null
            AddField(WtManufacturer.cnGUID, (int)FieldType.WT_STRING, false);
        }
        /// <summary>
        /// manufacturer_id
        /// </summary>
        public int ManufacturerId
        {
            get
            {
                return GetFieldValueAsInt(cnManufacturerId);
            }
            set
            {
                SetFieldValue(cnManufacturerId, value);
            }
        }
        /// <summary>
        /// manufacturer_name
        /// </summary>
        public string ManufacturerName
        {
            get
            {
                return GetFieldValueAsString(cnManufacturerName);
            }
            set
            {
                SetFieldValue(cnManufacturerName, value);
            }
        }
        /// <summary>
        /// sync_status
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
        /// guid
        /// </summary>
        public string GUID
        {
            get
            {
                return GetFieldValueAsString(cnGUID);
            }
            set
            {
                SetFieldValue(cnGUID, value);
            }
        }
        /// <summary>
        /// Retrieve objects from the database and populate the object
        /// Returns an array of objects for each row
        /// </summary>
        public WtManufacturer[] RetrieveArray()
        {
            WtSqlSelect sql = this.GetRetrieveSql();
            return WtManufacturer.PopulateArray(WtDbConnectionMgr.ExecuteSql(sql));
        }

        /// <summary>
        /// Populate 1 from database
        /// </summary>	
        public static WtManufacturer PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtManufacturer obj = new WtManufacturer();
            obj.Populate(sqlResults, nRow);
            return obj;
        }

        /// <summary>
        /// Populate an array of objects from query results
        /// </summary>		
        public static WtManufacturer[] PopulateArray(WtSqlResults sqlResults)
        {
            WtManufacturer[] objArray = new WtManufacturer[sqlResults.RowCount];
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                objArray[iRow] = new WtManufacturer();
                objArray[iRow].Populate(sqlResults, iRow);
            }
            return objArray;
        }
        /// <summary>
        /// Clone a copy.
        /// </summary>
        public WtManufacturer Clone()
        {
            WtManufacturer wtClone = new WtManufacturer();
            CopyFields((WtTableObject)wtClone);
            return wtClone;
        }
    }
}
