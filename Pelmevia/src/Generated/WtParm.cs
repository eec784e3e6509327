/*
 * Maps the "parms" table to an object whose columns are registered once in the constructor and
 * then read and written through typed properties keyed by the column-name constants. The base
 * class WtTableObject holds the field values. Each property getter and setter passes its constant
 * to a GetFieldValueAs method or to SetFieldValue, so a constant, its AddField registration and
 * its property must all use the same string. RetrieveArray runs the SQL from GetRetrieveSql
 * through WtDbConnectionMgr and hands the result to PopulateArray, which builds a fresh WtParm for
 * each result row. Clone creates another instance and passes it to CopyFields.
 */
using System;
using System.Web.Services.Protocols;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated
{
	public class WtParm:WtTableObject
	{
        /// <summary>
        /// Column-name constants: each string is the key that AddField registers and that the
        /// properties below use to look up their value, so a changed string must be changed in both
        /// places through the constant.
        /// </summary>
        public		const		string			dbTableName 						= "parms";
		public		const		string			cnAuditOn							= "audit_on";
		public		const		string			cnSyncDate    						= "sync_date";
		public		const		string			cnDefaultSiteId						= "default_site_id";
 		public		const		string			cnToSiteId							= "to_site_id";
		public		const		string			cnAllowNegative						= "allow_negative";
 		public		const		string			cnPrintLabels						= "print_labels";
 		public		const		string			cnPrintText							= "print_text";
 		public		const		string			cnLinkingOn							= "linking_on";
		public		const		string			cnEditAssetTypeFields				= "edit_asset_type_fields";
		public		const		string			cnAllowDuplicatSerialNumber			= "allow_duplicate_sn";
		public      const       string          cnPCCurrentCulture                  = "pc_current_culture";
		public		const		string			cnDueDateOnNextWeekDay				= "due_date_on_next_week_day";
		public		const		string			cnCheckoutUsesWeekDays				= "checkout_use_week_days";
		public		const		string			cnReservationOn						= "reservation_on";
		public		const		string			cnMaxPictures						= "max_pictures";
 		public		const		string			cnRequireSignature					= "require_signature";
 		public		const		string			cnDecimalPlaces						= "decimal_places";
 		public      const		string			cnDbName							= "db_name";
		public		const		string			cnDbFilter							= "db_filter";
		public		const		string			cnDbUserName						= "db_username";
		public		const		string			cnDbPassword						= "db_password";
 		public		const		string			cnPromptUploadTime						= "prompt_upload_time";
 		public		const		string			cnPromptFullSyncTime						= "prompt_full_sync_time";
		
		public WtParm():base()
		{
			// The table name and the false identity flag are recorded on the base object before
			// any column is registered.
			SetTableName( dbTableName );
			SetIdentity( false );
			// Each AddField call pairs a column constant with a WtSqlValue type; the third
			// argument is false for every column here.
			AddField(		cnAuditOn,							WtSqlValue.enmType.String,		false );
			AddField(		cnSyncDate,							WtSqlValue.enmType.Date,		false );
			AddField(		cnDefaultSiteId,					WtSqlValue.enmType.Int,			false);
			AddField(		cnToSiteId,							WtSqlValue.enmType.Int,			false);
			AddField(		cnAllowNegative,					WtSqlValue.enmType.String,		false );

			AddField(		cnPrintLabels,						WtSqlValue.enmType.String,		false );
			AddField(		cnPrintText,						WtSqlValue.enmType.String,		false );
			AddField(		cnLinkingOn,						WtSqlValue.enmType.String,		false );
			AddField(		cnEditAssetTypeFields,				WtSqlValue.enmType.String,		false );
			AddField(		cnAllowDuplicatSerialNumber,		WtSqlValue.enmType.String,		false );

			AddField(       cnPCCurrentCulture,					WtSqlValue.enmType.String,		false );
			AddField(		cnDueDateOnNextWeekDay,				WtSqlValue.enmType.String,		false );
			AddField(		cnCheckoutUsesWeekDays,				WtSqlValue.enmType.String,		false );
			AddField(		cnReservationOn,					WtSqlValue.enmType.String,		false );
			AddField(		cnMaxPictures,						WtSqlValue.enmType.String,		false );

			AddField(		cnRequireSignature,					WtSqlValue.enmType.Int,			false );
			AddField(		cnDecimalPlaces,					WtSqlValue.enmType.String,		false );
			AddField(		cnDbName,							WtSqlValue.enmType.String,		false );
			AddField(		cnDbFilter,							WtSqlValue.enmType.String,		false );
			AddField(		cnDbUserName,						WtSqlValue.enmType.String,		false );
			 
			AddField(		cnDbPassword,						WtSqlValue.enmType.String,		false );
			AddField(		cnPromptUploadTime,					WtSqlValue.enmType.Int,		false );
			AddField(		cnPromptFullSyncTime,				WtSqlValue.enmType.Int,		false );
		}
		
		/// <summary>
		/// Flag-style settings such as LinkingOn are kept as strings, so callers compare the
		/// returned text rather than a bool.
		/// </summary>
		public string LinkingOn {
			get{return GetFieldValueAsString(cnLinkingOn);}
			set{SetFieldValue(cnLinkingOn,value);}
		}

		public string AuditOn {
			get{return GetFieldValueAsString(cnAuditOn);}
			set{SetFieldValue(cnAuditOn, value);}
		}
		/// <summary>
		/// SyncDate reads through the DateTime conversion, matching its registration as
		/// enmType.Date.
		/// </summary>
		public DateTime SyncDate {
			get{return GetFieldValueAsDateTime(cnSyncDate);}
			set{SetFieldValue(cnSyncDate,value);}
		}
		/// <summary>
		/// Site ids read through GetFieldValueAsInt, matching their Int registration in the
		/// constructor.
		/// </summary>
		public int DefaultSiteId {
			get{return GetFieldValueAsInt(cnDefaultSiteId);}
			set{SetFieldValue(cnDefaultSiteId,value);}
		}
		public int ToSiteId {
			get{return GetFieldValueAsInt(cnToSiteId);}
			set{SetFieldValue(cnToSiteId,value);}
		}
		public string AllowNegative {
			get{return GetFieldValueAsString(cnAllowNegative);}
			set{SetFieldValue(cnAllowNegative,value);}
		}
		public string PrintLabels {
			get{return GetFieldValueAsString(cnPrintLabels);}
			set{SetFieldValue(cnPrintLabels,value);}
		}
		public string PrintText {
			get{return GetFieldValueAsString(cnPrintText);}
			set{SetFieldValue(cnPrintText,value);}
		}
	
		public string EditAssetTypeField {
			get{return GetFieldValueAsString(cnEditAssetTypeFields);}
			set{SetFieldValue(cnEditAssetTypeFields,value);}
		}
		public string AllowDuplicateSerialNumber {
			get{return GetFieldValueAsString(cnAllowDuplicatSerialNumber);}
			set{SetFieldValue(cnAllowDuplicatSerialNumber,value);}
		}
		public string PCCurrentCulture{
			get{return GetFieldValueAsString(cnPCCurrentCulture);}
			set{SetFieldValue(cnPCCurrentCulture,value);}
		}
		public string DueDateOnNextWeekDay {
			get{return GetFieldValueAsString(cnDueDateOnNextWeekDay);}
			set{SetFieldValue(cnDueDateOnNextWeekDay,value);}
		}
		public string CheckoutUsesWeekDays {
			get{return GetFieldValueAsString(cnCheckoutUsesWeekDays);}
			set{SetFieldValue(cnCheckoutUsesWeekDays,value);}
		}
		public string ReservationOn {
			get{return GetFieldValueAsString(cnReservationOn);}
			set{SetFieldValue(cnReservationOn,value);}
		}
		public int MaxPictures {
			get{return GetFieldValueAsInt(cnMaxPictures);}
			set{SetFieldValue(cnMaxPictures, value);}
		}
	
		public string RequireSignature {
			get{return GetFieldValueAsString(cnRequireSignature);}
			set{SetFieldValue(cnRequireSignature,value);}
		}
		public string DecimalPlaces {
			get{return GetFieldValueAsString(cnDecimalPlaces);}
			set{SetFieldValue(cnDecimalPlaces,value);}
		}
		public string DbName {
			get{return GetFieldValueAsString(cnDbName);}
			set{SetFieldValue(cnDbName,value);}
		}
		public string DbFilter {
			get{return GetFieldValueAsString(cnDbFilter);}
			set{SetFieldValue(cnDbFilter,value);}
		}
		public string DbUserName {
			get{return GetFieldValueAsString(cnDbUserName);}
			set{SetFieldValue(cnDbUserName,value);}
		}
	    
		public string DbPassword {
			get{return GetFieldValueAsString(cnDbPassword);}
			set{SetFieldValue(cnDbPassword,value);}
		}
		public int PromptUploadTime {
			get{return GetFieldValueAsInt(cnPromptUploadTime);}
			set{SetFieldValue(cnPromptUploadTime,value);}
		}
		public int PromptFullSyncTime {
			get{return GetFieldValueAsInt(cnPromptFullSyncTime);}
			set{SetFieldValue(cnPromptFullSyncTime,value);}
		}
		/// <summary>
		/// Runs the retrieve SQL for this instance's table and turns every returned row into a new
		/// WtParm; the current object only supplies the SQL and is not filled itself.
		/// </summary>
		public WtParm[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}
        /// <summary>
        /// Builds a new WtParm and fills it from row nRow of the results; nRow is passed straight
        /// to Populate, so it should lie between 0 and RowCount - 1.
        /// </summary>
        public static WtParm PopulateObject(WtSqlResults sqlResults,int nRow) {
            WtParm obj = new WtParm();
            obj.Populate(sqlResults,nRow);
            return obj;
        }
        public static WtParm[] PopulateArray(WtSqlResults sqlResults) {
            // The array length equals RowCount, so an empty result gives a zero-length array
            // rather than null; with 3 rows the loop fills indexes 0, 1 and 2.
            WtParm[] arrayItems = new WtParm[sqlResults.RowCount];
            for (int ii=0;ii<sqlResults.RowCount;ii++) {
                // A separate object is needed for each row, because each constructor call
                // registers its own set of fields and Populate writes into that instance.
                arrayItems[ii] = new WtParm();
                arrayItems[ii].Populate(sqlResults,ii);
            }
            return arrayItems;
        }
		public WtParm Clone()
		{
			// The new instance already has all of its columns registered by its constructor before
			// CopyFields is called on it from this object.
			WtParm item = new WtParm();
			CopyFields(item);
			return item;
		}
	}
}
