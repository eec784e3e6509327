/*
 * Maps rows of the "assets" table onto objects. The constructor registers the table name and each
 * column, with its kind, on the inherited WtTableObject. Each typed property then reads or writes
 * one of those columns through the base class, keyed by the same column-name constant.
 * RetrieveArray runs the SQL the base class builds through WtDbConnectionMgr and turns each result
 * row into a new WtAsset via Populate. Clone gives a new instance the same field values. Because
 * the constructor and the properties share the constants, renaming a column means changing only
 * its constant's string.
 */
using System;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Generated {
    /// <summary>
    /// Holds no instance state of its own. All field values live in the WtTableObject base and are
    /// reached only through its GetFieldValueAs*, SetFieldValue, Populate and CopyFields calls.
    /// </summary>
    public class WtAsset : WtTableObject {
        /// <summary>
        /// Passed to SetTableName in the constructor. As a public const it is copied into any
        /// assembly that references it at compile time, so changing it needs those callers rebuilt
        /// too.
        /// </summary>
        public const string dbTableName = "assets";

        /// <summary>
        /// Each constant is the exact database column name and is used twice, once in AddField and
        /// once in its property. Constant names do not always mirror the string: cnCheckOutDuration
        /// holds "checkout_duration", so match against SQL by the string value.
        /// </summary>
        public const string cnAssetId = "asset_id";
        public const string cnAssetTag = "asset_tag";
        public const string cnSerialNumber = "serial_number";
        /// <summary>
        /// cnItemId and cnItemNumber name two separate columns: item_id is registered as Int and
        /// item_number as String.
        /// </summary>
        public const string cnItemId = "item_id";
        public const string cnItemNumber = "item_number";
        public const string cnLocationId = "location_id";
        public const string cnCustomerId = "customer_id";
        public const string cnEmployeeId = "employee_id";
        public const string cnAuditInd = "audit_ind";
        public const string cnDepartment = "department";
        public const string cnSyncStatus = "sync_status";
        public const string cnParentId = "parent_id";
        public const string cnTransactAsWhole = "transact_as_whole";
        /// <summary>
        /// department_id (Int) sits beside the string column department; the two are registered and
        /// exposed independently.
        /// </summary>
        public const string cnDepartmentId = "department_id";
        public const string cnAssetDescription = "asset_description";
        public const string cnModel = "model";
        public const string cnManufacturerId = "manufacturer_id";
        public const string cnSupplierId = "supplier_id";
        public const string cnCheckOutDuration = "checkout_duration";
        public const string cnLeadTime = "lead_time";
        public const string cnConditionId = "condition_id";
        public const string cnLastAuditDate = "last_audit_date";
        /// <summary>
        /// The user-defined columns come in three groups, registered below with matching kinds:
        /// five DateTime, five Decimal and ten String.
        /// </summary>
        public const string cnUsrdefdate1 = "usrdefdate1";
        public const string cnUsrdefdate2 = "usrdefdate2";
        public const string cnUsrdefdate3 = "usrdefdate3";
        public const string cnUsrdefdate4 = "usrdefdate4";
        public const string cnUsrdefdate5 = "usrdefdate5";
        public const string cnUsrdefnumber1 = "usrdefnumber1";
        public const string cnUsrdefnumber2 = "usrdefnumber2";
        public const string cnUsrdefnumber3 = "usrdefnumber3";
        public const string cnUsrdefnumber4 = "usrdefnumber4";
        public const string cnUsrdefnumber5 = "usrdefnumber5";
        public const string cnUsrdeftext1 = "usrdeftext1";
        public const string cnUsrdeftext2 = "usrdeftext2";
        public const string cnUsrdeftext3 = "usrdeftext3";
        public const string cnUsrdeftext4 = "usrdeftext4";
        public const string cnUsrdeftext5 = "usrdeftext5";
        public const string cnUsrdeftext6 = "usrdeftext6";
        public const string cnUsrdeftext7 = "usrdeftext7";
        public const string cnUsrdeftext8 = "usrdeftext8";
        public const string cnUsrdeftext9 = "usrdeftext9";
        public const string cnUsrdeftext10 = "usrdeftext10";
        /// <summary>
        /// Registered with the String kind, so the GUID property hands back and takes plain text
        /// rather than a System.Guid.
        /// </summary>
        public const string cnGUID = "guid";
        /// <summary>
        /// Registered as String, not as a boolean, so the HasPicture property exchanges text.
        /// </summary>
        public const string cnHasPicture = "has_picture";

        /// <summary>
        /// Calls base() first, then sets the table name and identity flag, then registers 44
        /// fields, one per column constant above. PopulateObject, PopulateArray and Clone all build
        /// instances through this constructor, so every WtAsset carries the same field list.
        /// </summary>
        public WtAsset()
            : base() {
                SetTableName(dbTableName);
                // Every AddField call below passes false as its third argument as well.
                SetIdentity(false);
                // Each field's kind fixes which base getter its property uses. Int columns are
                // read with GetFieldValueAsInt, String with GetFieldValueAsString, and so on, so
                // changing a kind here means changing the matching property's type and getter too.
                AddField(cnAssetId, WtPiColInfo.enKind.Int, false);
                AddField(cnAssetTag, WtPiColInfo.enKind.String, false);
                AddField(cnSerialNumber, WtPiColInfo.enKind.String, false);
                AddField(cnItemId, WtPiColInfo.enKind.Int, false);
                AddField(cnItemNumber, WtPiColInfo.enKind.String, false);
                AddField(cnLocationId, WtPiColInfo.enKind.Int, false);
                AddField(cnCustomerId, WtPiColInfo.enKind.Int, false);
                AddField(cnEmployeeId, WtPiColInfo.enKind.Int, false);
                AddField(cnAuditInd, WtPiColInfo.enKind.String, false);
                AddField(cnDepartment, WtPiColInfo.enKind.String, false);
                AddField(cnSyncStatus, WtPiColInfo.enKind.Int, false);
                AddField(cnParentId, WtPiColInfo.enKind.Int, false);
                AddField(cnTransactAsWhole, WtPiColInfo.enKind.String, false);
                AddField(cnDepartmentId, WtPiColInfo.enKind.Int, false);
                AddField(cnAssetDescription, WtPiColInfo.enKind.String, false);
                AddField(cnModel, WtPiColInfo.enKind.String, false);
                AddField(cnManufacturerId, WtPiColInfo.enKind.Int, false);
                AddField(cnSupplierId, WtPiColInfo.enKind.Int, false);
                AddField(cnCheckOutDuration, WtPiColInfo.enKind.Int, false);
                AddField(cnLeadTime, WtPiColInfo.enKind.Int, false);
                AddField(cnConditionId, WtPiColInfo.enKind.Int, false);
                // last_audit_date and the five usrdefdate columns are the only DateTime fields and
                // are read back through GetFieldValueAsDateTime.
                AddField(cnLastAuditDate, WtPiColInfo.enKind.DateTime, false);
                AddField(cnUsrdefdate1, WtPiColInfo.enKind.DateTime, false);
                AddField(cnUsrdefdate2, WtPiColInfo.enKind.DateTime, false);
                AddField(cnUsrdefdate3, WtPiColInfo.enKind.DateTime, false);
                AddField(cnUsrdefdate4, WtPiColInfo.enKind.DateTime, false);
                AddField(cnUsrdefdate5, WtPiColInfo.enKind.DateTime, false);
                // usrdefnumber1 to usrdefnumber5 are the only Decimal fields, exposed as C#
                // decimal properties.
                AddField(cnUsrdefnumber1, WtPiColInfo.enKind.Decimal, false);
                AddField(cnUsrdefnumber2, WtPiColInfo.enKind.Decimal, false);
                AddField(cnUsrdefnumber3, WtPiColInfo.enKind.Decimal, false);
                AddField(cnUsrdefnumber4, WtPiColInfo.enKind.Decimal, false);
                AddField(cnUsrdefnumber5, WtPiColInfo.enKind.Decimal, false);
                AddField(cnUsrdeftext1, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext2, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext3, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext4, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext5, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext6, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext7, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext8, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext9, WtPiColInfo.enKind.String, false);
                AddField(cnUsrdeftext10, WtPiColInfo.enKind.String, false);
                // The last two columns registered are both String kind, as the earlier comments on
                // their constants describe.
                AddField(cnGUID, WtPiColInfo.enKind.String, false);
                AddField(cnHasPicture, WtPiColInfo.enKind.String, false);
        }
        /// <summary>
        /// The property is spelled ParentID while its constant is cnParentId; the lookup goes by
        /// the constant's value "parent_id", not by the property name.
        /// </summary>
        public int ParentID {
            get { return base.GetFieldValueAsInt(cnParentId); }
            set { base.SetFieldValue(cnParentId, value); }
        }
        /// <summary>
        /// Stored as text, not a boolean, matching the String kind given to transact_as_whole.
        /// </summary>
        public string TransactAsWhole {
            get { return base.GetFieldValueAsString(cnTransactAsWhole); }
            set { base.SetFieldValue(cnTransactAsWhole, value); }
        }
        /// <summary>
        /// Getter and setter both key on "asset_id". Setting it only changes the value held in the
        /// base class's field storage.
        /// </summary>
        public int AssetId {
            get { return base.GetFieldValueAsInt(cnAssetId); }
            set { base.SetFieldValue(cnAssetId, value); }
        }
        public string AssetTag {
            get { return base.GetFieldValueAsString(cnAssetTag); }
            set { base.SetFieldValue(cnAssetTag, value); }
        }
        public string SerialNumber {
            get { return base.GetFieldValueAsString(cnSerialNumber); }
            set { base.SetFieldValue(cnSerialNumber, value); }
        }
        public int ItemId {
            get { return base.GetFieldValueAsInt(cnItemId); }
            set { base.SetFieldValue(cnItemId, value); }
        }
        public string ItemNumber {
            get { return base.GetFieldValueAsString(cnItemNumber); }
            set { base.SetFieldValue(cnItemNumber, value); }
        }
        public int LocationId {
            get { return base.GetFieldValueAsInt(cnLocationId); }
            set { base.SetFieldValue(cnLocationId, value); }
        }
        public int CustomerId {
            get { return base.GetFieldValueAsInt(cnCustomerId); }
            set { base.SetFieldValue(cnCustomerId, value); }
        }
        public int EmployeeId {
            get { return base.GetFieldValueAsInt(cnEmployeeId); }
            set { base.SetFieldValue(cnEmployeeId, value); }
        }
        public string AuditInd {
            get { return base.GetFieldValueAsString(cnAuditInd); }
            set { base.SetFieldValue(cnAuditInd, value); }
        }
        /// <summary>
        /// sync_status is an Int field, so any status codes are plain integers here.
        /// </summary>
        public int SyncStatus {
            get { return base.GetFieldValueAsInt(cnSyncStatus); }
            set { base.SetFieldValue(cnSyncStatus, value); }
        }
        public string Department {
            get { return base.GetFieldValueAsString(cnDepartment); }
            set { base.SetFieldValue(cnDepartment, value); }
        }
        public int DepartmentId {
            get { return base.GetFieldValueAsInt(cnDepartmentId); }
            set { base.SetFieldValue(cnDepartmentId, value); }
        }
        public string AssetDescription {
            get { return base.GetFieldValueAsString(cnAssetDescription); }
            set { base.SetFieldValue(cnAssetDescription, value); }
        }
        public string Model {
            get { return base.GetFieldValueAsString(cnModel); }
            set { base.SetFieldValue(cnModel, value); }
        }
        public int SupplierId {
            get { return base.GetFieldValueAsInt(cnSupplierId); }
            set { base.SetFieldValue(cnSupplierId, value); }
        }
        public int ManufacturerId {
            get { return base.GetFieldValueAsInt(cnManufacturerId); }
            set { base.SetFieldValue(cnManufacturerId, value); }
        }
        /// <summary>
        /// Property is CheckOutDuration, while the column string is "checkout_duration".
        /// </summary>
        public int CheckOutDuration {
            get { return base.GetFieldValueAsInt(cnCheckOutDuration); }
            set { base.SetFieldValue(cnCheckOutDuration, value); }
        }
        public int LeadTime {
            get { return base.GetFieldValueAsInt(cnLeadTime); }
            set { base.SetFieldValue(cnLeadTime, value); }
        }
        public int ConditionId {
            get { return base.GetFieldValueAsInt(cnConditionId); }
            set { base.SetFieldValue(cnConditionId, value); }
        }
        /// <summary>
        /// Returns a non-nullable DateTime, so whatever GetFieldValueAsDateTime yields for a column
        /// with no value is what callers see.
        /// </summary>
        public DateTime LastAuditDate {
            get { return base.GetFieldValueAsDateTime(cnLastAuditDate); }
            set { base.SetFieldValue(cnLastAuditDate, value); }
        }
        public DateTime Usrdefdate1 {
            get { return base.GetFieldValueAsDateTime(cnUsrdefdate1); }
            set { base.SetFieldValue(cnUsrdefdate1, value); }
        }
        public DateTime Usrdefdate2 {
            get { return base.GetFieldValueAsDateTime(cnUsrdefdate2); }
            set { base.SetFieldValue(cnUsrdefdate2, value); }
        }
        public DateTime Usrdefdate3 {
            get { return base.GetFieldValueAsDateTime(cnUsrdefdate3); }
            set { base.SetFieldValue(cnUsrdefdate3, value); }
        }
        public DateTime Usrdefdate4 {
            get { return base.GetFieldValueAsDateTime(cnUsrdefdate4); }
            set { base.SetFieldValue(cnUsrdefdate4, value); }
        }
        public DateTime Usrdefdate5 {
            get { return base.GetFieldValueAsDateTime(cnUsrdefdate5); }
            set { base.SetFieldValue(cnUsrdefdate5, value); }
        }
        /// <summary>
        /// Decimal getter and setter, matching the Decimal kind given to usrdefnumber1 in the
        /// constructor.
        /// </summary>
        public decimal Usrdefnumber1 {
            get { return base.GetFieldValueAsDecimal(cnUsrdefnumber1); }
            set { base.SetFieldValue(cnUsrdefnumber1, value); }
        }
        public decimal Usrdefnumber2 {
            get { return base.GetFieldValueAsDecimal(cnUsrdefnumber2); }
            set { base.SetFieldValue(cnUsrdefnumber2, value); }
        }
        public decimal Usrdefnumber3 {
            get { return base.GetFieldValueAsDecimal(cnUsrdefnumber3); }
            set { base.SetFieldValue(cnUsrdefnumber3, value); }
        }
        public decimal Usrdefnumber4 {
            get { return base.GetFieldValueAsDecimal(cnUsrdefnumber4); }
            set { base.SetFieldValue(cnUsrdefnumber4, value); }
        }
        public decimal Usrdefnumber5 {
            get { return base.GetFieldValueAsDecimal(cnUsrdefnumber5); }
            set { base.SetFieldValue(cnUsrdefnumber5, value); }
        }
        /// <summary>
        /// The ten usrdeftext properties all follow the same string pattern, each bound to its own
        /// usrdeftextN column.
        /// </summary>
        public string Usrdeftext1 {
            get { return base.GetFieldValueAsString(cnUsrdeftext1); }
            set { base.SetFieldValue(cnUsrdeftext1, value); }
        }
        public string Usrdeftext2 {
            get { return base.GetFieldValueAsString(cnUsrdeftext2); }
            set { base.SetFieldValue(cnUsrdeftext2, value); }
        }
        public string Usrdeftext3 {
            get { return base.GetFieldValueAsString(cnUsrdeftext3); }
            set { base.SetFieldValue(cnUsrdeftext3, value); }
        }
        public string Usrdeftext4 {
            get { return base.GetFieldValueAsString(cnUsrdeftext4); }
            set { base.SetFieldValue(cnUsrdeftext4, value); }
        }
        public string Usrdeftext5 {
            get { return base.GetFieldValueAsString(cnUsrdeftext5); }
            set { base.SetFieldValue(cnUsrdeftext5, value); }
        }
        public string Usrdeftext6 {
            get { return base.GetFieldValueAsString(cnUsrdeftext6); }
            set { base.SetFieldValue(cnUsrdeftext6, value); }
        }
        public string Usrdeftext7 {
            get { return base.GetFieldValueAsString(cnUsrdeftext7); }
            set { base.SetFieldValue(cnUsrdeftext7, value); }
        }
        public string Usrdeftext8 {
            get { return base.GetFieldValueAsString(cnUsrdeftext8); }
            set { base.SetFieldValue(cnUsrdeftext8, value); }
        }
        public string Usrdeftext9 {
            get { return base.GetFieldValueAsString(cnUsrdeftext9); }
            set { base.SetFieldValue(cnUsrdeftext9, value); }
        }
        public string Usrdeftext10 {
            get { return base.GetFieldValueAsString(cnUsrdeftext10); }
            set { base.SetFieldValue(cnUsrdeftext10, value); }
        }
        /// <summary>
        /// Plain string accessor over the "guid" column.
        /// </summary>
        public string GUID {
            get { return base.GetFieldValueAsString(cnGUID); }
            set { base.SetFieldValue(cnGUID, value); }
        }
        public string HasPicture {
            get { return base.GetFieldValueAsString(cnHasPicture); }
            set { base.SetFieldValue(cnHasPicture, value); }
        }

        /// <summary>
        /// The SQL comes from this instance via base.GetRetrieveSql and is run by
        /// WtDbConnectionMgr.ExecuteSql. The rows then become new WtAsset objects. This instance is
        /// not filled from the results; callers use the returned array. When the query returns no
        /// rows, RowCount is 0 and an empty array comes back.
        /// </summary>
        public WtAsset[] RetrieveArray() {
            return WtAsset.PopulateArray(WtDbConnectionMgr.ExecuteSql(base.GetRetrieveSql()));
        }

        /// <summary>
        /// Builds a fresh instance so the constructor's field list exists before Populate reads row
        /// nRow. Rows are zero-based, as PopulateArray shows by passing 0 through RowCount − 1.
        /// </summary>
        public static WtAsset PopulateObject(WtSqlResults sqlResults, int nRow) {
            WtAsset obj = new WtAsset();
            obj.Populate(sqlResults, nRow);
            return obj;
        }

        /// <summary>
        /// Produces one object per result row, in row order. With 3 rows the array has length 3 and
        /// element i is filled from row i, for i = 0, 1, 2.
        /// </summary>
        public static WtAsset[] PopulateArray(WtSqlResults sqlResults) {
            // Sized from RowCount up front. The loop bound reads RowCount again on each pass, so
            // the two must agree for every slot to be filled.
            WtAsset[] resultsArray = new WtAsset[sqlResults.RowCount];
            for (int i = 0; i < sqlResults.RowCount; i++) {
                // A separate instance per row, so no two array elements share field storage.
                resultsArray[i] = new WtAsset();
                resultsArray[i].Populate(sqlResults, i);
            }
            return resultsArray;
        }

        /// <summary>
        /// The copy gets its field list from the constructor and its values from CopyFields, called
        /// on this instance with the new object as target. Later edits to the clone's properties go
        /// into its own field storage.
        /// </summary>
        public WtAsset Clone() {
            WtAsset cloneObj = new WtAsset();
            base.CopyFields(cloneObj);
            return cloneObj;
        }

    }
}
