using System;
using System.Linq;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
/// OO Class for sites
/// </summary>
#if WTDESKTOP
[Serializable()]
#endif
public class WtSite : WtTableObject
    {
        public const string dbTableName = "sites";		// This is a string to table name

        public const string cnSiteId = "site_id";
        public const string cnSiteName = "site_name";

        public WtSite()
        {		// Constructor
            // Set up the table description
            SetTableName(WtSite.dbTableName);
            SetIdentity(false);
            AddField(WtSite.cnSiteId, (int)FieldType.WT_INT, false);              // Not Null
            AddField(WtSite.cnSiteName, (int)FieldType.WT_STRING, false);              // Not Null
        }
        /// <summary>
        /// site_id
        /// </summary>
        public int SiteId
        {
            get
            {
                return GetFieldValueAsInt(cnSiteId);
            }
            set
            {
                SetFieldValue(cnSiteId, value);
            }
        }
        /// <summary>
        /// site_name
        /// </summary>
        public string SiteName
        {
            get
            {
                return GetFieldValueAsString(cnSiteName);
            }
            set
            {
                SetFieldValue(cnSiteName, value);
            }
        }
        /// <summary>
        /// Retrieve objects from the database and populate the object
        /// Returns an array of objects for each row
        /// </summary>
        public WtSite[] RetrieveArray()
        {
            WtSqlSelect sql = this.GetRetrieveSql();
            return WtSite.PopulateArray(WtDbConnectionMgr.ExecuteSql(sql));
        }

        /// <summary>
        /// Populate 1 from database
        /// </summary>	
        public static WtSite PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtSite obj = new WtSite();
            obj.Populate(sqlResults, nRow);
            return obj;
        }

        /// <summary>
        /// Populate an array of objects from query results
        /// </summary>		
        public static WtSite[] PopulateArray(WtSqlResults sqlResults)
        {
            WtSite[] objArray = new WtSite[sqlResults.RowCount];
            for (int iRow = 0; iRow < sqlResults.RowCount; iRow++)
            {
                objArray[iRow] = new WtSite();
                objArray[iRow].Populate(sqlResults, iRow);
            }
            return objArray;
        }
        /// <summary>
        /// Clone a copy.
        /// </summary>
        public WtSite Clone()
        {
            WtSite wtClone = new WtSite();
            CopyFields((WtTableObject)wtClone);
            return wtClone;
        }
    }
}
