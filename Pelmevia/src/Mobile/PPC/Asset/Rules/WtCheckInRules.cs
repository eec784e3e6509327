/*
 * Records a check-in of an asset, or of a kit with its children, inside a transaction owned by the
 * caller. One check-in row is inserted for each affected asset id. The asset itself is then
 * cleared of customer and employee and saved as dirty. A target location, if given, is finished by
 * a move. Failures come back as false, and nothing here commits or rolls back the transaction.
 */
using System;

using System.Data.SqlServerCe;
using System.Data.Common;

using Pelmevia.Generated;

using Pelmevia.Mobile;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtCheckInRules
    {
        WtAsset m_Asset;
        /// <summary>
        /// Target location. Zero, as left by the one-argument constructor, means the asset is
        /// checked in where it is and no move follows.
        /// </summary>
        int m_nToLocationID;

        public WtAsset Asset { get { return m_Asset; } }

        public WtCheckInRules(WtAsset asset)
        {
            m_Asset = asset;
        }

        public WtCheckInRules(WtAsset asset, int nToLocID)
        {
            m_Asset = asset;
            m_nToLocationID = nToLocID;
        }
        
        public bool CommitCheckIn(SqlCeTransaction trans)
        {
            // Stamps the check-in with the device's current local time.
            return CommitCheckIn(trans, DateTime.Now);
        }

        public bool CommitCheckIn(SqlCeTransaction trans, DateTime dtTransDate)
        {
            try
            {
                #region -- Some variables
                System.Collections.ArrayList arrAssetId = new System.Collections.ArrayList();

                Pelmevia.Generated.WtAsset assetTemp;
                Pelmevia.Generated.WtTrans transTemp;
                #endregion
    
                #region BuildingCollections
                // Array of Asset IDs to be done Move maybe.
                // For a standard Asset, it has only one AssetId-child to be moved.
                // For a kit? We have to get its children if selected transact as one.
                if (WtPpcUtility.ConvertToBoolean(m_Asset.TransactAsWhole))
                    WtAssetRules.GetAllChildAssetIDs(m_Asset.AssetId, ref arrAssetId);
                else
                    arrAssetId.Add(m_Asset.AssetId);

                #endregion


                // insert into db transact table
                for (int i = 0; i < arrAssetId.Count; i++ )
                {
                    assetTemp = WtAssetRules.GetAsset((int)arrAssetId[i], trans);
                    // Example: an asset at location 5 checked in to 9 gives LocationId 9 and
                    // OtherLocationId 5. With no target, both are 5.
                    transTemp = new Pelmevia.Generated.WtTrans();
                    //assetId
                    transTemp.AssetId = (int)arrAssetId[i];
                    //locationId
                    if (m_nToLocationID != 0)
                        transTemp.LocationId = m_nToLocationID;
                    else
                        transTemp.LocationId = assetTemp.LocationId;
                    //otherLocationId
                    transTemp.OtherLocationId = assetTemp.LocationId;
                    //transDate
                    transTemp.TransDate = dtTransDate;
                    //transType
                    transTemp.TransType = (int)WtTransType.Checkin;
                    //UserId
                    transTemp.UserId = WtPpcUtility.UserLoggedOn.UserID;
                    transTemp.SyncStatus = (int)WtSyncStatus.Dirty;
                    transTemp.GUID = Guid.NewGuid().ToString();

                    // Rows for a kit's children point back to the kit. They use its numeric id
                    // when that is positive, and its GUID otherwise.
                    if (transTemp.AssetId != m_Asset.AssetId)
                    {
                        if (m_Asset.AssetId > 0)
                            transTemp.OtherId = m_Asset.AssetId.ToString();
                        else
                            transTemp.OtherId = m_Asset.GUID;
                    }

                    transTemp.Insert(WtPpcUtility.cn, trans);
                }

                // Only the asset this object was built with is updated here. Child assets get
                // their transaction rows but no update in this method.
                m_Asset.CustomerId=0;
                m_Asset.EmployeeId=0;
                m_Asset.SyncStatus = (int)WtSyncStatus.Dirty;
                m_Asset.Update(WtPpcUtility.cn,trans);

                //in some cases, also update the initial location
                if (m_nToLocationID != 0)
                {
                    // The move runs in the same transaction, and its result becomes the result of
                    // the check-in.
                    WtMoveRules moveRule = new WtMoveRules(m_Asset, m_nToLocationID);
                    return moveRule.CommitMove(trans);
                }
                else
                    return true;

            }
            catch (Exception)
            {
                // Any exception, from a lookup, an insert, the update or the move, ends here as
                // false. Rows already inserted stay in the caller's transaction.
                return false;
            }
        }
    }
}
