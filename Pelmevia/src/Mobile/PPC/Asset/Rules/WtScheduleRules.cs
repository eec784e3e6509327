using System ;
using System.Data.SqlServerCe ;
using Pelmevia.DataAccess.SqlCe ;
using Pelmevia.Generated ;
using Pelmevia.Mobile.PPC.Utility;


namespace Pelmevia.Mobile.PPC.Asset.Rules
{
	// Business rules apply to a single kind of object
	// As such, the Business Rules object inherits from the Generated object

	public class WtScheduleRules : WtSchedule
	{

		// business methods

		// ****************************************************************

		// Fetch an object for a given key

		public static WtSchedule GetSchedule(int nSchedule)
		{
			// Looks up one schedule by schedule_id alone; returns null when no row matches.
			WtSchedule sched = new WtSchedule();

			// Marks schedule_id as the key field for this lookup.
			sched.AddKeyField(cnScheduleId);

			sched.ScheduleId = nSchedule;

			if (sched.Retrieve(WtPpcUtility.cn, null))
			{
				return sched;
			}

			return null;
		}

		// ****************************************************************

		// Get the maximum schedule
		private static int GetMaxScheduleId(SqlCeTransaction trans)
		{
			int nMaxSchedule = -1;

			try
			{
				WtSqlSelect sel = new WtSqlSelect();

				sel.AddFromTable(dbTableName);
				// ISNULL turns an empty table into 0, so the first generated id is 1.
				sel.AddSelectColumn("ISNULL(MAX(schedule_id), 0) as max_sched_id");

				WtSqlResults res = null;
				// Inside a transaction the query must run on that transaction, or it cannot see
				// rows not yet committed.
				if (trans != null)
				{
					res = sel.ExecuteSql(WtPpcUtility.cn, trans);
				}
				else
				{
					res = sel.ExecuteSql();
				}

				if (res.RowCount > 0)
				{
					try
					{
						string sMaxSchedule = res.GetValueAsString("max_sched_id", 0);

						// If the value cannot be converted, the catch below falls back to 0.
						nMaxSchedule = Convert.ToInt32(sMaxSchedule);
					}
					catch (Exception ) 
					{ 
						nMaxSchedule = 0;
					}
				}

				return nMaxSchedule;
			}
			catch (Exception )
			{
				// Any failure in the query returns -1, so an id built on this result becomes 0.
				return nMaxSchedule;
			}
		}
		// ****************************************************************

		// Full sql, separated out so that the caller can reproduce and alter
		public static WtSqlSelect CreateFullSqlSelect()
		{
			// Builds the standard column list for schedule queries; callers can add conditions or
			// columns before running it.
			WtSqlSelect sql = new WtSqlSelect();

			// Add tables
			sql.AddFromTable(dbTableName);

			// Add Selected Columns
			sql.AddSelectColumn(cnAssetId);
			sql.AddSelectColumn(cnScheduleId);
			sql.AddSelectColumn(cnMaintDescription);
			sql.AddSelectColumn(cnScheduleDate);
			sql.AddSelectColumn(cnScheduleNoteId);

			return sql;
		}


		// ****************************************************************

		// Add schedule w/o specifying schedule id

		public static int AddNew(int nAssetID,
									string sDescription,
									DateTime dtScheduleDate,
									string sInstruction)
		{
			// -1 means pick the next free schedule_id.
			return AddNew(-1, nAssetID, sDescription, dtScheduleDate, sInstruction);
		}

		// Add a new Sechdule for the given object
		public static int AddNew(int nScheduleID, int nAssetID,
									string sDescription,
									DateTime dtScheduleDate,
									string sInstruction)
		{
			// return value
			int nNewID = -1;

			SqlCeConnection conn = WtPpcUtility.cn;

			// The existence check, id allocation, note insert and schedule insert share one
			// transaction, so a failure leaves nothing behind.
			SqlCeTransaction trans = conn.BeginTransaction();

			try
			{
				// First lookup to ensure the entry does not already exist
				WtSchedule sched = new WtSchedule();

				// A schedule counts as a duplicate when the asset and the description both match.
				sched.AddKeyField(cnAssetId);
				sched.AddKeyField(cnMaintDescription);
				sched.AssetId = nAssetID;
				sched.MaintDescription = sDescription;

				if (sched.Retrieve(WtPpcUtility.cn, null))
				{
					// Already exists, exit gracefully
					trans.Rollback();
					// -1 also means the asset already has a schedule with this description.
					return -1;
				}

				if (nScheduleID == -1)
				{
					// This'll be one more than the current max (or zero if no objects exist)
					sched.ScheduleId = GetMaxScheduleId(trans) + 1; 
				}
				else
				{
					sched.ScheduleId = nScheduleID;
				}

				sched.ScheduleDate = dtScheduleDate;
				
				// Only a non-empty instruction creates a note; otherwise note id 0 marks none.
				if (sInstruction != "")
				{
					// Create a Note object for the instruction
					sched.NoteId = WtNotesRules.Insert(trans, dbTableName, sInstruction);
				}
				else
				{
					sched.NoteId = 0;
				}

				sched.Insert(WtPpcUtility.cn, trans);

				trans.Commit();

				// The id is read after the commit, so an exception before then returns -1.
				nNewID = sched.ScheduleId;

				return nNewID;
			}
			catch (Exception) 
			{
				trans.Rollback();
				return nNewID;
			}
		}

		// ****************************************************************

		// Find the Notes 

		public static string LoadNotes(int nAssetID, string sDescription)
		{
			// Any error, or no matching schedule, returns an empty string.
			try
			{
				WtSchedule sched = new WtSchedule();
				sched.AddKeyField(cnAssetId);
				sched.AddKeyField(cnMaintDescription);
				sched.AssetId = nAssetID;
				sched.MaintDescription = sDescription;

				if (sched.Retrieve(WtPpcUtility.cn, null))
				{
					return WtNotesRules.LoadNotes(sched.NoteId, dbTableName);
				}

				return string.Empty;
			}
			catch (Exception) 
			{
				return string.Empty;
			}
		}
	}
}
