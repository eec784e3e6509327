/*
 * Maps rows of the "signature" table to objects whose typed properties read and write named field
 * values kept by the base class. The constructor registers the table name and six columns, and
 * each property passes its column-name constant to a base getter or setter. RetrieveArray runs the
 * base-built retrieve SQL, either through the connection manager alone or on a given connection
 * and transaction. PopulateArray then turns each result row into a new instance. Clone copies
 * field values into a fresh instance.
 */
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtSignature : WtTableObject
	{
		/// <summary>
		/// Holds the same string the constructor passes to SetTableName, so the two must be changed
		/// together.
		/// </summary>
		public const string			dbTableName				=	"signature";

	    public const string			cnSignature				=	"signature";
	    public const string			cnSignedBy				=	"signed_by";
	    public const string			cnRecordStatus			=	"record_status";
	    public const string			cnGUID					=	"guid";
	    public const string			cnSyncStatus			=	"sync_status";
	    public const string			cnSignatureId			=	"signature_id";
    
		/// <summary>
		/// Every property reads or writes through one of the names registered here, so a new column
		/// needs both an AddField call and a matching property.
		/// </summary>
		public WtSignature()
		{
			SetTableName( "signature" );
			SetIdentity(false);

			AddField( cnSignature, 5, false);
			AddField( cnSignedBy, 0, false);
			AddField( cnRecordStatus, 1, false);
			AddField( cnGUID, 0, false);
			AddField( cnSyncStatus, 1, false);
			AddField( cnSignatureId, 1, false);
            
        }
    
		public byte[] Signature
		{
			get {return GetFieldValueAsByteArray(cnSignature);	}	
			set {SetFieldValue(cnSignature,value);}
		}        

		public string SignedBy
		{
			get {return GetFieldValueAsString(cnSignedBy);	}	
			set {SetFieldValue(cnSignedBy,value);}
		}        

		public int RecordStatus
		{
			get {return GetFieldValueAsInt(cnRecordStatus);	}	
			set {SetFieldValue(cnRecordStatus,value);}
		}        

		public string GUID
		{
			get {return GetFieldValueAsString(cnGUID);	}	
			set {SetFieldValue(cnGUID,value);}
		}        

		public int SyncStatus
		{
			get {return GetFieldValueAsInt(cnSyncStatus);	}	
			set {SetFieldValue(cnSyncStatus,value);}
		}        

		public int SignatureId
		{
			get {return GetFieldValueAsInt(cnSignatureId);	}	
			set {SetFieldValue(cnSignatureId,value);}
		}        
        /// <summary>
        /// Returns one instance per result row, or an empty array when no rows come back.
        /// </summary>
        public WtSignature[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
        }
        /// <summary>
        /// Same as the overload above, but the query runs on the caller's connection and
        /// transaction, so the read can take part in work already in progress.
        /// </summary>
        public WtSignature[] RetrieveArray(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
        }

        /// <summary>
        /// Given a sql result set, populate object with values.
        /// </summary>
		public static WtSignature PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtSignature obj = new WtSignature();
			obj.Populate(sqlResults, nRow);
			return obj;
		}
        
        /// <summary>
        /// Given a sql result set, populate array with values.
        /// </summary>
		public static WtSignature[] PopulateArray(WtSqlResults sqlResults)
		{
			// RowCount sizes the array exactly: with three rows, indices 0 to 2 each get a fresh
			// object filled from row i.
			WtSignature[] rows = new WtSignature[sqlResults.RowCount];
			for(int i=0;i<sqlResults.RowCount;i++)
			{
				rows[i] = new WtSignature();
				rows[i].Populate(sqlResults, i);
			}
			return rows;
		}
        
		/// <summary>
		/// The new instance already has this table's fields registered by its constructor before
		/// the base copies the values into it.
		/// </summary>
		public WtSignature Clone()
		{
			WtSignature clone = new WtSignature();
			CopyFields(clone);
			return clone;
		}
		
	}
}
