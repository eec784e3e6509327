/*
 * Stores and reads signature images in the signature table, keyed by ids from
 * WtPpcUtility.NextSignatureID. InsertSignature writes the bytes within the caller's transaction.
 * GetSignature reads back only rows whose record_status is 1. Both log exceptions through
 * PelmeviaLogger instead of throwing.
 */
using System;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtSignatureRules
    {
        int m_nCompanyId;

        public WtSignatureRules( int nCompanyId )
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// The SQL runs with the parameters from GetParmList, so the image bytes are bound as a
        /// binary value rather than written into the SQL text. The id is assigned before execution,
        /// and on failure it is reset to 0 before returning false.
        /// </summary>
        public bool InsertSignature( byte[] imgBytes, System.Data.SqlServerCe.SqlCeTransaction sqlTran, out int nSignatureId )
        {
            try
            {
                WtSqlInsert sI = new WtSqlInsert();
                sI.SetTableName( "signature" );
                nSignatureId = WtPpcUtility.NextSignatureID;
                sI.AddColumnValue( "signature_id", nSignatureId );
                sI.AddBinaryColumnValue( "signature", imgBytes );
                // New rows get record_status 1, the value that GetSignature requires when reading.
                sI.AddColumnValue( "record_status", 1 );
                sI.AddColumnValue( "sync_status", 1 );

                WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, sqlTran,
                    sI.ToSqlString(), sI.GetParmList());

                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log( WtLogLevel.error, "InsertSignature(): " + ex.ToString() );
                nSignatureId = 0;
                return false;
            }
        }


        /// <summary>
        /// Returns an empty array when no matching row exists or an error occurs; otherwise it
        /// returns the Signature bytes of the row.
        /// </summary>
        public byte[] GetSignature( int nSignatureId )
        {
            byte [] imgBytes = new byte[0];

            try
            {
                WtSignature sig = new WtSignature();
                // Both signature_id and record_status form the key, so a row with any other
                // record_status is not found.
                sig.AddKeyField( "signature_id" );
                sig.AddKeyField( "record_status" );
                sig.SignatureId = nSignatureId;
                sig.RecordStatus = 1;

                if( sig.Retrieve( WtPpcUtility.cn, null ) )
                {
                    imgBytes = sig.Signature;
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
            }

            return imgBytes;
        }

    }
}
