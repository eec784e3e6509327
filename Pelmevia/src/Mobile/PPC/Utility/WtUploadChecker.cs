/*
 * Keeps a rough running estimate of the data on the device that has not been synchronized yet.
 * After each committed transaction or asset edit, it warns when free disk space looks too small
 * for that data, or prompts the user to upload once the configured interval has passed. All state
 * is static. The estimate grows through the commit calls, is rebuilt from the database by the lazy
 * Init when the database was left dirty, and drops to zero in UploadHasBeenFinished. The interval
 * clock restarts when an upload finishes or the prompt is shown.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Utility
{
    public class WtUploadChecker
    {
        /// <summary>
        /// Set by Init, which runs lazily on the first DataHasBeenCommitted call.
        /// </summary>
        private static bool m_bInited = false;
        /// <summary>
        /// The upload prompt interval in minutes, read once from WtPpcUtility.PromptUploadTime.
        /// </summary>
        private static int m_nCheckDirtyRecordsTime;
        /// <summary>
        /// The estimate in weighted units: 1 per pending transaction, 2 per pending asset edit, and
        /// picture kilobytes times 1.5.
        /// </summary>
        private static int m_nApproxSizeSnapshot;
        private static DateTime m_dtLastUploadCheck;

        private const int SIZE_TRANS = 1;
        private const int SIZE_EDIT = 2;
        private const double SIZE_PIC_RATIO = 1.5;

        private static void Init()
        {
            m_nCheckDirtyRecordsTime = WtPpcUtility.PromptUploadTime;

            // When we startup mobile asset, sync_status is dirty meaning there was a forcible 
            // exit
            if (WtConfigData.IsSdfDirty)
            {
                DateTime?  dtLastUpload = WtConfigData.LastUpload;
                // The interval is measured from the last recorded upload, so data left from an
                // earlier session can prompt at once. With no recorded upload the clock starts
                // from now.
                m_dtLastUploadCheck = dtLastUpload == null ? DateTime.Now: dtLastUpload.Value;               
                // Replaces the estimate rather than adding to it, including any amount added by
                // the commit call that triggered Init.
                m_nApproxSizeSnapshot = GetApproxSizeSnapshot();
            }
            else
                m_dtLastUploadCheck = DateTime.Now;

            m_bInited = true;

        }

        /// <summary>
        /// Each of the three queries has its own try, so a failing table is logged and adds 0 while
        /// the others still count. For example, 10 pending transactions, 3 pending edits and
        /// pictures of 200 and 101 KB give 10 + 6 + 300 + 151 = 467, with each picture term
        /// truncated after the 1.5 multiply.
        /// </summary>
        private static int GetApproxSizeSnapshot()
        {
            int nApprox = 0;

            try
            {
                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();

                sqlSelect.AddSelectColumn("count(*)");
                sqlSelect.AddFromTable("trans");
                sqlSelect.AddWhereCriteria("sync_status", "=", 1);
                Pelmevia.DataAccess.SqlCe.WtSqlResults rv = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

                if (rv.RowCount == 1)
                    nApprox += rv.GetValueAsInt(0, 0) * SIZE_TRANS;
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtERROR, "GetApproxSizeSnapshot 1: " + ex.Message);
            }

            // Asset Edit
            try
            {
                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();

                sqlSelect.AddSelectColumn("count(*)");
                sqlSelect.AddFromTable("asset_edit_history");
                sqlSelect.AddWhereCriteria("sync_status", "=", 1);
                Pelmevia.DataAccess.SqlCe.WtSqlResults rv = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

                if (rv.RowCount == 1)
                    nApprox += rv.GetValueAsInt(0, 0) * SIZE_EDIT;

            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtERROR, "GetApproxSizeSnapshot 2: " + ex.Message);

            }

            // Asset Pictures
            try
            {

            Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();

            sqlSelect.AddSelectColumn("(datalength(picture) / 1024) as picture_size_kb");
            sqlSelect.AddFromTable("asset_picture");
            sqlSelect.AddWhereCriteria("sync_status", "=", 1);

            Pelmevia.DataAccess.SqlCe.WtSqlResults rv = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

            for (int i = 0; i < rv.RowCount; i++)
                nApprox += (int)(rv.GetValueAsInt(0, i) * SIZE_PIC_RATIO);

            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtERROR, "GetApproxSizeSnapshot 3: " + ex.Message);
            }

            return nApprox;
        }

        /// <summary>
        /// Sums the KB sizes of pending pictures whose picture_id is in the list, without the 1.5
        /// weight used for the estimate. For example, [4, 7] becomes "picture_id in (4,7)". A
        /// failure is logged and the sum reached so far is returned, or 0 if the query itself
        /// fails.
        /// </summary>
        public static int GetSizeOfPictures(List<int> listAssetIds)
        {
            int sizeOfPictures = 0;
            try
            {

                Pelmevia.DataAccess.SqlCe.WtSqlSelect sqlSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();

                sqlSelect.AddSelectColumn("(datalength(picture) / 1024) as picture_size_kb");
                sqlSelect.AddFromTable("asset_picture");

                sqlSelect.AddWhereCriteria("picture_id in (" + String.Join(",", Array.ConvertAll<int, string>(listAssetIds.ToArray(), new Converter<int,string>(System.Convert.ToString))) + ")");

                sqlSelect.AddWhereCriteria("sync_status", "=", 1);

                Pelmevia.DataAccess.SqlCe.WtSqlResults rv = sqlSelect.ExecuteSql(WtPpcUtility.cn, null);

                for (int i = 0; i < rv.RowCount; i++)
                    sizeOfPictures = (int)(sizeOfPictures + rv.GetValueAsInt(0, i));

            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtERROR, "GetSizeOfPictures(): " + ex.Message);
            }
            return sizeOfPictures;
        }



        public static void UploadHasBeenFinished()
        {
            // LastUpload is the LAST TIME the user pulled status from the server
            WtConfigData.LastUpload = m_dtLastUploadCheck = DateTime.Now;
            // Everything pending counts as sent, so the estimate restarts from zero.
            m_nApproxSizeSnapshot = 0;
        }

        // Sizes approximations
        public static void TransactionHasBeenCommitted()
        {
            m_nApproxSizeSnapshot += SIZE_TRANS;
            DataHasBeenCommitted();
        }

        public static void EditAssetHasBeenCommitted()
        {
            m_nApproxSizeSnapshot += SIZE_EDIT;
            DataHasBeenCommitted();
        }

        /// <summary>
        /// Only grows the estimate. Unlike the other two commit calls, it runs no disk or upload
        /// check.
        /// </summary>
        public static void PictureHasBeenCommitted(int nSizeOfPicture)
        {
            m_nApproxSizeSnapshot += (int)(nSizeOfPicture * SIZE_PIC_RATIO);
        }
    

        private static void DataHasBeenCommitted()
        {
            if (!m_bInited)
                Init();

            // Set before the checks so that a forced exit after this point shows as dirty at the
            // next start.
            WtConfigData.IsSdfDirty = true;

            // Check the remaining free memory
            ulong lFree = 0;

            // If free space cannot be read, the disk check is skipped and only the upload check
            // runs. Otherwise it warns below 102400 bytes, or when 75% of the free whole kilobytes
            // is less than the estimate. For example, 2,000,000 bytes is 1953 KB, which is 1464.75
            // after the factor, so an estimate of 1500 warns.
            if (Pelmevia.IPSyncMobile.IPSyncMobile.GetDiskFreeBytes(System.IO.Path.GetDirectoryName(WtPpcUtility.PPC_SDF_PATH_FILENAME), ref lFree))
            {
                // The approx size has no meaning for the moment
                if (lFree < 102400 || ((lFree / 1024) * 0.75) < m_nApproxSizeSnapshot)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.WtLanguageStrings.IPSYNC_PROMPT_USER_DISK_LOW
                        , Resources.WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE);
                    // Returning here skips the upload prompt for this commit.
                    return;
                }
            }

            // Check the uploads
            if ((DateTime.Now - m_dtLastUploadCheck).TotalMinutes >= m_nCheckDirtyRecordsTime)
            {
                // Only notify the user if there's a network connection
                if (MASync.OperationManager.TestNetworkConnection())
                {
                    // Reached only once at least m_nCheckDirtyRecordsTime minutes have passed
                    // since the last check. ShowMessage then restarts that clock.
                    ShowMessage();
                }
                else
                    m_dtLastUploadCheck.AddMinutes(0.5);

            }
        }

        private static void ShowMessage()
        {
            System.Windows.Forms.MessageBox.Show(String.Format(Resources.WtLanguageStrings.IPSYNC_PROMPT_USER_TO_UPLOAD, WtPpcUtility.MinutesToString(m_nCheckDirtyRecordsTime))
                                                                    , Resources.WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE);
            // MessageBox.Show blocks until it is dismissed, so the clock restarts from the moment
            // the user closes the prompt.
            m_dtLastUploadCheck = DateTime.Now;
        }
    }
}
