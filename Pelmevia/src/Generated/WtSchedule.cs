using System;
using System.Collections.Generic;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    /// <summary>
    /// Represents the "schedule" table from database "ma_trans_20090814".
    /// 
    /// </summary>
	public class WtSchedule : WtTableObject
	{

		#region Table Constants
	
		///<summary>
		///The name of the table in the SQLCE DB
		///</summary>
		public const string dbTableName = "schedule";
		
		///<summary>
		///Field: schedule_id
		///</summary>
		public const string cnScheduleId = "schedule_id";
		
		///<summary>
		///Field: asset_id
		///</summary>
		public const string cnAssetId = "asset_id";
		
		///<summary>
		///Field: maint_description
		///</summary>
		public const string cnMaintDescription = "maint_description";
		
		///<summary>
		///Field: schedule_date
		///</summary>
		public const string cnScheduleDate = "schedule_date";
		
		///<summary>
		///Field: schedule_note_id
		///</summary>
		public const string cnScheduleNoteId = "schedule_note_id";


		#endregion Table Constants

		#region Constructor
		
		///<summary>
		///Initializes the Object List attributes, individual field information.
		///</summary>
		public WtSchedule()
		    : base()
		{
            // Set the table and identity information
			base.SetTableName(dbTableName);
			
			
			// No identity column, so schedule_id must be set before inserting.
			base.SetIdentity(false);
			
			// Initialize the Field objects and add to the base object
			base.AddField(cnScheduleId, (int) WtDbColumnType.dbColumnTypeInteger, false);
			// The registration order differs from the constant order; the fields are looked up by
			// name.
			base.AddField(cnMaintDescription, (int) WtDbColumnType.dbColumnTypeText, false);
			base.AddField(cnAssetId, (int) WtDbColumnType.dbColumnTypeInteger, false);
			// Read back through GetFieldValueAsDateTime in ScheduleDate.
			base.AddField(cnScheduleDate, (int) WtDbColumnType.dbColumnTypeDateTime, false);
			base.AddField(cnScheduleNoteId, (int) WtDbColumnType.dbColumnTypeInteger, false);
		
		}
		#endregion Constructor

		#region Fields
		
		#region ScheduleId
		///<summary>
		///field: schedule_id(read/write)
		///</summary>
		public int ScheduleId
		{
			get { return base.GetFieldValueAsInt(cnScheduleId); }
            set { base.SetFieldValue(cnScheduleId, value); }
		}
		#endregion ScheduleId

		#region AssetId
		///<summary>
		///field: asset_id(read/write)
		///</summary>
		public int AssetId
		{
			get { return base.GetFieldValueAsInt(cnAssetId); }
            set { base.SetFieldValue(cnAssetId, value); }
		}
		#endregion AssetId

		#region MaintDescription
		///<summary>
		///field: maint_description(read/write)
		///</summary>
		public string MaintDescription
		{
			get { return base.GetFieldValueAsString(cnMaintDescription); }
            set { base.SetFieldValue(cnMaintDescription, value); }
		}
		#endregion MaintDescription

		#region ScheduleDate
		///<summary>
		///field: schedule_date(read/write)
		///</summary>
		public DateTime ScheduleDate
		{
			get { return base.GetFieldValueAsDateTime(cnScheduleDate); }
            set { base.SetFieldValue(cnScheduleDate, value); }
		}
		#endregion ScheduleDate

		#region NoteId
		///<summary>
		///field: schedule_note_id(read/write)
		///</summary>
		public int NoteId
		{
			// The property is named NoteId but maps to the schedule_note_id column.
			get { return base.GetFieldValueAsInt(cnScheduleNoteId); }
            set { base.SetFieldValue(cnScheduleNoteId, value); }
		}
		#endregion NoteId
		
		
		#endregion Fields


		#region Array Methods
		
		///<summary>
		/// Retrieves all records as an array of WtSchedule objects.
		///</summary>
		///<returns>A array of WtSchedule </returns>
		///<remarks>To be used for small table retrieves.  Results may be very large for large tables.</remarks>
		public WtSchedule[] RetrieveArray()
		{
			return WtSchedule.PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
		}
		
		///<summary>
		/// Populates a WtSchedule object from a WtSqlResults record.
		///</summary>
		///<returns>A WtSchedule </returns>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		/// <param name="nRow">The row of the results object to populate the generated object from</param>
		public static WtSchedule PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtSchedule obj = new WtSchedule();
            obj.Populate(sqlResults, nRow);
			
			return obj;
		}
		
		///<summary>
		/// Populates an array of WtSchedule objects from a WtSqlResults record.
		///</summary>
		/// <param name="sqlResults">The results object to retrieve record values from</param>
		///<returns>A array of WtSchedule </returns>
		public static WtSchedule[] PopulateArray(WtSqlResults sqlResults)
		{
		    // Returns WtSchedule objects sized to the number of result rows.
		    WtSchedule[] objs = new WtSchedule[sqlResults.RowCount];
			
			for (int i = 0; i < sqlResults.RowCount; i++)
			{
                objs[i] = new WtSchedule();
		        objs[i].Populate(sqlResults, i);		
			}
			
			return objs;
		}

		
		///<summary>
		/// Creates a copy (clone) of the current WtSchedule object.  Performs a deep copy.
		///</summary>
		///<returns>A WtSchedule that is a copy of the current object</returns>
		public WtSchedule Clone()
		{
			// The copy is a WtSchedule; this object's fields are copied into it.
			WtSchedule obj = new WtSchedule();
			
			base.CopyFields(obj);
			return obj;
		}
		
		#endregion Array Methods

	}
}
