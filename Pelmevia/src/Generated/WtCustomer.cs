using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Row object for the customers table; customer_number and customer_name are separate string
	/// columns.
	/// </summary>
	public class WtCustomer : WtTableObject
	{
		public const string dbTableName = "customers";
		public const string cnCustomerId = "customer_id";
		public const string cnCustomerNumber = "customer_number";
		public const string cnCustomerName = "customer_name";
		public const string cnSyncStatus = "sync_status";
		public const string cnGUID = "guid";

		// Constructors
		public WtCustomer()
		{
			SetTableName(dbTableName);
			// Identity is off, so customer_id comes from the caller.
			SetIdentity(false);

			// Construct the full list

			// These are all of the columns in the table
			// The 2nd parameter is the datatype, where 0=string, 1=int, 2=decimal, 3=datetime, 4=bool.
			AddField(cnCustomerId, enumPelmeviaType.INT, false);
			AddField(cnCustomerNumber, enumPelmeviaType.STRING, false);
			AddField(cnCustomerName, enumPelmeviaType.STRING, false);
			AddField(cnSyncStatus, enumPelmeviaType.INT, false);
			// sync_status and guid appear on locations as well, with the same types.
			AddField(cnGUID, enumPelmeviaType.STRING, false);
		}

		public int CustomerId
		{
			get { return GetFieldValueAsInt(cnCustomerId); }
			set { SetFieldValue(cnCustomerId, value); }
		}
		public string CustomerNumber
		{
			get { return GetFieldValueAsString(cnCustomerNumber); }
			set { SetFieldValue(cnCustomerNumber, value); }
		}
		public string CustomerName
		{
			get { return GetFieldValueAsString(cnCustomerName); }
			set { SetFieldValue(cnCustomerName, value); }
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
		public WtCustomer[] RetrieveArray()
		{
			// The retrieve SQL comes from the base, so filtering depends on key fields set before
			// the call.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		// Populator for this object
		// Essentially, given a collection of a certain object, allocate and instantiate all of the objects,
		//  and return the array of these objects
		public static WtCustomer PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtCustomer Object = new WtCustomer();
			Object.Populate(sqlResults, nRow);
			return Object;
		}

		public static WtCustomer[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length matches RowCount, so an empty result is an empty array rather than
			// null.
			WtCustomer[] Objects = new WtCustomer[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				Objects[i] = new WtCustomer();
				Objects[i].Populate(sqlResults, i);
			}
			return Objects;
		}

		public WtCustomer Clone()
		{
			WtCustomer cloned = new WtCustomer();
			// CopyFields fills the new object, leaving this one unchanged.
			CopyFields(cloned);
			return cloned;
		}
	}
}
