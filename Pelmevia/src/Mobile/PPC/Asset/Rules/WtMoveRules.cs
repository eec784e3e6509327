namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    using System;
    using System.Collections;
    using System.Data.SqlServerCe;
    using Pelmevia.Generated;
    using System.Windows.Forms;
    using Pelmevia.Mobile.Utility;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Utility;
    using Pelmevia.DataAccess.SqlCe;
    /// <summary>
    /// To handle Move Asset methods Move Rules.
    /// </summary>
    public class WtMoveRules
    {
        #region Data Members
        WtAsset m_Asset;
        int m_nToLocationID;
        /// <summary>
        /// Check for Transact As Whole item.
        /// </summary>
        public bool CheckTransAsWhole
        {
            get { return m_bCheckTransAsWhole; }
            set { m_bCheckTransAsWhole = value; }
        }
        bool m_bCheckTransAsWhole = true;
        
        /// <summary>
        /// Identifies the distinction between Propagating the generated Transaction locally
        /// or remotely on Service.
        /// </summary>
        public bool SyncToService
        {
            get { return m_bSyncToService; }
            set { m_bSyncToService = value; }
        }
        bool m_bSyncToService = true;
        #endregion

        /// <summary>
        /// To get object of Asset Move Object.
        /// </summary>
        /// <param name="asset"></param>
        /// <param name="nToLocID"></param>
        public WtMoveRules(WtAsset asset, int nToLocID)
        {
            m_Asset = asset;
            m_nToLocationID = nToLocID;
        }

        /// <summary>
        /// To commit the Asset Move.
        /// </summary>
        /// <param name="trans"></param>
        public bool CommitMove(SqlCeTransaction trans)
        {
            WtMobileUtility.GetDeviceMemory("Before create stream write", false);
            try
            {
                ArrayList arrTransAsWhole = new ArrayList();

                WtAsset currAsset;
                WtTrans newTrans;

                // For an asset that is transacted as a whole, only child IDs are gathered here,
                // and the asset itself is added only if GetAllChildAssetIDs includes it. If
                // CheckTransAsWhole is false, only the asset itself is moved.
                if (WtPpcUtility.ConvertToBoolean(m_Asset.TransactAsWhole))
                {
                    if (m_bCheckTransAsWhole)
                    {
                        WtMobileUtility.GetDeviceMemory("Before get children assets", false);
                        WtAssetRules.GetAllChildAssetIDs(m_Asset.AssetId, ref arrTransAsWhole);
                        WtMobileUtility.GetDeviceMemory("After get children assets", false);
                        // Called right after the child walk to free its temporary objects before
                        // the insert loop on a low-memory device.
                        GC.Collect();
                    }
                    else
                    {
                        arrTransAsWhole.Add(m_Asset.AssetId);
                    }
                }
                else
                {
                    arrTransAsWhole.Add(m_Asset.AssetId);
                }

                WtMobileUtility.GetDeviceMemory("start write to file", false);
                for (int i = 0; i < arrTransAsWhole.Count; i++)
                {
                    //Get the Asset current Location
                    currAsset = WtAssetRules.GetAsset((int)arrTransAsWhole[i], trans);
                    newTrans = new WtTrans();
                    newTrans.AssetId = (int)arrTransAsWhole[i];
                    newTrans.LocationId = m_nToLocationID;
                    // The cast and the read of currAsset.LocationId come before the null check
                    // further down, so a missing asset throws here and the whole method returns
                    // false.
                    newTrans.OtherLocationId = (int)currAsset.LocationId;
                    // Uses the device clock at the time each row is written, so the children of
                    // one move can get slightly different timestamps.
                    newTrans.TransDate = System.DateTime.Now;
                    newTrans.TransType = (int)WtTransType.Move;
                    newTrans.UserId = WtPpcUtility.UserLoggedOn.UserID;

                    //if the propagation is locally, then Mark it for 
                    //Synchronization to Service.
                    if (m_bSyncToService)
                        newTrans.SyncStatus = (int)WtSyncStatus.Dirty;
                    else
                        newTrans.SyncStatus = (int)WtSyncStatus.Clean;

                    //Marking Asset Transaction GUID
                    newTrans.GUID = Guid.NewGuid().ToString();

                    //set Move transaction as Parent is parent id and GUID to 
                    //children units(tag id)
                    if (newTrans.AssetId != m_Asset.AssetId)
                    {
                        // A parent that is not yet saved on the server has no positive ID, so the
                        // children are linked to it by its GUID instead.
                        if (m_Asset.AssetId > 0)
                            newTrans.OtherId = m_Asset.AssetId.ToString();
                        else
                            newTrans.OtherId = m_Asset.GUID;
                    }

                    //insert trans row
                    newTrans.Insert(WtPpcUtility.cn, trans);

                    // Always true at this point, because a null asset would already have thrown
                    // above.
                    if (currAsset != null)
                    {
                        //update asset location to new location
                        currAsset.LocationId = m_nToLocationID;

                        //update sync status to inform web to move asset
                        currAsset.SyncStatus = (int)WtSyncStatus.Dirty;

                        //update
                        currAsset.Update(WtPpcUtility.cn, trans);
                    }
                }

                WtMobileUtility.GetDeviceMemory("end write to file", false);
                return true;
            }
            catch (Exception ex)
            {
                String s = ex.Message;
                if (ex is WtException)
                    s = ((WtException)ex).InnerException.Message;

                return false;
            }
            finally
            {
                WtMobileUtility.GetDeviceMemory("end stream write");
            }

        }
        /// <summary>
        /// To commit the Asset Move.
        /// </summary>
        /// <param name="trans"></param>
        public bool CommitMove(SqlCeTransaction trans, DateTime dtTransTime)
        {
            WtMobileUtility.GetDeviceMemory("Before create stream write", false);
            try
            {
                ArrayList arrTransAsWhole = new ArrayList();

                WtAsset currAsset;
                WtTrans newTrans;

                if (WtPpcUtility.ConvertToBoolean(m_Asset.TransactAsWhole))
                {
                    if (m_bCheckTransAsWhole)
                    {
                        WtMobileUtility.GetDeviceMemory("Before get children assets", false);
                        WtAssetRules.GetAllChildAssetIDs(m_Asset.AssetId, ref arrTransAsWhole);
                        WtMobileUtility.GetDeviceMemory("After get children assets", false);
                        GC.Collect();
                    }
                    else
                    {
                        arrTransAsWhole.Add(m_Asset.AssetId);
                    }
                }
                else
                {
                    arrTransAsWhole.Add(m_Asset.AssetId);
                }

                WtMobileUtility.GetDeviceMemory("start write to file", false);
                for (int i = 0; i < arrTransAsWhole.Count; i++)
                {
                    //Get the Asset current Location
                    currAsset = WtAssetRules.GetAsset((int)arrTransAsWhole[i], trans);

                    // A null asset throws here before the null check further down, and the method
                    // then returns false.
                    if (currAsset.LocationId != m_nToLocationID)
                    {
                        newTrans = new WtTrans();
                        newTrans.AssetId = (int)arrTransAsWhole[i];
                        newTrans.LocationId = m_nToLocationID;
                        newTrans.OtherLocationId = (int)currAsset.LocationId;
                        // One shared time for every row lets the parent's and the children's
                        // transactions be grouped together.
                        newTrans.TransDate = dtTransTime;
                        newTrans.TransType = (int)WtTransType.Move;
                        newTrans.UserId = WtPpcUtility.UserLoggedOn.UserID;

                        //if the propagation is locally, then Mark it for 
                        //Synchronization to Service.
                        if (m_bSyncToService)
                            newTrans.SyncStatus = (int)WtSyncStatus.Dirty;
                        else
                            newTrans.SyncStatus = (int)WtSyncStatus.Clean;

                        //Marking Asset Transaction GUID
                        newTrans.GUID = Guid.NewGuid().ToString();

                        //set Move transaction as Parent is parent id and GUID to 
                        //children units(tag id)
                        if (newTrans.AssetId != m_Asset.AssetId)
                        {
                            // A positive ID means the parent exists on the server. Otherwise its
                            // GUID is the only reference the children can use.
                            if (m_Asset.AssetId > 0)
                                newTrans.OtherId = m_Asset.AssetId.ToString();
                            else
                                newTrans.OtherId = m_Asset.GUID;
                        }

                        //insert trans row
                        newTrans.Insert(WtPpcUtility.cn, trans);

                        if (currAsset != null)
                        {
                            //update asset location to new location
                            currAsset.LocationId = m_nToLocationID;

                            //update sync status to inform web to move asset
                            currAsset.SyncStatus = (int)WtSyncStatus.Dirty;

                            //update
                            currAsset.Update(WtPpcUtility.cn, trans);
                        }
                    }
                }

                WtMobileUtility.GetDeviceMemory("end write to file", false);
                return true;
            }
            catch (Exception ex)
            {
                String s = ex.Message;
                if (ex is WtException)
                    s = ((WtException)ex).InnerException.Message;
                
                return false;
            }
            finally
            {
                WtMobileUtility.GetDeviceMemory("end stream write");
            }
        }
    }
}
