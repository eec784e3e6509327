/*
 * Manages maintenance types on the device, each made of a short name and a separate note row.
 * Update first checks that the short name is not already stored. It then inserts the note through
 * WtNotesRules and the maintenance type row pointing at it, both in one transaction on
 * WtPpcUtility.cn, and commits. Any failure rolls back and returns 0. LoadNotes follows the link
 * back, finding the type by short name and reading its note text, while GetMaxMaintenanceId reads
 * the highest stored id.
 */
using System;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;


namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtMaintenanceTypeRules : Pelmevia.Generated.WtMaintenanceTypes
    {
        /// <summary>
        /// Returns the largest maintenance_id, or 0 for an empty table because of COALESCE, or -1
        /// when the query throws. With a transaction, the query runs on WtPpcUtility.cn inside it;
        /// otherwise it uses the parameterless ExecuteSql overload.
        /// </summary>
        static int GetMaxMaintenanceId(System.Data.SqlServerCe.SqlCeTransaction trans)
        {
            int nMaxMaintId = -1;

            try
            {
                WtSqlSelect sS = new WtSqlSelect();

                sS.AddFromTable( dbTableName );
                sS.AddSelectColumn( "COALESCE(MAX(maintenance_id), 0) as max_maint_id" );

                WtSqlResults sqlR = null;
                if (trans != null)
                {
                    sqlR = sS.ExecuteSql(WtPpcUtility.cn, trans);
                }
                else
                {
                    sqlR = sS.ExecuteSql();
                }

                // If no row comes back, nMaxMaintId stays -1; if the value cannot be read as an
                // int, it becomes 0.
                if (sqlR.RowCount > 0)
                {
                    try
                    {
                        nMaxMaintId = sqlR.GetValueAsInt("max_maint_id", 0);
                    }
                    catch (Exception)
                    {
                        nMaxMaintId = 0;
                    }
                }

                return nMaxMaintId;
            }
            catch (System.Exception)
            {
                return nMaxMaintId;
            }
        }

        /// <summary>
        /// Selects every mapped column of maintenance_types except guid, with no filter added here.
        /// </summary>
        public static WtSqlSelect CreateFullSqlSelect()
        {
            WtSqlSelect sS = new WtSqlSelect();

            sS.AddFromTable( WtMaintenanceTypes.dbTableName );
            sS.AddSelectColumn( WtMaintenanceTypes.cnDateUpdated );
            sS.AddSelectColumn( WtMaintenanceTypes.cnMaintenanceId );
            sS.AddSelectColumn( WtMaintenanceTypes.cnMaintShortnameDesc );
            sS.AddSelectColumn( WtMaintenanceTypes.cnMaintNoteId );
            sS.AddSelectColumn( WtMaintenanceTypes.cnSyncStatus );

            return sS;
        }

        /// <summary>
        /// Update a Maintenance Type and its note
        /// </summary>
        /// <returns>
        /// Maintenance Type Id of the created/updated maintenance type (negative for one made on
        /// the device). 0==Update has failed.
        /// </returns>
        public static int Update(string sShortName, string sBigDescription)
        {
            // Passing -1 makes the overload take a fresh id from WtPpcUtility.NextMaintenanceID.
            return Update(-1, sShortName, sBigDescription);
        }

        /// <summary>
        /// Update a Maintenance Type and its note
        /// </summary>
        /// <returns>
        /// Maintenance Type Id of the created/updated maintenance type (negative for one made on
        /// the device). 0==Update has failed.
        /// </returns>
        public static int Update(int nMaintenanceID, string sShortName, string sBigDescription)
        {
            // nRetVal stays 0, the failure value returned on every early exit.
            int nRetVal = 0;
            // The note insert and the maintenance type insert share this transaction, so a failure
            // in either leaves neither row committed.
            SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();

            try
            {
                // A maintenance type with this short name already exists on the device
                WtMaintenanceTypes mt = new WtMaintenanceTypes();
                mt.AddKeyField(WtMaintenanceTypes.cnMaintShortnameDesc);
                mt.MaintShortnameDesc = sShortName;
                // The lookup runs with a null transaction. A match means the short name is taken,
                // so the transaction is rolled back and 0 returned before any note is written.
                if (mt.Retrieve(WtPpcUtility.cn, null))
                {
                    trans.Rollback();
                    return nRetVal;
                }

                // Insert a new note row
                int nNoteId = WtNotesRules.Insert(trans, dbTableName, sBigDescription);
                // A note id of 0 means no note was stored, so the maintenance type is not
                // inserted.
                if (nNoteId == 0)
                {
                    trans.Rollback();
                    return nRetVal;
                }

                // set the remaining values
                mt.MaintNoteId = nNoteId;
                mt.DateUpdated = System.DateTime.Now;
                // Only -1 triggers id allocation; any other value, including 0 or a positive id,
                // is stored as given.
                if (nMaintenanceID == -1)
                {
                    mt.MaintenanceId = WtPpcUtility.NextMaintenanceID;
                }
                else
                {
                    mt.MaintenanceId = nMaintenanceID;
                }
                mt.SyncStatus = (int)WtSyncStatus.Dirty;
                mt.GUID = Guid.NewGuid().ToString();

                // The row is written inside trans, so it and its note become visible together only
                // at Commit.
                mt.Insert(WtPpcUtility.cn, trans);

                trans.Commit();
                // Returns the id actually stored: either the allocated one or nMaintenanceID.
                return mt.MaintenanceId;
            }
            catch (Exception)
            {
                trans.Rollback();
                return nRetVal;
            }
        }

        /// <summary>
        /// Lazy load the notes from database on demand
        /// </summary>
        public static string LoadNotes(string sShortName)
        {
            // Returns String.Empty both when no type has this short name and when any exception
            // occurs.
            try
            {
                Pelmevia.Generated.WtMaintenanceTypes mt = new Pelmevia.Generated.WtMaintenanceTypes();
                mt.AddKeyField( WtMaintenanceTypes.cnMaintShortnameDesc );
                mt.MaintShortnameDesc = sShortName;

                if (mt.Retrieve(WtPpcUtility.cn, null))
                {
                    // Passes the stored note id and dbTableName, the same table name that Update
                    // passed when it inserted the note.
                    return WtNotesRules.LoadNotes(mt.MaintNoteId, dbTableName);
                }
                return String.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

    }
}
