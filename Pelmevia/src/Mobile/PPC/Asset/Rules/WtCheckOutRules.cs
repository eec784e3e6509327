using System;
using System.Collections;
using System.Data.SqlServerCe;

using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    /// <summary>
    /// This rules class encapsulates the logic to check out an asset.
    /// </summary>
    public class WtCheckOutRules
    {
        private WtAsset m_Asset = null;
        private DateTime m_dtDueDate;
        private string m_sDueTime;
        private int m_nCustEmpID = 0;
        private bool m_bCustomer = false;
        private int m_nLocationID = 0;
        private int m_nReservationID = 0;
        private int m_nSignatureID = 0;
        private bool m_bPerformMove = false;

        public WtAsset Asset
        {
            get { return m_Asset; }
        }

        public DateTime DueDate
        {
            get { return m_dtDueDate; }
        }

        public string DueTime
        {
            get { return m_sDueTime; }
        }

        public int CustEmpID
        {
            get { return m_nCustEmpID; }
        }

        public bool IsCustomer
        {
            get { return m_bCustomer; }
        }

        public int LocationID
        {
            get { return m_nLocationID; }
        }

        public int ReservationID
        {
            get { return m_nReservationID; }
        }

        /// <summary>
        /// Constructor for the WtCheckOutRules class.
        /// </summary>
        /// <param name="asset">Asset object to check out.</param>
        /// <param name="dtDueDate">Due date of the asset for this check out.</param>
        /// <param name="sDueTime">Due time of the asset for this checkout.</param>
        /// <param name="nCustEmpID">Employee ID or Customer ID who checked the asset out.</param>
        /// <param name="bIsCustomer">Specifies whether employee or customer.</param>
        /// <param name="nLocationID">Location ID where the asset is.</param>
        public WtCheckOutRules(WtAsset asset, DateTime dtDueDate, string sDueTime,
                                int nCustEmpID, bool bIsCustomer, int nLocationID, bool bPerformMove, 
                                int nReservationID)
        {
            m_Asset = asset;
            m_dtDueDate = dtDueDate;
            m_sDueTime = sDueTime;
            m_nCustEmpID = nCustEmpID;
            m_bCustomer = bIsCustomer;
            m_nLocationID = nLocationID;
            m_nReservationID = nReservationID;
            m_bPerformMove = bPerformMove;
        }

        /// <summary>
        /// Stamps the check-out with the current device time; use the other overload to pass one
        /// time for several related records.
        /// </summary>
        public bool CommitCheckOut(SqlCeTransaction trans)
        {
            return CommitCheckOut(trans, DateTime.Now);
        }

        /// <summary>
        /// Checks the current asset object out.
        /// </summary>
        public bool CommitCheckOut(SqlCeTransaction trans, DateTime dtTransTime)
        {
            try
            {
                // Get a list of asset IDs to be updated.
                ArrayList ar = new ArrayList();
                // When the asset transacts as a whole, every ID gathered by GetAllChildAssetIDs
                // gets its own check-out record; otherwise only this asset does.
                if (WtPpcUtility.ConvertToBoolean(m_Asset.TransactAsWhole))
                {
                    WtAssetRules.GetAllChildAssetIDs(m_Asset.AssetId, ref ar);
                }
                else
                {
                    ar.Add(m_Asset.AssetId);
                }

                bool bMoveResult = false;
                if (m_bPerformMove)
                {
                    WtMoveRules move = new WtMoveRules(m_Asset, m_nLocationID);
                    // The move is dated one second before the check-out so that, ordered by time,
                    // the move comes first and the check-out records the asset at its new
                    // location.
                    bMoveResult = move.CommitMove(trans, dtTransTime.AddSeconds(-1));
                    // The asset row is written back below, so it must carry the new location too.
                    m_Asset.LocationId = m_nLocationID;
                }

                // With no move requested the check-out always proceeds; with a move it proceeds
                // only if the move committed, otherwise the method returns false and writes
                // nothing.
                if ((m_bPerformMove == false) ||
                    (m_bPerformMove && bMoveResult != false))
                {
                    for (int j = 0; j < ar.Count; j++)
                    {
                        // Reread inside the same transaction so a location just changed by the
                        // move is seen.
                        WtAsset asset = WtAssetRules.GetAsset((int)ar[j], trans);

                        WtTrans trn = new WtTrans();
                        trn.AssetId = (int)ar[j];

                        if (m_bCustomer)
                        {
                            trn.CustomerId = m_nCustEmpID;
                        }
                        else
                        {
                            trn.EmployeeId = m_nCustEmpID;
                        }

                        trn.LocationId = m_nLocationID;
                        // OtherLocationId holds where the asset sits now, while LocationId holds
                        // the location passed to the constructor.
                        trn.OtherLocationId = asset.LocationId;
                        trn.TransDate = dtTransTime;
                        trn.TransType = (int)WtTransType.Checkout;
                        // Date parts come from the due date and hour and minute from parsing the
                        // due time string, so "14:30" on 5 March gives 5 March 14:30:00. A due
                        // time that cannot be parsed throws and the catch returns false.
                        trn.DueDate = new DateTime(m_dtDueDate.Year, m_dtDueDate.Month, m_dtDueDate.Day,
                                        Convert.ToDateTime(m_sDueTime).Hour,
                                        Convert.ToDateTime(m_sDueTime).Minute, 0);
                        trn.UserId = WtPpcUtility.UserLoggedOn.UserID;
                        trn.SyncStatus = (int)WtSyncStatus.Dirty;
                        trn.GUID = Guid.NewGuid().ToString();
                        trn.ReservationId = m_nReservationID;
                        // Child records point back to the asset being checked out, using its
                        // numeric ID when it is above zero and its GUID when it has none yet.
                        if (trn.AssetId != m_Asset.AssetId)
                        {
                            if (m_Asset.AssetId > 0)
                                trn.OtherId = m_Asset.AssetId.ToString();
                            else
                                trn.OtherId = m_Asset.GUID;
                        }

                        trn.Insert(WtPpcUtility.cn, trans);
                    }

                    // Update the asset table for the current asset. We don't have to update all the
                    // assets from the checkout transaction as they should be flagged for export
                    // to PelmeviaNet already due to the move transaction.
                    if (m_bCustomer)
                    {
                        // Only the asset named in the constructor has its customer or employee
                        // field set here.
                        m_Asset.CustomerId = m_nCustEmpID;
                    }
                    else
                    {
                        m_Asset.EmployeeId = m_nCustEmpID;
                    }
                    m_Asset.SyncStatus = (int)WtSyncStatus.Dirty;
                    m_Asset.Update(WtPpcUtility.cn, trans);
                }
                else
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "WtCheckOutRules.CommitCheckOut(): " + e.ToString());
                return false;
            }
        }
    }
}
