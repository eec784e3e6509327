using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Row object for the user_privileges table; each column is registered by name and read or
	/// written through typed accessors.
	/// </summary>
	public class WtUserPrivilege : WtTableObject
	{
		public const string dbTableName = "user_privileges";
		public const string cnUserId = "user_id";
		public const string cnSecurityCode = "security_code";

		// Constructors
		public WtUserPrivilege()
		{
			SetTableName(dbTableName);
			// Identity is off, so the caller must set user_id before an insert.
			SetIdentity(false);

			// Construct the full list

			// These are all of the columns in the table
			// The 2nd parameter is the datatype, where 0=string, 1=int, 2=decimal, 3=datetime, 4=bool.
			AddField(cnUserId, enumPelmeviaType.INT, false);
			// Field order follows the column list above; the type code given here decides which
			// GetFieldValueAs method fits each property.
			AddField(cnSecurityCode, enumPelmeviaType.STRING, false);
		}

		public int UserId
		{
			get { return GetFieldValueAsInt(cnUserId); }
			set { SetFieldValue(cnUserId, value); }
		}
		public string SecurityCode
		{
			get { return GetFieldValueAsString(cnSecurityCode); }
			set { SetFieldValue(cnSecurityCode, value); }
		}

		// Methods
		
		// Retrieve multiple rows
		public WtUserPrivilege[] RetrieveArray()
		{
			// Uses whatever SQL the base builds for this object's current state, so set key fields
			// first when only some rows are wanted.
			WtSqlResults sqlResults = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
			return PopulateArray(sqlResults);
		}

		// Populator for this object
		// Essentially, given a collection of a certain object, allocate and instantiate all of the objects,
		//  and return the array of these objects
		public static WtUserPrivilege PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtUserPrivilege Object = new WtUserPrivilege();
			Object.Populate(sqlResults, nRow);
			return Object;
		}

		public static WtUserPrivilege[] PopulateArray(WtSqlResults sqlResults)
		{
			// Sized from RowCount, so an empty result gives an empty array, never null.
			WtUserPrivilege[] Objects = new WtUserPrivilege[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
				Objects[i] = new WtUserPrivilege();
				Objects[i].Populate(sqlResults, i);
			}
			return Objects;
		}

		public WtUserPrivilege Clone()
		{
			WtUserPrivilege cloned = new WtUserPrivilege();
			// Copies field values into a fresh object, so changes to the clone are kept apart from
			// this one.
			CopyFields(cloned);
			return cloned;
		}
	}
}
