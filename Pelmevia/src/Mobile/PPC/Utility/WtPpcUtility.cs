/*
 * Holds the Pocket PC client's process-wide state and helpers as static members: the shared SQL CE
 * connection in cn, the option values read from the parms table, the logged-on user's privileges,
 * and counters whose getters step down from zero to issue temporary keys. SetupDatabaseConnection
 * or TestDatabaseConnection has to set cn first, because every query, lookup and parms update here
 * goes through it. CloseDatabaseConnection closes it and sets it back to null.
 * GetApplicationOptions copies the single parms row into the option properties and then calls
 * LoadDefaultSite, whose site assignments run setters that write back to the parms table. Lookup
 * helpers turn names into ids and ids into names, returning 0 or false rather than throwing. The
 * rest read the storage card folder, registry values and XML config files, and format durations
 * and service errors.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

using Microsoft.Win32;

using Pelmevia.Utility;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Generated;
using MobileAsset.AssetTrackingService;
using Pelmevia.IPSyncMobile;


namespace Pelmevia.Mobile.PPC.Utility
{
    /// <summary>
    /// WtPpcUtility class is to manage Pocket PC side functions in MobileAsset application
    /// </summary>
    public class WtPpcUtility
    {
        //----------------------------------------------------------------------
        #region Variables and Properties

        private static ProgressDlg procDlg = null;

        /// <summary>
        /// The one SQL CE connection shared by every query in this class. SetupDatabaseConnection
        /// and TestDatabaseConnection assign it, and CloseDatabaseConnection closes it and sets it
        /// to null, so a helper called after closing runs against a null connection and falls into
        /// its own catch block.
        /// </summary>
        public static SqlCeConnection cn = null;

        //ppc application folder: target directory on Pocket PC
        public static string PPC_APP_PATH = @"\Program Files\MobileAsset\";
        //application database path and filename: target directory and filename on Pocket PC
        public static string PPC_SDF_PATH_FILENAME = "";

        /// <summary>
        /// Root key name passed to PelmeviaRegistry.RootNameToValue by GetAppRegValueAsString and
        /// SetAppRegValueAsString, together with APP_REGISTRY_KEY below.
        /// </summary>
        public const string REGISTRY_HKLM = "HKEY_LOCAL_MACHINE";
        /// <summary>
        /// Subkey under the root that holds the application's own registry values, such as the
        /// CheckDevice flag read and written by NeedToValidateDevice.
        /// </summary>
        public const string APP_REGISTRY_KEY = @"\SOFTWARE\Apps\MobileAsset";

        public const string PPC_SDF_NAME_TEMP = "MobileAssetDb_temp.sdf";

        //folder names on ppc
        public const string FOLDER_DATABASE = "Database\\";
        public const string FOLDER_LOGS = "Log\\";

        public const string PPC_LOG_FILE_NAME = "MobileAsset.log";

        private const string gsDelimiter = ",";

        // RequireSignature when the parms row has no setting: neither "yes" nor "no", so ask.
        public const string SIGNATURE_ASK = "ask";

        public const string PPC_CAB_FILE_NAME = "MobileAssetPPC.CAB";
        /// <summary>
        /// Recomputed on each read by joining the device's My Documents folder with
        /// PPC_CAB_FILE_NAME, so it follows wherever that special folder resolves at the time of
        /// the call.
        /// </summary>
        public static string PPC_CAB_FILE_PATH
        {
            get 
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), PPC_CAB_FILE_NAME);
            }
        }

        //Web services
        public static string MAServiceUrl = ""; //Mobile Asset Web Service URL
        public const string MAServiceName = "/PelmeviaMobileAssetService";
        public static string IPSyncServiceUrl = ""; //IPSync Web Service URL
        public const string IPSyncServiceName = "/PelmeviaMobileAssetService";

        // IPSync command ids; CONNECT opens every sync batch.
        public enum IPSyncCommands { CONNECT = 1 }

        public static string COMPANY_NAME = "";

        //database filter
        public static WtDualObject DATABASE_FILTER = new WtDualObject();

        //Device Name
        public static string DEVICE_NAME = "";

        //log on user info
        private static WtCurrentUser m_secUser = null;
        /// <summary>
        /// Replaced by a new WtCurrentUser each time GetUserSecurityPrivileges gets past its query.
        /// ResetPrivilegesAndOptions reads the id and name back from here to reload privileges, and
        /// skips that step while this is null.
        /// </summary>
        public static WtCurrentUser UserLoggedOn
        {
            get { return WtPpcUtility.m_secUser; }
            set { WtPpcUtility.m_secUser = value; }
        }

        //the folder of where all data related files are stored
        private static string m_sDataInstallPath = "";
        /// <summary>
        /// Base folder for data files. DeleteMemoryLogFiles appends "\Log" to it. SourceDir and
        /// TargetDir copy this field only once, at type initialization, so a later assignment here
        /// does not reach them.
        /// </summary>
        public static string PPC_DATA_FILE_PATH
        {
            get { return WtPpcUtility.m_sDataInstallPath; }
            set { WtPpcUtility.m_sDataInstallPath = value; }
        }

        //General Options
        private static bool m_bLinkingOn = false;
        public static bool LinkingOn
        {
            get { return WtPpcUtility.m_bLinkingOn; }
            set { WtPpcUtility.m_bLinkingOn = value; }
        }
        private static bool m_bEditAssetTypeFields = false;
        public static bool EditAssetTypeFields
        {
            get { return WtPpcUtility.m_bEditAssetTypeFields; }
            set { WtPpcUtility.m_bEditAssetTypeFields = value; }
        }
        private static bool m_bAllowDuplicateSerialNumber = false;
        public static bool AllowDuplicateSerialNumber
        {
            get { return WtPpcUtility.m_bAllowDuplicateSerialNumber; }
            set { WtPpcUtility.m_bAllowDuplicateSerialNumber = value; }
        }
        private static bool m_bDueDateOnNextWeekDay = false;
        public static bool DueDateOnNextWeekDay
        {
            get { return WtPpcUtility.m_bDueDateOnNextWeekDay; }
            set { WtPpcUtility.m_bDueDateOnNextWeekDay = value; }
        }
        private static bool m_bCheckoutUsesWeekDays = false;
        public static bool CheckoutUsesWeekDays
        {
            get { return WtPpcUtility.m_bCheckoutUsesWeekDays; }
            set { WtPpcUtility.m_bCheckoutUsesWeekDays = value; }
        }
        private static bool m_bReservationOn = false;
        public static bool ReservationOn
        {
            get { return WtPpcUtility.m_bReservationOn; }
            set { WtPpcUtility.m_bReservationOn = value; }
        }
        private static string m_sDefaultFromSite = string.Empty;
        /// <summary>
        /// The setter stores the name first and then tries to save the matching site id to the
        /// parms table. If the save fails, the error is shown through HandleException, but the new
        /// name stays stored and the setter does not throw.
        /// </summary>
        public static string DefaultFromSite
        {
            get { return WtPpcUtility.m_sDefaultFromSite; }
            set 
            { 
                WtPpcUtility.m_sDefaultFromSite = value;
                try
                {
                    // GetSiteId returns 0 both for an unknown name and for a failed query, so only
                    // a positive id leads to a parms update. Assigning an empty or unknown name
                    // therefore changes only the in-memory value.
                    int nSite = GetSiteId(WtPpcUtility.m_sDefaultFromSite);
                    if (nSite > 0)
                    {
                        WtParm parm = new WtParm();
                        parm.DefaultSiteId = nSite;
                        // A fresh WtParm carrying only DefaultSiteId is handed to Update on the
                        // shared connection, so cn has to be open when this property is assigned.
                        parm.Update(WtPpcUtility.cn, null);
                    }
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_SAVE_SITE_DEFAULT_SETTING + "\n\n" + ex.Message,
                                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }
        private static string m_sDefaultToSite = string.Empty;
        /// <summary>
        /// Follows the same steps as DefaultFromSite: it stores the name, resolves it with
        /// GetSiteId and writes the resulting id to the same DefaultSiteId column of the parms
        /// table.
        /// </summary>
        public static string DefaultToSite
        {
            get { return WtPpcUtility.m_sDefaultToSite; }
            set 
            { 
                WtPpcUtility.m_sDefaultToSite = value;
                try
                {
                    int nSite = GetSiteId(WtPpcUtility.m_sDefaultToSite);
                    if (nSite > 0)
                    {
                        WtParm parm = new WtParm();
                        parm.DefaultSiteId = nSite;
                        parm.Update(WtPpcUtility.cn, null);
                    }
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_SAVE_SITE_DEFAULT_SETTING + "\n\n" + ex.Message,
                                                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                }
            }
        }
        private static string m_sRequireSignature = string.Empty;
        /// <summary>
        /// Holds the lower-cased setting that GetApplicationOptions copied from the parms row, or
        /// SIGNATURE_ASK when that column was empty.
        /// </summary>
        public static string RequireSignature
        {
            get { return WtPpcUtility.m_sRequireSignature; }
            set { WtPpcUtility.m_sRequireSignature = value; }
        }
        private static int m_nMaxPictures = 0;
        public static int MaxPictures
        {
            get { return WtPpcUtility.m_nMaxPictures; }
            set { WtPpcUtility.m_nMaxPictures = value; }
        }
        private static int m_nDecimalPlaces = 0;
        public static int DecimalPlaces
        {
            get { return WtPpcUtility.m_nDecimalPlaces; }
            set { WtPpcUtility.m_nDecimalPlaces = value; }
        }
        private static int m_nPromptUploadTime = 60;
        /// <summary>
        /// A stored value of zero or less reads back as 60 minutes, while the field itself keeps
        /// the raw value. For example, after GetApplicationOptions assigns 0 from an empty column,
        /// the getter returns 60.
        /// </summary>
        public static int PromptUploadTime
        {
            get
            {
                if (m_nPromptUploadTime <= 0)
                {
                    return 60;
                }
                else
                {
                    return WtPpcUtility.m_nPromptUploadTime;
                }
            }
            set { WtPpcUtility.m_nPromptUploadTime = value; }
        }
        private static int m_nPromptFullSyncTime = 1440; //24 hours = 24 * 60 = 1440 minutes
        /// <summary>
        /// Works like PromptUploadTime, with 1440 minutes as the fallback. A parms value of -5
        /// reads back as 1440, and a value of 30 reads back unchanged as 30.
        /// </summary>
        public static int PromptFullSyncTime
        {
            get
            {
                if (m_nPromptFullSyncTime <= 0)
                {
                    return 1440;
                }
                else
                {
                    return WtPpcUtility.m_nPromptFullSyncTime;
                }
            }
            set { WtPpcUtility.m_nPromptFullSyncTime = value; }
        }

        #endregion

        #region Table relationship functions
        /// <summary>
        /// Looks a site up by name through a key-field Retrieve on cn. A return of 0 means either
        /// that no row matched or that any exception was swallowed, so callers treat only a
        /// positive result as a real id.
        /// </summary>
        public static int GetSiteId(string sSite)
        {
            try
            {
                WtSite site = new WtSite();
                site.AddKeyField(WtSite.cnSiteName);
                site.SiteName = sSite;
                if (site.Retrieve(WtPpcUtility.cn))
                {
                    return site.SiteId;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Joins the site and location tables on their site id columns and filters by both the
        /// location code and the site name, so the same code under two different sites resolves to
        /// the location of the named site only.
        /// </summary>
        public static int GetLocationId(string sSite, string sLocation)
        {
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                sql.AddFromTable(WtSite.dbTableName);
                sql.AddFromTable(WtLocation.dbTableName);

                sql.AddSelectColumn(WtLocation.dbTableName + "." + WtLocation.cnSiteId + " AS " + WtLocation.cnSiteId);
                sql.AddSelectColumn(WtLocation.cnLocationId);
                
                sql.AddWhereCriteria(WtSite.dbTableName + "." + WtSite.cnSiteId, "=", WtLocation.dbTableName + "." + WtSite.cnSiteId, false);
                sql.AddWhereCriteria(WtLocation.cnLocationCode, "=", sLocation);
                sql.AddWhereCriteria(WtSite.cnSiteName, "=", sSite);


                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                if (queryRes.GetRowCount() > 0)
                {
                    // When more than one row matches, the id is taken from the first row returned.
                    // No rows, or any exception, gives 0.
                    return queryRes.GetValueAsInt(WtLocation.cnLocationId, 0);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Resolves a manufacturer name to its id with the same key-field Retrieve pattern as
        /// GetSiteId, and returns 0 when nothing matches or the query throws.
        /// </summary>
        public static int GetManufacturerId(string sManufacturer)
        {
            try
            {
                WtManufacturer manufacturer = new WtManufacturer();
                manufacturer.AddKeyField(WtManufacturer.cnManufacturerName);
                manufacturer.ManufacturerName = sManufacturer;
                if (manufacturer.Retrieve(WtPpcUtility.cn))
                {
                    return manufacturer.ManufacturerId;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Resolves a department by its code, not by its name, and returns 0 when nothing is found
        /// or on any error.
        /// </summary>
        public static int GetDepartmentId(string sDept)
        {
            try
            {
                WtDepartment department = new WtDepartment();
                department.AddKeyField(WtDepartment.cnDepartmentCode);
                department.DepartmentCode = sDept;

                if (department.Retrieve(WtPpcUtility.cn))
                {
                    return department.DepartmentId;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Looks the supplier up by its supplier number, which GetSupplier below returns for an id.
        /// The result is 0 when nothing is found or on error.
        /// </summary>
        public static int GetSupplierId(string sSupplier)
        {
            try
            {
                WtSupplier supplier = new WtSupplier();
                supplier.AddKeyField(WtSupplier.cnSupplierNumber);
                supplier.SupplierNumber = sSupplier;

                if (supplier.Retrieve(WtPpcUtility.cn))
                {
                    return supplier.SupplierId;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Matches the dispose reason on its full reason text, and returns 0 when no reason has
        /// exactly that text or when the lookup throws.
        /// </summary>
        public static int GetDisposeReasonId(string sReason)
        {
            try
            {
                WtDisposeReason reason = new WtDisposeReason();
                reason.AddKeyField(WtDisposeReason.cnReasonText);
                reason.ReasonText = sReason;

                if (reason.Retrieve(WtPpcUtility.cn))
                {
                    return reason.DisposeReasonId;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reverse of GetLocationId: joins location to site and fills both ref strings only when
        /// exactly one row comes back. On false, the caller's strings keep whatever values they had
        /// before the call.
        /// </summary>
        public static bool GetLocation(int nLocationID, ref string sLocation, ref string sSite)
        {
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                sql.AddFromTable(WtSite.dbTableName);
                sql.AddFromTable(WtLocation.dbTableName);

                sql.AddSelectColumn(WtLocation.cnLocationCode);
                sql.AddSelectColumn(WtSite.cnSiteName);

                sql.AddWhereCriteria(WtSite.dbTableName + "." + WtSite.cnSiteId, "=", WtLocation.dbTableName + "." + WtSite.cnSiteId, false);
                sql.AddWhereCriteria(WtLocation.cnLocationId, "=", nLocationID);

                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                // Zero rows, or more than one row for the same location id, both return false, the
                // same as an exception does.
                if (queryRes.GetRowCount() == 1)
                {
                    sLocation = queryRes.GetValueAsString(WtLocation.cnLocationCode, 0);
                    sSite = queryRes.GetValueAsString(WtSite.cnSiteName, 0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the manufacturer's name through the ref argument and reports true only for
        /// exactly one matching row. On false, sManufacturerName is left untouched.
        /// </summary>
        public static bool GetManufacturer(int nManufacturerID, ref string sManufacturerName)
        {
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                sql.AddSelectColumn(WtManufacturer.cnManufacturerName);

                sql.AddFromTable(WtManufacturer.dbTableName);

                sql.AddWhereCriteria(WtManufacturer.dbTableName + "." + WtManufacturer.cnManufacturerId, "=", nManufacturerID);

                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                if (queryRes.GetRowCount() == 1)
                {
                    sManufacturerName = queryRes.GetValueAsString(WtManufacturer.cnManufacturerName, 0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the supplier number for an id through the ref argument, with the same
        /// exactly-one-row rule as GetManufacturer.
        /// </summary>
        public static bool GetSupplier(int nSupplierID, ref string sSupplierNumber)
        {
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                sql.AddSelectColumn(WtSupplier.cnSupplierNumber);

                sql.AddFromTable(WtSupplier.dbTableName);

                sql.AddWhereCriteria(WtSupplier.dbTableName + "." + WtSupplier.cnSupplierId, "=", nSupplierID);

                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                if (queryRes.GetRowCount() == 1)
                {
                    sSupplierNumber = queryRes.GetValueAsString(WtSupplier.cnSupplierNumber, 0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //maingain an incrementing negative number for new database adds
        //if we have 4 pictures to save: 
        //id is 0 for all, we need to get next id which will be -1
        //then next id is -2, then -3 for last one

        //all new database records that get added in the field is a negative number primary key
        //when these records get inserted to sql server database, the sql database will assign the real 
        //primary key value which can be anything positive.

        //This allows us to track down records that have foreign key relationships in modbile pc when uploading
        //to sql server database.
        private static int g_nNextLocationID = 0;
        /// <summary>
        /// Each read decrements the counter before returning it, so merely reading the property
        /// uses up a key. Setting it to n makes the next read return n - 1. For example, after
        /// setting it to -10 the following reads return -11, then -12.
        /// </summary>
        public static int NextLocationID
        {
            get
            {
                g_nNextLocationID--;
                return WtPpcUtility.g_nNextLocationID;
            }
            // Assigning 0 restarts the sequence at -1. Assigning a value above zero would make
            // later reads positive again, so the counter needs to stay at or below 0 for its keys
            // to remain negative.
            set { WtPpcUtility.g_nNextLocationID = value; }
        }

        private static int g_nNextAssetID = 0;
        /// <summary>
        /// Same decrement-then-return counter as NextLocationID, kept separately so that asset keys
        /// are numbered apart from the other tables.
        /// </summary>
        public static int NextAssetID
        {
            get
            {
                g_nNextAssetID--;
                return WtPpcUtility.g_nNextAssetID;
            }
            set { WtPpcUtility.g_nNextAssetID = value; }
        }

        private static int g_nNextAssetTypeID = 0;
        public static int NextAssetTypeID
        {
            get
            {
                g_nNextAssetTypeID--;
                return WtPpcUtility.g_nNextAssetTypeID;
            }
            set { WtPpcUtility.g_nNextAssetTypeID = value; }
        }

        private static int g_nNextPictureID = 0;
        public static int NextPictureID
        {
            get
            {
                g_nNextPictureID--;
                return WtPpcUtility.g_nNextPictureID;
            }
            set { WtPpcUtility.g_nNextPictureID = value; }
        }

        private static int g_nNextManufacturerID = 0;
        public static int NextManufacturerID
        {
            get
            {
                g_nNextManufacturerID--;
                return WtPpcUtility.g_nNextManufacturerID;
            }
            set { WtPpcUtility.g_nNextManufacturerID = value; }
        }

        private static int g_nNextCustomerID = 0;
        public static int NextCustomerID
        {
            get
            {
                g_nNextCustomerID--;
                return WtPpcUtility.g_nNextCustomerID;
            }
            set { WtPpcUtility.g_nNextCustomerID = value; }
        }

        private static int g_nNextEmployeeID = 0;
        public static int NextEmployeeID
        {
            get
            {
                g_nNextEmployeeID--;
                return WtPpcUtility.g_nNextEmployeeID;
            }
            set { WtPpcUtility.g_nNextEmployeeID = value; }
        }

        private static int g_nNextDepartmentID = 0;
        public static int NextDepartmentID
        {
            get
            {
                g_nNextDepartmentID--;
                return WtPpcUtility.g_nNextDepartmentID;
            }
            set { WtPpcUtility.g_nNextDepartmentID = value; }
        }

        private static int g_nNextSupplierID = 0;
        public static int NextSupplierID
        {
            get
            {
                g_nNextSupplierID--;
                return WtPpcUtility.g_nNextSupplierID;
            }
            set { WtPpcUtility.g_nNextSupplierID = value; }
        }

        private static int g_nNextNoteID = 0;
        public static int NextNoteID
        {
            get
            {
                g_nNextNoteID--;
                return WtPpcUtility.g_nNextNoteID;
            }
            set { WtPpcUtility.g_nNextNoteID = value; }
        }

        private static int g_nMaintenanceID = 0;
        /// <summary>
        /// The backing field is named g_nMaintenanceID, without "Next", but it behaves exactly like
        /// the other counters: reading it decrements and returns the new value.
        /// </summary>
        public static int NextMaintenanceID
        {
            get
            {
                g_nMaintenanceID--;
                return WtPpcUtility.g_nMaintenanceID;
            }
            set { WtPpcUtility.g_nMaintenanceID = value; }
        }

        private static int g_nNextSignatureID = 0;
        /// <summary>
        /// Counter for signature rows. A first read after startup or after setting it to 0 returns
        /// -1.
        /// </summary>
        public static int NextSignatureID
        {
            get
            {
                g_nNextSignatureID--;
                return g_nNextSignatureID;
            }
            set { g_nNextSignatureID = value; }
        }

        private static int g_nNextDCFValueID = 0;
        /// <summary>
        /// Counter for DCF value rows, using the same rule: the getter decrements and then returns
        /// the value.
        /// </summary>
        public static int NextDCFValueID
        {
            get
            {
                g_nNextDCFValueID--;
                return g_nNextDCFValueID;
            }
            set { g_nNextDCFValueID = value; }
        }

        private static ArrayList htCustomFields = new ArrayList();
        #endregion

        #region Base setup functions

        /// <summary>
        /// Static initializers run in textual order, and m_sDataInstallPath is still the empty
        /// string here, so SourceDir starts empty unless it is assigned later.
        /// </summary>
        private static string m_sSourceDir = PPC_DATA_FILE_PATH;
        public static string SourceDir
        {
            // remove the ending "\" in the path
            get
            {
                // Only one trailing backslash is removed. For example, "\Data\" becomes "\Data",
                // "\Data\\" becomes "\Data\", and a path with no trailing backslash comes back as
                // it is.
                if (m_sSourceDir.EndsWith("\\"))
                {
                    return (m_sSourceDir.Substring(0, m_sSourceDir.Length - 1));
                }
                else
                {
                    return (m_sSourceDir);
                }
            }
            set { m_sSourceDir = value; }
        }

        /// <summary>
        /// Built during type initialization while m_sDataInstallPath is empty, so the starting
        /// value is the relative path "Incoming". Setting PPC_DATA_FILE_PATH later does not rebuild
        /// it.
        /// </summary>
        private static string m_sTargetDir = m_sDataInstallPath + @"Incoming";
        public static string TargetDir
        {
            get { return WtPpcUtility.m_sTargetDir; }
            set { WtPpcUtility.m_sTargetDir = value; }
        }

        /// <summary>
        /// Does nothing when the Log folder is missing. The empty catch surrounds the whole loop,
        /// so the first file that fails to delete also stops the deletion of the remaining matches,
        /// and no error is reported.
        /// </summary>
        static public void DeleteMemoryLogFiles()
        {
            string sPathMemLogFolder = PPC_DATA_FILE_PATH + "\\Log";
            DirectoryInfo folderInfo = new DirectoryInfo(sPathMemLogFolder);
            if (folderInfo.Exists)
            {
                try
                {
                    // we should delete only mobile asset log files - they all start with "MA_" prefix
                    foreach (FileInfo file in folderInfo.GetFiles("MA_*.log"))
                        file.Delete();
                }
                catch { }
            }
        }
        #endregion

        #region Database and Parameter Setup Functions

        /// <summary>
        /// Get user privileges from the database. 
        /// we need this info when upload local data to sql server
        /// and also make sure ppc user has right to edit the asset on the handheld
        /// </summary>
        /// <returns></returns>
        static public bool GetUserSecurityPrivileges(int nUserId, string sUserLogon)
        {
            try
            {
                // Reads every privilege row for the user from the local database. The query runs
                // before UserLoggedOn is replaced, so if it throws, the previous user object is
                // left as it was.
                WtSqlSelect sql = new WtSqlSelect();
                //set the FROM database table name
                sql.AddFromTable(WtUserPrivilege.dbTableName);

                sql.AddSelectColumn(WtUserPrivilege.cnUserId);
                sql.AddSelectColumn(WtUserPrivilege.cnSecurityCode);

                sql.AddWhereCriteria(WtUserPrivilege.cnUserId, "=", nUserId);

                //run SELECT SQL string against database to get data
                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);

                // From here on, a new user object replaces the old one. All Can* flags start at
                // their defaults, and the loop below only ever sets flags to true, so only codes
                // that appear in the rows grant anything.
                WtPpcUtility.UserLoggedOn = new WtCurrentUser();
                WtPpcUtility.UserLoggedOn.UserID = nUserId;
                WtPpcUtility.UserLoggedOn.UserName = sUserLogon;

                for (int i = 0; i < queryRes.RowCount; i++)
                {
                    // Column 1 is cnSecurityCode, because it is the second select column.
                    string sSecurityCode = queryRes.GetValueAsString(1, i);
                    // Each security code row turns on one permission flag. Codes that do not match
                    // any of the listed privilege types fall through to the default case and are
                    // ignored.
                    switch (sSecurityCode)
                    {
                        case WtPrivilegeType.New:
                            WtPpcUtility.UserLoggedOn.CanNew = true;
                            break;
                        case WtPrivilegeType.NewAsset:
                            WtPpcUtility.UserLoggedOn.CanNewAsset = true;
                            break;
                        case WtPrivilegeType.EditAsset:
                            WtPpcUtility.UserLoggedOn.CanEditAsset = true;
                            break;
                        case WtPrivilegeType.NewAssetType:
                            WtPpcUtility.UserLoggedOn.CanNewAssetType = true;
                            break;
                        case WtPrivilegeType.NewCustomer:
                            WtPpcUtility.UserLoggedOn.CanNewCustomer = true;
                            break;
                        case WtPrivilegeType.NewDepartment:
                            WtPpcUtility.UserLoggedOn.CanNewDepartment = true;
                            break;
                        case WtPrivilegeType.NewDepreciationClass:
                            WtPpcUtility.UserLoggedOn.CanNewDepreciationClass = true;
                            break;
                        case WtPrivilegeType.NewEmployee:
                            WtPpcUtility.UserLoggedOn.CanNewEmployee = true;
                            break;
                        case WtPrivilegeType.NewLocation:
                            WtPpcUtility.UserLoggedOn.CanNewLocation = true;
                            break;
                        case WtPrivilegeType.NewManufacturer:
                            WtPpcUtility.UserLoggedOn.CanNewManufacturer = true;
                            break;
                        case WtPrivilegeType.NewVendor:
                            WtPpcUtility.UserLoggedOn.CanNewVendor = true;
                            break;
                        case WtPrivilegeType.Move:
                            WtPpcUtility.UserLoggedOn.CanMove = true;
                            break;
                        case WtPrivilegeType.Dispose:
                            WtPpcUtility.UserLoggedOn.CanDispose = true;
                            break;
                        case WtPrivilegeType.CheckIn:
                            WtPpcUtility.UserLoggedOn.CanCheckIn = true;
                            break;
                        case WtPrivilegeType.CheckOut:
                            WtPpcUtility.UserLoggedOn.CanCheckOut = true;
                            break;
                        case WtPrivilegeType.Maintenance:
                            WtPpcUtility.UserLoggedOn.CanMaintenance = true;
                            break;
                        case WtPrivilegeType.Audit:
                            WtPpcUtility.UserLoggedOn.CanAudit = true;
                            break;
                        default:
                            continue;
                    }
                }

                // check if the user has access to all sites
                WtUserSite userSite = new WtUserSite();
                // The user counts as having access to all sites only when a user-site row exists
                // with SiteId 0. Rows for specific sites do not set CanAccessAllSite.
                userSite.AddKeyField(WtUserSite.cnUserId);
                userSite.UserId = nUserId;
                userSite.AddKeyField(WtUserSite.cnSiteId);
                userSite.SiteId = 0; // all sites
                if (userSite.Retrieve(WtPpcUtility.cn))
                {
                    WtPpcUtility.UserLoggedOn.CanAccessAllSite = true;
                }
                else
                {
                    WtPpcUtility.UserLoggedOn.CanAccessAllSite = false;
                }

                return true;
            }
            catch (Exception e)
            {
                // An exception logged here can come after UserLoggedOn was already replaced, in
                // which case the user object holds only the flags set so far.
                PelmeviaLogger.Log(WtLogLevel.error, "WtPpcUtility.GetUserSecurityPrivileges(): " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Option values change only when the parms table returns exactly one row. With no rows,
        /// several rows or an error, every option keeps its earlier value. LoadDefaultSite runs
        /// after the try/catch, so it is called even when this load fails.
        /// </summary>
        public static void GetApplicationOptions()
        {
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                //set the FROM database table name
                sql.AddFromTable(WtParm.dbTableName);

                sql.AddSelectColumn(WtParm.cnLinkingOn);
                sql.AddSelectColumn(WtParm.cnEditAssetTypeFields);
                sql.AddSelectColumn(WtParm.cnAllowDuplicatSerialNumber);
                sql.AddSelectColumn(WtParm.cnDueDateOnNextWeekDay);
                sql.AddSelectColumn(WtParm.cnCheckoutUsesWeekDays);
                sql.AddSelectColumn(WtParm.cnReservationOn);
                sql.AddSelectColumn(WtParm.cnMaxPictures);
                sql.AddSelectColumn(WtParm.cnRequireSignature);
                sql.AddSelectColumn(WtParm.cnDecimalPlaces);
                sql.AddSelectColumn(WtParm.cnPromptUploadTime);
                sql.AddSelectColumn(WtParm.cnPromptFullSyncTime);

                //run SELECT SQL string against database to get data
                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                // Flag columns go through ConvertToBoolean, so only "T", "t" or "1" turn an option
                // on, and any other text turns it off.
                if (queryRes.GetRowCount() == 1)
                {
                    string sLinkingOn = queryRes.GetValueAsString(WtParm.cnLinkingOn, 0);
                    LinkingOn = ConvertToBoolean(sLinkingOn);
                    string sEditFields = queryRes.GetValueAsString(WtParm.cnEditAssetTypeFields, 0);
                    EditAssetTypeFields = ConvertToBoolean(sEditFields);
                    string sDup = queryRes.GetValueAsString(WtParm.cnAllowDuplicatSerialNumber, 0);
                    AllowDuplicateSerialNumber = ConvertToBoolean(sDup);
                    string sWeekDay = queryRes.GetValueAsString(WtParm.cnDueDateOnNextWeekDay, 0);
                    DueDateOnNextWeekDay = ConvertToBoolean(sWeekDay);
                    string sCheckoutWeekDay = queryRes.GetValueAsString(WtParm.cnCheckoutUsesWeekDays, 0);
                    CheckoutUsesWeekDays = ConvertToBoolean(sCheckoutWeekDay);
                    string sReserve = queryRes.GetValueAsString(WtParm.cnReservationOn, 0);
                    ReservationOn = ConvertToBoolean(sReserve);
                    string sSignature = queryRes.GetValueAsString(WtParm.cnRequireSignature, 0);
                    // A stored signature setting is compared in lower case. An empty or null value
                    // falls back to SIGNATURE_ASK.
                    if (!string.IsNullOrEmpty(sSignature))
                    {
                        RequireSignature = sSignature.ToLower();
                    }
                    else
                    {
                        RequireSignature = SIGNATURE_ASK;
                    }
                    int nPic = queryRes.GetValueAsInt(WtParm.cnMaxPictures, 0);
                    MaxPictures = nPic;
                    int nDec = queryRes.GetValueAsInt(WtParm.cnDecimalPlaces, 0);
                    DecimalPlaces = nDec;
                    // An empty or zero column assigned here is not rejected. The PromptUploadTime
                    // and PromptFullSyncTime getters fall back to 60 and 1440 minutes when they
                    // are read.
                    PromptUploadTime = queryRes.GetValueAsInt(WtParm.cnPromptUploadTime, 0);
                    PromptFullSyncTime = queryRes.GetValueAsInt(WtParm.cnPromptFullSyncTime, 0);
                }
            }
            catch (Exception e)
            {
                // The failure is both logged and shown to the user, and the method then continues
                // with LoadDefaultSite instead of returning.
                PelmeviaLogger.Log(WtLogLevel.error, "WtPpcUtility.GetApplicationOptions(): " + e.ToString());
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_RETRIEVE_APP_OPTIONS + e.Message,
                                                WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
            //load default site
            LoadDefaultSite();
        }

        /// <summary>
        /// Reloads privileges before options, so that UserLoggedOn is rebuilt from the current
        /// database before GetApplicationOptions runs, which in turn resets the default sites.
        /// </summary>
        public static void ResetPrivilegesAndOptions()
        {
            if (UserLoggedOn != null)
            {
                GetUserSecurityPrivileges(UserLoggedOn.UserID, UserLoggedOn.UserName);
            }
            GetApplicationOptions();
        }

        /// <summary>
        /// Sets both default sites to the only site when the database has exactly one. Otherwise
        /// both are cleared. Because these are property setters, a single site also leads to two
        /// parms updates with the same site id.
        /// </summary>
        public static void LoadDefaultSite()
        {
            WtSqlSelect sql = new WtSqlSelect();
            bool bLoadUserSite = false;

            try
            {
                if (!bLoadUserSite)
                {
                    sql = new WtSqlSelect();
                    // At most two rows are needed to tell "exactly one site" apart from "several
                    // sites", so the query is capped at two rows instead of reading the whole
                    // table.
                    sql.MaxRows = 2;
                    sql.AddFromTable(WtSite.dbTableName);
                    sql.AddSelectColumn(WtSite.cnSiteId);
                    sql.AddSelectColumn(WtSite.cnSiteName);

                    WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                    if (queryRes.GetRowCount() == 1)
                    {
                        // Assigning the property rather than the backing field runs the setter,
                        // which resolves the name again and saves its id to the parms table.
                        DefaultFromSite = queryRes.GetValueAsString(WtSite.cnSiteName, 0);
                        DefaultToSite = queryRes.GetValueAsString(WtSite.cnSiteName, 0);
                    }
                    else
                    {
                        DefaultFromSite = string.Empty;
                        DefaultToSite = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "LoadDefaultSite(): " + ex.Message);
            }
        }
        #endregion

        #region Populate Language Strings

        /// <summary>
        /// The table is replaced before the query runs. If the query fails, lookups see an empty
        /// table, and rows loaded before a failure stay in it.
        /// </summary>
        public static void PopulateLanguageStrings()
        {
            try
            {
                //Language Strings
                WtLanguageStrings.m_htLanguageStrings = new Hashtable();
                WtSqlSelect sql = new WtSqlSelect();
                //set the FROM database table name
                sql.AddFromTable(WtLanguageStrings.LANGUAGE_STRINGS_TABLE);

                sql.AddSelectColumn(WtLanguageStrings.MSG_LABEL_COL);
                sql.AddSelectColumn(WtLanguageStrings.MSG_TEXT_COL);

                //run SELECT SQL string against database to get data
                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                for (int i = 0; i < queryRes.RowCount; i++)
                {
                    // Hashtable.Add throws on a repeated label. The catch below then ends loading,
                    // so only the labels read before the repeated one are available.
                    WtLanguageStrings.m_htLanguageStrings.Add(queryRes.GetValueAsString(0, i), queryRes.GetValueAsString(1, i));
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "PopulateLanguageStrings(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Check if PPC date format matched with PC date format
        /// </summary>
        /// <param name="strPCDateFormat"></param>
        /// <returns></returns>
        private static bool PCDeviceDateFormatMatch(string strPCDateFormat)
        {
            // First compares the separator characters and then the order of the day, month and
            // year fields. For example, PC "MM/dd/yyyy" against device "dd/MM/yyyy" gives the same
            // '/' separator, but field order M,d,y against d,M,y, so the result is false.
            bool isMatch = true;
            string strDateFromat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            char pcSeperate = GetDateFormatStringSeperator(strPCDateFormat);
            char ppcSeperate = GetDateFormatStringSeperator(strDateFromat);
            if (pcSeperate != ppcSeperate)
            {
                isMatch = false;
            }
            else
            {
                // The last index of each letter plus one records where each field ends. A letter
                // that is missing gives -1 + 1 = 0. For "MM/dd/yyyy" this yields day 5, month 2
                // and year 10.
                int nPcDay = strPCDateFormat.LastIndexOf('d') + 1;
                int nPcMonth = strPCDateFormat.LastIndexOf('M') + 1;
                int nPcYear = strPCDateFormat.LastIndexOf('y') + 1;
                int nPPCDay = strDateFromat.LastIndexOf('d') + 1;
                int nPPCMonth = strDateFromat.LastIndexOf('M') + 1;
                int nPPCYear = strDateFromat.LastIndexOf('y') + 1;

                try
                {
                    // Each list orders the letters d, M and y by those end positions, so comparing
                    // the two lists element by element compares the order of the fields.
                    ArrayList pcOrders = SortNumbersToArray(nPcDay, nPcMonth, nPcYear);
                    ArrayList ppcOrders = SortNumbersToArray(nPPCDay, nPPCMonth, nPPCYear);

                    int nPcPos = 0;
                    // For each PC position, the inner loop walks the device list to the same
                    // position, compares the letters there and stops. Any mismatch makes the
                    // result false for good.
                    foreach (WtDualObject pcObj in pcOrders)
                    {
                        nPcPos++;
                        int nPpcPos = 0;
                        foreach (WtDualObject ppcObj in ppcOrders)
                        {
                            nPpcPos++;
                            if (nPcPos == nPpcPos)
                            {
                                if (pcObj.Name != ppcObj.Name)
                                {
                                    isMatch = false;
                                }
                                break;
                            }
                            if (!isMatch)
                                break;
                        }
                    }
                }
                catch
                {
                    isMatch = false;
                }
            }
            return isMatch;
        }

        /// <summary>
        /// Returns the character after the last 'M', or after the last 'd' or 'y' when the earlier
        /// letter sits at index 0 or at the end of the string. If no letter qualifies, the result
        /// is '0'.
        /// </summary>
        private static char GetDateFormatStringSeperator(string strDateFormat)
        {
            char seperate = '0';
            int nIndex = strDateFormat.LastIndexOf('M');
            // For example, "yyyy-MM-dd" has its last M at index 6, which gives '-'. "M/d/yyyy" has
            // its M at index 0, so the check moves on to 'd' at index 2, which gives '/'.
            if (nIndex > 0 && nIndex != strDateFormat.Length - 1)
            {
                seperate = strDateFormat[nIndex + 1];
            }
            else
            {
                nIndex = strDateFormat.LastIndexOf('d');
                if (nIndex > 0 && nIndex != strDateFormat.Length - 1)
                {
                    seperate = strDateFormat[nIndex + 1];
                }
                else
                {
                    nIndex = strDateFormat.LastIndexOf('y');
                    if (nIndex > 0 && nIndex != strDateFormat.Length - 1)
                        seperate = strDateFormat[nIndex + 1];
                }
            }
            return seperate;
        }

        /// <summary>
        /// An insertion sort of three values into WtDualObjects tagged "d", "M" and "y" in
        /// ascending Id order. For example, the inputs 5, 2, 10 produce the order M, d, y.
        /// </summary>
        private static ArrayList SortNumbersToArray(int num1, int num2, int num3)
        {
            ArrayList sortArr = new ArrayList();
            WtDualObject obj = new WtDualObject();
            obj.Id = num1;
            obj.Name = "d";
            sortArr.Add(obj);

            obj = new WtDualObject();
            obj.Id = num2;
            obj.Name = "M";
            // When the month value is equal to the day value, the month goes in front of the day.
            // A missing field has position 0 and therefore sorts first.
            if (num2 > num1)
                sortArr.Add(obj);
            else
                sortArr.Insert(0, obj);

            obj = new WtDualObject();
            obj.Id = num3;
            obj.Name = "y";
            // The year value goes in front of the first entry only when it is strictly smaller. An
            // equal value moves on to the second comparison, and a value at least as large as the
            // second entry goes last.
            int nCmpFirst = ((WtDualObject)sortArr[0]).Id;
            if (num3 < nCmpFirst)
                sortArr.Insert(0, obj);
            else
            {
                int nCmpSecond = ((WtDualObject)sortArr[1]).Id;
                if (num3 < nCmpSecond)
                    sortArr.Insert(1, obj);
                else
                    sortArr.Add(obj);
            }
            return sortArr;
        }
        /// <summary>
        /// String counterpart of ConvertToBoolean: "T", "t" and "1" map to "1", and any other
        /// non-null input maps to "0".
        /// </summary>
        private static string ConvertBoolean(string sIn)
        {
            if (sIn.ToUpper() == "T" || sIn.ToUpper() == "1")
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        #endregion

        //----------------------------------------------------------------------
        public static bool CanPrintLabels()
        {
            // Reports false unless the parms table has exactly one row whose print-labels column
            // converts to true. Query errors are swallowed and also give false.
            bool bCanPrintLabels = false;
            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                //set the FROM database table name
                sql.AddFromTable(WtParm.dbTableName);

                sql.AddSelectColumn(WtParm.cnPrintLabels);
                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);

                if (queryRes.GetRowCount() == 1)
                {
                    string sValue = queryRes.GetValueAsString(WtParm.cnPrintLabels, 0);
                    bCanPrintLabels = ConvertToBoolean(sValue);
                }
            }
            catch (Exception)
            {
            }

            return bCanPrintLabels;            
        }

        /// <summary>
        /// Same rule as CanPrintLabels, applied to the print-text column: exactly one parms row
        /// whose value reads as true.
        /// </summary>
        public static bool CanPrintText()
        {
            bool bCanPrintText = false;

            try
            {
                WtSqlSelect sql = new WtSqlSelect();

                //set the FROM database table name
                sql.AddFromTable(WtParm.dbTableName);

                sql.AddSelectColumn(WtParm.cnPrintText);
                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);

                if (queryRes.GetRowCount() == 1)
                {
                    string sValue = queryRes.GetValueAsString(WtParm.cnPrintText, 0);
                    bCanPrintText = ConvertToBoolean(sValue);
                }
            }
            catch (Exception)
            {
            }
            return bCanPrintText;
        }

        /// <summary>
        /// Case-insensitive check against "T" and "1" only. Values such as "Y", "true" or " 1" all
        /// give false. The argument must not be null, because ToUpper is called on it.
        /// </summary>
        public static bool ConvertToBoolean(string sIn)
        {
            if (sIn.ToUpper() == "T" || sIn.ToUpper() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scans the active-driver keys in HKLM from the last to the first, looking for a disk
        /// driver that is not listed under the built-in driver keys. It then follows that driver's
        /// storage profile to its Folder value. If nothing is found, the result is the empty
        /// string.
        /// </summary>
        public static string GetDeviceStorageCardFolderName()
        {
            string sStorageCardFolderName = "";
            RegistryKey dskDriversKey = null;
            RegistryKey dskKey = null;
            RegistryKey DriverKey = null;
            RegistryKey FolderProfileKey = null;
            RegistryKey FatFSKey = null;

            try
            {
                const string regkeyDrivers = @"Drivers\Active";
                const string regValDriverName = @"Name";
                const string regValDriverKey = @"Key";

                dskDriversKey = Registry.LocalMachine.OpenSubKey(regkeyDrivers);
                if (dskDriversKey != null)
                {
                    string[] nSubKeyNames = dskDriversKey.GetSubKeyNames();

                    // The scan stops as soon as sStorageCardFolderName differs from the empty
                    // string it started as, so when several cards are present, the driver listed
                    // last that yields a name wins.
                    for (int i = nSubKeyNames.Length - 1; i >= 0; i--)
                    {
                        dskKey = Registry.LocalMachine.OpenSubKey(regkeyDrivers + @"\" + nSubKeyNames[i]);

                        if (dskKey != null)
                        {
                            string[] dskValueNames = dskKey.GetValueNames();

                            for (int j = 0; j < dskValueNames.Length; j++)
                            {
                                if (string.Compare(dskValueNames[j], regValDriverName, true) == 0)
                                {
                                    string driverName = (string)dskKey.GetValue(dskValueNames[j]);
                                    // Note: on certain Intermec devices, the Profile name, BuiltIn, is 
                                    // not reliable. So we exclude BuiltIn names and rely on another valid
                                    // storgae card name on these devices.
                                    if (string.Compare(driverName.Substring(0, 3), "DSK", true) != 0)
                                    {
                                        // This break leaves the loop over value names, which skips
                                        // this driver entirely when its Name value does not start
                                        // with "DSK".
                                        break;
                                    }

                                    // A second pass over the same value names looks for the Key
                                    // value, which gives the driver's registry path.
                                    for (int k = 0; k < dskValueNames.Length; k++)
                                    {
                                        if (string.Compare(dskValueNames[k], regValDriverKey, true) == 0)
                                        {
                                            string driverKeyVal = (string)dskKey.GetValue(dskValueNames[k]);
                                            bool bBuiltIn = false;
                                            bool bBuildIn = false;

                                            const string regkeyDriverBuiltIn = @"Drivers\BuiltIn";
                                            // Drivers whose Key path starts with either the
                                            // BuiltIn or the BuildIn spelling are skipped. Only
                                            // the remaining drivers are followed to a storage
                                            // profile.
                                            if (string.Compare(driverKeyVal.Substring(0, regkeyDriverBuiltIn.Length), regkeyDriverBuiltIn, true) == 0)
                                            {
                                                bBuiltIn = true;
                                            }
                                            const string regkeyDriverBuildIn = @"Drivers\BuildIn";
                                            if (string.Compare(driverKeyVal.Substring(0, regkeyDriverBuildIn.Length), regkeyDriverBuildIn, true) == 0)
                                            {
                                                bBuildIn = true;
                                            }
                                            if ((!bBuiltIn) && (!bBuildIn))
                                            {
                                                // The driver's Profile value names a subkey under
                                                // System\StorageManager\Profiles, and that subkey
                                                // holds the folder name used for the card.
                                                DriverKey = Registry.LocalMachine.OpenSubKey(driverKeyVal);
                                                if (DriverKey != null)
                                                {
                                                    //Get Profile Name
                                                    string sProfileName = (string)DriverKey.GetValue("Profile");
                                                    if (sProfileName != null && sProfileName != "")
                                                    {
                                                        //Get Folder (Storage Card name)
                                                        string sProfile = @"System\StorageManager\Profiles\" + sProfileName;
                                                        FolderProfileKey = Registry.LocalMachine.OpenSubKey(sProfile);
                                                        if (FolderProfileKey != null)
                                                        {
                                                            // When a FATFS subkey exists, its Folder value is
                                                            // read first, and the profile's own Folder value is
                                                            // used only when that read comes back empty. Without
                                                            // a FATFS subkey, the profile's Folder value is used
                                                            // directly.
                                                            FatFSKey = FolderProfileKey.OpenSubKey(@"FATFS");
                                                            if (FatFSKey != null)
                                                            {
                                                                //Suddenly, they changed system for XP Mobile
                                                                sStorageCardFolderName = (string)FatFSKey.GetValue("Folder");
                                                                try { FatFSKey.Close(); }
                                                                catch (Exception) { }
                                                                if (String.IsNullOrEmpty(sStorageCardFolderName))
                                                                {
                                                                    //Try with old system if not worked
                                                                    sStorageCardFolderName = (string)FolderProfileKey.GetValue("Folder");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sStorageCardFolderName = (string)FolderProfileKey.GetValue("Folder");
                                                            }
                                                            try { FolderProfileKey.Close(); }
                                                            catch (Exception) { }
                                                        }
                                                    }
                                                }
                                                try { DriverKey.Close(); }
                                                catch (Exception) { }
                                            }

                                            break;
                                        }
                                    }

                                    break;
                                }
                            }

                        }
                        try { dskKey.Close(); }
                        catch (Exception) { }
                        // The disk key is closed on every pass before this check, and the finally
                        // block closes any handles still held when an exception leaves the loop.
                        if (sStorageCardFolderName != "")
                        {
                            break;
                        }
                    }
                }
                else
                {
                    System.Console.WriteLine("GetDeviceStorageCardFolderName() - Failed to get storage card folder name");
                }

            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Error GetDeviceStorageCardFolderName(): " + ex.ToString());
            }
            finally
            {
                // Handles may already have been closed inside the loop. Each Close is wrapped in
                // its own try so that one failure does not stop the remaining keys from being
                // closed.
                if (dskDriversKey != null)
                {
                    try { dskDriversKey.Close(); }
                    catch (Exception) { }
                }

                if (dskKey != null)
                {
                    try { dskKey.Close(); }
                    catch (Exception) { }
                }

                if (DriverKey != null)
                {
                    try { DriverKey.Close(); }
                    catch (Exception) { }
                }

                if (FolderProfileKey != null)
                {
                    try { FolderProfileKey.Close(); }
                    catch (Exception) { }
                }

                if (FatFSKey != null)
                {
                    try { FatFSKey.Close(); }
                    catch (Exception) { }
                }
            }

            return sStorageCardFolderName;

        }

        /// <summary>
        /// Test the sqlce sdf connection with a ConnectionString setting
        /// </summary>
        /// <param name="sSdfPathFileName"></param>
        /// <returns></returns>
        public static bool TestDatabaseConnection(string sSdfPathFileName)
        {
            // Gives false when the file does not exist. When it does, the method repoints the
            // global connection string and cn to that file and closes the connection again before
            // returning, so afterwards cn is null and the connection manager still holds this
            // path.
            bool bRes = false;
            try
            {
                if (File.Exists(sSdfPathFileName))
                {
                    //this connection string overrides the global sqlce connection string setting
                    WtDbConnectionMgr.ConnectionString = @"Data source=" + sSdfPathFileName + @";Password=";
                    // Only SqlCeException is caught here. Any other exception from opening the
                    // connection passes on to the caller.
                    WtPpcUtility.cn = WtDbConnectionMgr.GetSqlCeConnection();
                    if (WtPpcUtility.cn != null)
                    {
                        if (WtPpcUtility.cn.State == ConnectionState.Open)
                        {
                            bRes = true;
                        }
                        // Closing here also sets cn to null, so a caller has to run
                        // SetupDatabaseConnection before any query.
                        CloseDatabaseConnection();
                    }
                }
            }
            catch (SqlCeException)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Set database connection with ConnectionString setting
        /// </summary>
        /// <returns></returns>
        public static bool SetupDatabaseConnection()
        {
            // Loops until cn opens. The first attempt uses PPC_SDF_PATH_FILENAME, and every later
            // attempt asks the user for an .sdf file. It returns false only when the user cancels
            // the file dialog or the error prompt.
            bool bRes = false;
            int nTime = 0;

            while (!bRes)
            {
                string sDatabasePath = string.Empty;
                try
                {
                    // nTime is incremented before the connection is attempted, so an exception on
                    // the first try still leads to the file dialog on the next pass.
                    if (nTime > 0)
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "Databases (*.sdf)|*.sdf";
                        DialogResult res =  dlg.ShowDialog();
                        if (res == DialogResult.Cancel)
                        {
                            return false;
                        }
                        else
                        {
                            sDatabasePath = dlg.FileName;
                        }
                    }
                    else
                    {
                        sDatabasePath = WtPpcUtility.PPC_SDF_PATH_FILENAME;
                    }
                    ++nTime;
                    //this connection string overrides the global sqlce connection string setting
                    WtDbConnectionMgr.ConnectionString = @"Data source=" + sDatabasePath + @";Password=";
                    WtPpcUtility.cn = WtDbConnectionMgr.GetSqlCeConnection();
                    if (WtPpcUtility.cn != null && WtPpcUtility.cn.State == ConnectionState.Open)
                    {
                        bRes = true;
                    }
                    // A path chosen in the dialog is saved to PPC_SDF_PATH_FILENAME only when
                    // opening did not throw. If the connection simply is not open, the path is
                    // still saved and the loop asks again.
                    if (sDatabasePath != WtPpcUtility.PPC_SDF_PATH_FILENAME)
                    {// user changed database path
                        WtPpcUtility.PPC_SDF_PATH_FILENAME = sDatabasePath;
                    }
                }
                catch (SqlCeException e)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "SetupDatabaseConnection(): " + e.ToString());
                    // Choosing OK here does not retry the same file: the loop goes straight back
                    // to the file dialog for a different one.
                    if (MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_DATABASE_NOT_FOUND_AND_BROWSE + "\n" + sDatabasePath,
                        WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// closes connections when the mobile app quits
        /// if we do not close it, the mobileAssetDB app still is not released
        /// in cab uninstall process before installing a new cab file
        /// </summary>
        public static bool CloseDatabaseConnection()
        {
            try
            {
                // cn is set to null after a successful Close, which makes a second call harmless.
                // If Close throws, the exception is logged, false is returned and cn keeps the old
                // object.
                if (WtPpcUtility.cn != null)
                {
                    WtPpcUtility.cn.Close();
                    WtPpcUtility.cn = null;
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "CloseDatabaseConnection(): " + e.ToString());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Does nothing when the file is missing. Otherwise it clears only the read-only bit, keeps
        /// the other attributes, and then deletes the file.
        /// </summary>
        public static void RemoveFileReadOnlyAttribute(string targetFile)
        {
            FileInfo fInfo = new FileInfo(targetFile);
            if (fInfo.Exists)
            {
                // The delete that follows would fail on a read-only file, which is why the bit is
                // removed first.
                fInfo.Attributes = fInfo.Attributes & ~FileAttributes.ReadOnly;
                fInfo.Delete();
            }
        }

        /// <summary>
        /// Save key/value specified in dictionary to XML file
        /// If bOverwriteIfExists == false then existing values will not be overwritten
        /// </summary>
        /// <param name="sConfigFilePath"></param>
        /// <param name="dictValues"></param>
        /// <param name="bOverwriteIfExists"></param>
        public static void SaveElementValuesToConfig(string sConfigFilePath, Dictionary<string, string> dictValues, bool bOverwriteIfExists)
        {
            try
            {
                // Merges the dictionary into the root's direct child elements by name. For
                // example, an existing file with Url=a, given {Url=b, Port=80} and
                // bOverwriteIfExists false, keeps Url=a and appends Port=80. Each key must be a
                // valid XML element name.
                FileInfo fInfo = new FileInfo(sConfigFilePath);
                if (fInfo.Exists)
                { // if file exists, attempts to update keys/values in dictionary
                    System.Xml.Linq.XElement xeExConfigFile = System.Xml.Linq.XElement.Load(sConfigFilePath);
                    if (xeExConfigFile != null)
                    {
                        foreach (KeyValuePair<string, string> pair in dictValues)
                        {
                            // Element looks only at direct children of the root, so a key that
                            // matches a deeper nested element is treated as missing and is added
                            // again at the top level.
                            System.Xml.Linq.XElement xeValueElement = xeExConfigFile.Element(pair.Key);
                            if (xeValueElement != null)
                            { // element exists
                                if (bOverwriteIfExists)
                                    xeValueElement.SetValue(pair.Value); // override with new value
                            }
                            else
                            { // element doesn't exist - adding it
                                xeExConfigFile.Add(new System.Xml.Linq.XElement(pair.Key, pair.Value));
                            }
                        }

                        xeExConfigFile.Save(sConfigFilePath);
                    }
                    else
                    {
                        PelmeviaLogger.Log(WtLogLevel.debug, "SaveElementValuesToConfig(): error loading existing config file. New values not saved.");
                    }
                }
                else
                { // file doesn't exist - create it first
                    // A new file gets a root named MobileAssetService holding one child element
                    // for each pair, in the dictionary's enumeration order.
                    System.Xml.Linq.XElement xeRoot = new System.Xml.Linq.XElement("MobileAssetService");
                    foreach (KeyValuePair<string, string> pair in dictValues)
                        xeRoot.Add(new System.Xml.Linq.XElement(pair.Key, pair.Value));

                    xeRoot.Save(sConfigFilePath);
                }
            }
            catch (Exception ex)
            {
                // Load, name and save errors all end here and are only logged, so the file may be
                // left unchanged with no sign of failure to the caller.
                PelmeviaLogger.Log(WtLogLevel.error, "WtPpcUtility.SaveElementValuesToConfig(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Get Primary Key columns of tables specified in the parameter
        /// </summary>
        /// <param name="listTables"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetPrimaryKeyColumns(List<string> listTables)
        {
            // Queries SQL CE's information_schema.indexes for primary-key columns of the listed
            // tables. The dictionary is keyed by column name, with the owning table name as the
            // value.
            Dictionary<string, string> dictPKColumns = new Dictionary<string, string>();
            try
            {
                WtSqlSelect sql = new WtSqlSelect();
                sql.AddFromTable("information_schema.indexes");
                sql.AddSelectColumn("column_name");
                sql.AddSelectColumn("table_name");
                sql.AddWhereCriteria("primary_key", "=", 1);
                // The final true argument goes with the IN list built from the table names. An
                // empty list produces an IN clause with nothing in it.
                sql.AddWhereCriteria("table_name", "in", new ArrayList(listTables), true);

                WtSqlResults queryRes = sql.ExecuteSql(WtPpcUtility.cn);
                for (int i = 0; i < queryRes.GetRowCount(); i++)
                {
                    // Because the key is the column name, two tables with a key column of the same
                    // name, or a composite key, make Add throw. The catch then returns only the
                    // pairs added before that row.
                    dictPKColumns.Add(queryRes.GetValueAsString(0, i), queryRes.GetValueAsString(1, i));
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetPrimaryKeyColumns(): " + ex.ToString());
            }
            return dictPKColumns;
        }

        /// <summary>
        /// Picks the largest whole unit, using integer division, and adds the matching localized
        /// suffix. For example, 45 gives 45 minutes, 90 gives 1 hour, 150 gives 2 hours, 1500 gives
        /// 1 day and 3000 gives 2 days. Zero and negative values use the minutes branch.
        /// </summary>
        public static string MinutesToString(int nMinutes)
        {
            string sRes = "";
            if (nMinutes >= 60 && nMinutes < 120)
            {
                sRes = "1" + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_HOUR;
            }
            else if (nMinutes >= 120 && nMinutes < 1440)
            {
                // Integer division drops the remainder, so 179 minutes is shown as 2 hours.
                sRes = (nMinutes / 60) + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_HOURS;
            }
            else if (nMinutes >= 1440 && nMinutes < 2880)
            {
                sRes = "1" + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_DAY;
            }
            else if (nMinutes >= 2880)
            {
                // 2880 minutes is two days. Anything from there up is shown as whole days, so 4319
                // minutes is still 2 days.
                sRes = (nMinutes / 1440) + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_DAYS;
            }
            else
            {
                sRes = nMinutes + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_MINUTES;
            }
            // Trim removes spaces at the ends, which can come from how the localized suffix is
            // written.
            return sRes.Trim();
        }

        /// <summary>
        /// Returns sDefaultValue when the key cannot be opened (OpenKey gives 0) or when the stored
        /// string is empty once NUL characters are removed. The key is closed only on the path
        /// where it was opened.
        /// </summary>
        public static string GetRegistryValueAsString(string sRootKey, string sKeyName, string sValueName, string sDefaultValue)
        {
            string s = sDefaultValue;
            PelmeviaRegistry.RootKey root = PelmeviaRegistry.RootNameToValue(sRootKey);
            int iKey = PelmeviaRegistry.OpenKey(root, sKeyName);
            if (iKey != 0)
            {
                // NUL characters in the raw registry string are removed before the empty check, so
                // a value made up only of NULs also falls back to the default.
                s = PelmeviaRegistry.QueryValueString(iKey, sValueName).Replace("\0", "");
                s = (s == string.Empty ? sDefaultValue : s);
                PelmeviaRegistry.CloseKey(ref iKey);
            }
            return s;
        }

        public static string GetAppRegValueAsString(string sValueName, string sDefaultValue)
        {
            return GetRegistryValueAsString(REGISTRY_HKLM, APP_REGISTRY_KEY, sValueName, sDefaultValue);
        }

        /// <summary>
        /// Opens the key and, when that fails, creates it and opens it again. If the second open
        /// also gives 0, the value is not written and no error is raised.
        /// </summary>
        public static void SetRegistryValueAsString(string sRootKey, string sKeyName, string sValueName, string sValue)
        {
            PelmeviaRegistry.RootKey root = PelmeviaRegistry.RootNameToValue(sRootKey);
            int iKey = PelmeviaRegistry.OpenKey(root, sKeyName);
            if (iKey == 0)
            {
                PelmeviaRegistry.KeyDisposition kd = PelmeviaRegistry.KeyDisposition.CreatedNewKey;
                PelmeviaRegistry.CreateKey(root, sKeyName, "", ref kd);
                iKey = PelmeviaRegistry.OpenKey(root, sKeyName);
            }
            // The key is closed right after the single write, so each call opens and closes its
            // own handle.
            if (iKey != 0)
            {
                PelmeviaRegistry.SetValue(iKey, sValueName, sValue);
                PelmeviaRegistry.CloseKey(ref iKey);
            }
        }

        /// <summary>
        /// Writes under the application's HKLM key. A missing key is created on first use.
        /// </summary>
        public static void SetAppRegValueAsString(string sValueName, string sValue)
        {
            SetRegistryValueAsString(REGISTRY_HKLM, APP_REGISTRY_KEY, sValueName, sValue);
        }

        /// <summary>
        /// Stored as the text of bool.ToString(), "True" or "False", under the CheckDevice value.
        /// When the value is absent or empty, the read falls back to "False".
        /// </summary>
        public static bool NeedToValidateDevice
        {
            get 
            {
                string sNeedToCheck = GetAppRegValueAsString("CheckDevice", bool.FalseString);
                // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                // whitespace. Any other text stored in the registry makes this getter throw
                // FormatException.
                return bool.Parse(sNeedToCheck);
            }
            set
            {
                SetAppRegValueAsString("CheckDevice", value.ToString());
            }
        }

        /// <summary>
        /// Builds one log line from whichever error parts are present. For example, a code
        /// identifier "Sync", ErrorCode 5 and ErrorDesc "timeout" give "From Service: Sync
        /// ErrorCode: 5  ErrorDesc: timeout".
        /// </summary>
        public static void LogServiceError(string sCodeIdentifier, PelmeviaError error)
        {
            string sError = "From Service: " + sCodeIdentifier;
            // ErrorCode is included only when ErrorCodeSpecified is set, so a code that was never
            // set is not logged as 0.
            if (error.ErrorCodeSpecified)
                sError += "  ErrorCode: " + error.ErrorCode;

            if (!string.IsNullOrEmpty(error.ErrorDesc))
                sError += "  ErrorDesc: " + error.ErrorDesc;

            if (!string.IsNullOrEmpty(error.Source))
                sError += "  Source: " + error.Source;

            if (!string.IsNullOrEmpty(error.StackTrace))
                sError += "  StackTrace: " + error.StackTrace;

            PelmeviaLogger.Log(WtLogLevel.error, sError);
        }

    }
}
