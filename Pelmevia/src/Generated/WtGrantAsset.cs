/*
 * Maps rows of the grant_assets table, which has two required numeric columns (grant_id and
 * asset_id), onto objects built on WtTableObject. The constructor registers the table and its
 * fields, and the properties read and write those fields by column name. The static helpers turn
 * query results into one object or an array.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess.SqlCe;

    class WtGrantAsset : WtTableObject
    {
        public const string dbTableName = "grant_assets";

        public const string cnGrantId = "grant_id";
        public const string cnAssetId = "asset_id";

        // Native constructor
		public WtGrantAsset()
		{
			SetTableName(dbTableName);
            SetIdentity(false);
			AddField(cnGrantId, (int) WtDataType.dtNumber, false); // Grant_id
			AddField(cnAssetId, (int) WtDataType.dtNumber, false); // Asset_id

		}

        public int GrantId
        {
            get { return GetFieldValueAsInt(cnGrantId); }
            set { SetFieldValue(cnGrantId, value); }
        }
        public int AssetId
        {
            get { return GetFieldValueAsInt(cnAssetId); }
            set { SetFieldValue(cnAssetId, value); }
        }

        public WtGrantAsset[] RetrieveArray()
        {
            // Returns new objects, one per result row, and leaves this instance's own fields
            // unchanged.
            return WtGrantAsset.PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        public static WtGrantAsset PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtGrantAsset o = new WtGrantAsset();
            o.Populate(sqlResults, nRow);
            return o;
        }

        public static WtGrantAsset[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized to RowCount, so index n holds row n; zero rows give an empty
            // array, not null.
            WtGrantAsset[] oArray = new WtGrantAsset[sqlResults.RowCount];
            for (int nRow = 0; nRow < sqlResults.RowCount; nRow++)
            {

                oArray[nRow] = new WtGrantAsset();
                oArray[nRow].Populate(sqlResults, nRow);
            }
            return oArray;

        }
        
        public WtGrantAsset Clone()
        {
            // Building the clone through the constructor registers the table name and both fields
            // before CopyFields is called on it.
            WtGrantAsset oClone = new WtGrantAsset();

            CopyFields(oClone);

            return oClone;
        }
    }
}
