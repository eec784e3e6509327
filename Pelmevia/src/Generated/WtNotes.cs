/*
 * Maps rows of the notes table to objects through the WtTableObject base. The constructor
 * registers the table name and seven columns, and each property reads or writes one of them
 * through the base field accessors by its column-name constant. The static builders turn a
 * WtSqlResults set into instances by calling Populate with a row index, and RetrieveArray ties
 * these together by running the SQL the base produces and passing the result to PopulateArray.
 */
using System;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
    public class WtNotes : WtTableObject
    {
        /// <summary>
        /// The constructor uses these constants to register fields and every property uses them to
        /// reach its value, so renaming one changes the column that both sides use.
        /// </summary>
        public const string dbTableName = "notes";
        public const string cnNoteId = "note_id";
        public const string cnTableName = "table_name";
        public const string cnNoteDate = "note_date";
        public const string cnNoteText = "note_text";
        public const string cnNoteUserId = "note_user_id";
        public const string cnSyncStatus = "sync_status";
        public const string cnGUID = "guid";

        public WtNotes()
			: base()
        {
			// Every instance, including those made by the populate helpers and Clone, gets its
			// table name and field list here before any value is set or read.
			this.SetTableName(dbTableName);
			this.SetIdentity(false);
            this.AddField(cnNoteId, WtTableObject.WtDataType.INT, false);
            this.AddField(cnTableName, WtTableObject.WtDataType.TEXT, false);
            this.AddField(cnNoteDate, WtTableObject.WtDataType.DATETIME, false);
            this.AddField(cnNoteText, WtTableObject.WtDataType.TEXT, false);
            this.AddField(cnNoteUserId, WtTableObject.WtDataType.INT, false);
            this.AddField(cnSyncStatus, WtTableObject.WtDataType.INT, false);
            this.AddField(cnGUID, WtTableObject.WtDataType.TEXT, false);
		}

        /// <summary>
        /// The properties below keep no backing fields of their own; get and set go straight to the
        /// base accessors under the matching column name.
        /// </summary>
        public int NoteId
        {
            get
            {
                return GetFieldValueAsInt(cnNoteId);
            }
            set
            {
                this.SetFieldValue(cnNoteId, value);
            }
        }
        public string TableName
        {
            get
            {
                return GetFieldValueAsString(cnTableName);
            }
            set
            {
                this.SetFieldValue(cnTableName, value);
            }
        }
        public DateTime NoteDate
        {
            get
            {
                return GetFieldValueAsDateTime(cnNoteDate);
            }
            set
            {
                this.SetFieldValue(cnNoteDate, value);
            }
        }
        public string NoteText
        {
            get
            {
                return GetFieldValueAsString(cnNoteText);
            }
            set
            {
                this.SetFieldValue(cnNoteText, value);
            }
        }
        public int NoteUserId
        {
            get
            {
                return GetFieldValueAsInt(cnNoteUserId);
            }
            set
            {
                this.SetFieldValue(cnNoteUserId, value);
            }
        }
        public int SyncStatus
        {
            get
            {
                return GetFieldValueAsInt(cnSyncStatus);
            }
            set
            {
                this.SetFieldValue(cnSyncStatus, value);
            }
        }
        public string GUID
        {
            get
            {
                return GetFieldValueAsString(cnGUID);
            }
            set
            {
                this.SetFieldValue(cnGUID, value);
            }
        }

        /// <summary>
        /// Builds the query with GetRetrieveSql, runs it through WtDbConnectionMgr and converts
        /// every returned row; a result with no rows gives an empty array rather than null.
        /// </summary>
        public WtNotes[] RetrieveArray()
        {
			return WtNotes.PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }

        public static WtNotes PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtNotes obj = new WtNotes();
			obj.Populate(sqlResults, nRow);
			return obj;
		}

		public static WtNotes[] PopulateArray(WtSqlResults sqlResults)
        {
            // The array is sized from RowCount up front, so for three rows it holds three objects
            // filled from rows 0, 1 and 2 in that order.
            WtNotes[] objArray = new WtNotes[sqlResults.RowCount];
			for (int ii = 0; ii < sqlResults.RowCount; ii++)
			{
				objArray[ii] = new WtNotes();
				objArray[ii].Populate(sqlResults, ii);
			}
			return objArray;
		}

        /// <summary>
        /// copys field values from current to a new object
        /// </summary>
        public WtNotes Clone()
        {
            // A fresh instance is created first so that its field list comes from the constructor,
            // and CopyFields then carries this object's values into it.
            WtNotes obj = new WtNotes();
            this.CopyFields(obj);
            return obj;
        }
    }
}
