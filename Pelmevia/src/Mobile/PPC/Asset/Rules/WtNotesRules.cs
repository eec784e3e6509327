/*
 * Stores note text in the notes table, where one note id can span several rows of at most 255
 * characters each, and reads it back. Insert takes a single id from WtPpcUtility.NextNoteID and
 * writes one row per chunk under it; LoadNotes joins the text of every row with a given id and
 * table name; Delete removes rows by id and optionally table name. All methods use the shared
 * WtPpcUtility.cn connection and catch every exception, reporting failure through a return value
 * (-1, 0, false or an empty string) instead of throwing.
 */
using System;
using Pelmevia.DataAccess.SqlCe;
using System.Text;
using Pelmevia.Mobile.PPC.Utility;
using System.Data.SqlServerCe;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Asset;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
	/// <summary>
	/// Handles notes.
	/// </summary>
	public class WtNotesRules
	{
        /// <summary>
        /// Method to get the max note_id from notes table
        /// </summary>
        private static int GetMaxNoteId(SqlCeTransaction trans ,string sTableName)
		{
            // -1 is returned when the query fails or yields no row; 0 means the value could not be
            // read as an int.
            int Result = -1;
            try
            {
                WtSqlSelect sql = new WtSqlSelect();
                sql.AddFromTable("notes");
                // COALESCE turns the NULL that MAX gives on no matching rows into 0, so an empty
                // table reports 0 rather than failing.
                sql.AddSelectColumn("COALESCE(MAX(note_id), 0) as max_notes_id");
                // An empty table name adds no filter, so the maximum is taken over notes of all
                // tables.
                if (sTableName != string.Empty)
                {
                    sql.AddWhereCriteria("table_name", "=", sTableName, true);
                }
                WtSqlResults sqlResult = null;
                // With a transaction the query runs on the shared connection inside it; otherwise
                // it uses the default execution path.
                if (trans != null)
                {
                    sqlResult = sql.ExecuteSql(WtPpcUtility.cn, trans);
                }
                else
                {
                    sqlResult = sql.ExecuteSql();
                }
                if (sqlResult.RowCount > 0)
                {
                    try
                    {
                        Result = sqlResult.GetValueAsInt("max_notes_id", 0);
                    }
                    catch (Exception)
                    {
                        Result = 0;
                    }
                }
                
               
                return Result;
            }
            catch (Exception)
            {

                return Result;
            }
        }//fn

        /// <summary>
        /// Method to delete a note
        /// </summary>
        /// <param name="nNoteId">Note Id</param>
        public static bool Delete(SqlCeTransaction trans, int nNoteId, string sTableName)
        {
            try
            {
                WtNotes note = new WtNotes();
                // note_id alone is the key unless a table name is given, so an empty sTableName
                // deletes every row with that id regardless of table.
                note.AddKeyField("note_id");
                note.NoteId = nNoteId;
                if (sTableName != string.Empty)
                {
                    note.AddKeyField("table_name");
                    note.TableName = sTableName;
                }
                note.Delete(WtPpcUtility.cn, trans);
                return true;
            }
            catch (Exception)
            {


                return false;
            }
        }//fn
		

        /// <summary>
        /// To add a new note
        /// </summary>
        public static int Insert(SqlCeTransaction trans, string sTableName, string sBigNote)
        {
            int Result = 0;
            try
            {
                // The id is fetched once before splitting, so every chunk row of one note shares
                // it and LoadNotes can gather them back.
                int nNoteId = WtPpcUtility.NextNoteID;
                string sNote = sBigNote;
                string sPart1 = string.Empty;
                string sPart2 = string.Empty;
                if (sNote.Length > 0)
                {
                    while (sNote.Length > 0)
                    {
                        // Splits off 255 characters per pass; a 600-character note gives chunks of
                        // 255, 255 and 90, so three rows.
                        if (sNote.Length > 255)
                        {
                            sPart1 = sNote.Substring(0, 255);
                            sPart2 = sNote.Substring(255, sNote.Length - 255);
                        }
                        else
                        {
                            sPart1 = sNote;
                            sPart2 = string.Empty;
                        }
                        sNote = sPart2;
                        WtNotes newNote = new WtNotes();
                        newNote.NoteId = nNoteId;
                        newNote.NoteDate = System.DateTime.Now;
                        newNote.NoteText = sPart1;
                        newNote.NoteUserId = WtPpcUtility.UserLoggedOn.UserID;
                        newNote.TableName = sTableName;
                        newNote.SyncStatus = (int)WtSyncStatus.Dirty;
                        newNote.GUID = Guid.NewGuid().ToString();
                        newNote.Insert(WtPpcUtility.cn, trans);
                        // Result is set after each chunk, so if a later chunk fails the id is
                        // still returned with only the earlier chunks written.
                        Result = nNoteId;
                    }
                }
                else
                {
                    // Empty text still inserts one row, so the returned id always refers to an
                    // existing note.
                    WtNotes newNote = new WtNotes();
                    newNote.NoteId = nNoteId;
                    newNote.NoteDate = System.DateTime.Now;
                    newNote.NoteText = sNote;
                    newNote.NoteUserId = WtPpcUtility.UserLoggedOn.UserID;
                    newNote.TableName = sTableName;
                    newNote.SyncStatus = (int)WtSyncStatus.Dirty;
                    newNote.GUID = Guid.NewGuid().ToString();
                    newNote.Insert(WtPpcUtility.cn, trans);
                    Result = nNoteId;
                }

                return Result;
            }
            catch (Exception)
            {

                return Result;
            }
        }//fn

        public static string LoadNotes(int nNotesId, string sTableName)
        {
            try
            {
                StringBuilder sbValue = new StringBuilder();
                WtSqlSelect sql = new WtSqlSelect();
                sql.AddFromTable("notes");
                sql.AddSelectColumn("note_text");
                sql.AddSelectColumn("table_name");
                sql.AddSelectColumn("note_id");
                sql.AddWhereCriteria("table_name", "=", sTableName , true);
                // Matches every chunk row written by Insert for this id within the given table.
                sql.AddWhereCriteria("note_id", "=", nNotesId.ToString() );
                WtSqlResults sqlResult = sql.ExecuteSql(WtPpcUtility.cn, null);
                for (int i = 0; i < sqlResult.RowCount; i++)
                {
                    string sNoteText = sqlResult.GetValueAsString("note_text", i);
                    // Chunks are appended in the order the result set returns them, with no
                    // separator, rebuilding the original text.
                    sbValue.Append(sNoteText);
                }
                return sbValue.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }//fn
		
	}
}
