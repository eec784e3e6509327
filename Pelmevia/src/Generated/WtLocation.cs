using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Row object for the locations table; location_id is set by the caller, not by the database.
	/// </summary>
	public class WtLocation : WtTableObject
	{
		public const string dbTableName = "locations";
		public const string cnLocationId = "location_id";
		public const string cnLocationCode = "location_code";
		public const string cnSiteId = "site_id";
		public const string cnSyncStatus = "sync_status";
		public const string cnGUID = "guid";

		// Constructors
		public WtLocation()
		{
			SetTableName(dbTableName);
			// With identity off, location_id must be assigned before insert or the row will carry
			// whatever value the field holds.
			SetIdentity(false);

			// Construct the full list

			// These are all of the columns in the table
			// The 2nd parameter is the datatype, where 0=string, 1=int, 2=decimal, 3=datetime, 4=bool.
			AddField(cnLocationId, enumPelmeviaType.INT, false);
			AddField(cnLocationCode, enumPelmeviaType.STRING, false);
			AddField(cnSiteId, enumPelmeviaType.INT, false);
			AddField(cnSyncStatus, enumPelmeviaType.INT, false);
			// The guid is kept as a string column, not as a System.Guid.
			AddField(cnGUID, enumPelmeviaType.STRING, false);
		}

		public int LocationId
		{
			get { return GetFieldValueAsInt(cnLocationId); }
			set { SetFieldValue(cnLocationId, value); }
		}
		public string LocationCode
		{
			get { return GetFieldValueAsString(cnLocationCode); }
			set { SetFieldValue(cnLocationCode, value); }
		}
		public int SiteId
		{
			get { return GetFieldValueAsInt(cnSiteId); }
			set { SetFieldValue(cnSiteId, value); }
		}
		public int SyncStatus
		{
			get { return GetFieldValueAsInt(cnSyncStatus); }
			set { SetFieldValue(cnSyncStatus, value); }
		}
		public string GUID
		{
			get { return GetFieldValueAsString(cnGUID); }
			set { SetFieldValue(cnGUID, value); }
		}

		// Methods
		
		// Retrieve multiple rows
		public WtLocation[] RetrieveArray()
		{
			// Returns every row matched by the base's retrieve SQL for the current field settings.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		// Populator for this object
		// Essentially, given a collection of a certain object, allocate and instantiate all of the objects,
		//  and return the array of these objects
		public static WtLocation PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtLocation Object = new WtLocation();
			Object.Populate(sqlResults, nRow);
			return Object;
		}

		public static WtLocation[] PopulateArray(WtSqlResults sqlResults)
		{
			// One object per result row in row order; zero rows gives an empty array.
			WtLocation[] Objects = new WtLocation[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				Objects[i] = new WtLocation();
				Objects[i].Populate(sqlResults, i);
			}
			return Objects;
		}

		public WtLocation Clone()
		{
			WtLocation cloned = new WtLocation();
			// The clone gets its own field copies through CopyFields.
			CopyFields(cloned);
			return cloned;
		}
	}
}
