/*
 * Maps rows of the asset_availability table onto typed properties. The constructor registers the
 * table name and nine columns, and each property reads or writes one registered column by its name
 * constant. RetrieveArray and PopulateArray turn a result set into one new instance per row. Every
 * instance, including clones, is built by the constructor, so each one starts with the same field
 * list.
 */
using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;

namespace Pelmevia.Generated
{
	public class WtAssetAvailability : WtTableObject
	{
		/// <summary>
		/// Each column constant is used both in its AddField call and in its property, so changing
		/// one string changes both together.
		/// </summary>
		public const string dbTableName = "asset_availability";
		public const string cnRecId = "rec_id";
		public const string cnAssetId = "asset_id";
		public const string cnStartDate = "start_date";
		public const string cnEndDate = "end_date";
		public const string cnCustomerId = "customer_id";
		public const string cnEmployeeId = "employee_id";
		public const string cnNAReasonId = "na_reason_id";
		public const string cnReservationId = "reservation_id";
		public const string cnReservationNumber = "reservation_number";

		// Constructors
		public WtAssetAvailability()
		{
			// Each accessor below looks up a field by a name registered here, so a new column
			// needs both an AddField call and a matching property.
			SetTableName(dbTableName);
			SetIdentity(false);

			// Construct the full list

			// These are all of the columns in the table
			// The 2nd parameter is the datatype, where 0=string, 1=int, 2=decimal, 3=datetime, 4=bool.
			AddField(cnRecId, enumPelmeviaType.INT, false);
			AddField(cnAssetId, enumPelmeviaType.INT, false);
			AddField(cnStartDate, enumPelmeviaType.DATETIME, false);
			AddField(cnEndDate, enumPelmeviaType.DATETIME, false);
			AddField(cnCustomerId, enumPelmeviaType.INT, false);
			AddField(cnEmployeeId, enumPelmeviaType.INT, false);
			AddField(cnNAReasonId, enumPelmeviaType.INT, false);
			AddField(cnReservationId, enumPelmeviaType.INT, false);
			AddField(cnReservationNumber, enumPelmeviaType.STRING, false);
		}

		public int RecId
		{
			get { return GetFieldValueAsInt(cnRecId); }
			set { SetFieldValue(cnRecId, value); }
		}
		public int AssetId
		{
			get { return GetFieldValueAsInt(cnAssetId); }
			set { SetFieldValue(cnAssetId, value); }
		}
		public DateTime StartDate
		{
			get { return GetFieldValueAsDateTime(cnStartDate); }
			set { SetFieldValue(cnStartDate, value); }
		}
		public DateTime EndDate
		{
			get { return GetFieldValueAsDateTime(cnEndDate); }
			set { SetFieldValue(cnEndDate, value); }
		}
		public int CustomerId
		{
			get { return GetFieldValueAsInt(cnCustomerId); }
			set { SetFieldValue(cnCustomerId, value); }
		}
		public int EmployeeId
		{
			get { return GetFieldValueAsInt(cnEmployeeId); }
			set { SetFieldValue(cnEmployeeId, value); }
		}
		public int NAReasonId
		{
			get { return GetFieldValueAsInt(cnNAReasonId); }
			set { SetFieldValue(cnNAReasonId, value); }
		}
		public int ReservationId
		{
			get { return GetFieldValueAsInt(cnReservationId); }
			set { SetFieldValue(cnReservationId, value); }
		}
		/// <summary>
		/// ReservationNumber is the only string column here; apart from the two DateTime columns,
		/// all the others are int.
		/// </summary>
		public string ReservationNumber
		{
			get { return GetFieldValueAsString(cnReservationNumber); }
			set { SetFieldValue(cnReservationNumber, value); }
		}

		// Methods
		
		// Retrieve multiple rows
		public WtAssetAvailability[] RetrieveArray()
		{
			// The query comes from GetRetrieveSql on this instance and runs through
			// WtDbConnectionMgr; PopulateArray then maps the rows into new instances.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		// Populator for this object
		// Essentially, given a collection of a certain object, allocate and instantiate all of the objects,
		//  and return the array of these objects
		public static WtAssetAvailability PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			// Builds one new instance from row nRow only, while PopulateArray repeats this for
			// every row.
			WtAssetAvailability Object = new WtAssetAvailability();
			Object.Populate(sqlResults, nRow);
			return Object;
		}

		public static WtAssetAvailability[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array is sized to RowCount, so zero rows gives an empty array, not null; with 3
			// rows, elements 0, 1 and 2 are filled from rows 0, 1 and 2.
			WtAssetAvailability[] Objects = new WtAssetAvailability[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				Objects[i] = new WtAssetAvailability();
				Objects[i].Populate(sqlResults, i);
			}
			return Objects;
		}

		public WtAssetAvailability Clone()
		{
			WtAssetAvailability cloned = new WtAssetAvailability();
			CopyFields(cloned);
			return cloned;
		}
	}
}
