/*
 * Exposes device service settings as static properties backed by a service.config XML file in the
 * directory of the running assembly. Each setting getter reloads the file and reads one direct
 * child of the root by tag name, and each setter reloads it, sets that child and saves the whole
 * file, so nothing is cached between calls. Typed getters fall back to false, 0 or null when a
 * value is missing, empty or unparsable. File and parse errors are logged and swallowed, so a
 * missing file makes reads return empty values and writes do nothing.
 */
using System;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using System.Reflection;
using System.IO;
using System.Xml.Linq;

namespace Pelmevia.Mobile.PPC.Utility
{
    public class WtConfigData
    {
        /// <summary>
        /// Resolved against AppPath on every read and write; the file must already exist, because
        /// the setters never create it.
        /// </summary>
        public const string SERVICE_CONFIG_FILE = "service.config";

        /// <summary>
        /// Each tag is matched against the root's child element names case-sensitively by LINQ to
        /// XML, so a tag spelled differently in the file reads as absent.
        /// </summary>
        public const string CONFIG_TAG_MA_SERVICE_URL = "MAServiceUrl";
        public const string CONFIG_TAG_IPSYNC_SERVICE_URL = "IpSyncServiceUrl";
        public const string CONFIG_TAG_SDF_PATH = "SdfPath";
        public const string CONFIG_TAG_DEVICE_NAME = "DeviceName";
        public const string CONFIG_TAG_USERNAME = "UserName";
        public const string CONFIG_TAG_PASSWORD = "Password";
        public const string CONFIG_TAG_COMPANY_NAME = "CompanyName";
        public const string CONFIG_TAG_DB_FILTER = "DatabaseFilter";
        public const string CONFIG_TAG_IPSYNCTEST = "IPSyncTest";
        public const string CONFIG_TAG_SYNC_WAIT_TIME = "SyncWaitTime";
        public const string CONFIG_TAG_IS_SDF_DIRTY = "IsSdfDirty";
        public const string CONFIG_TAG_SIGNATURE_LAYOUT = "SignatureLayout";
        public const string CONFIG_TAG_AUTO_UPLOAD = "AutoUpload";
        public const string CONFIG_TAG_LAST_UPLOAD = "LastUpload";
        public const string CONFIG_TAG_LAST_DOWNLOAD = "LastDownload";
        public const string CONFIG_TAG_DB_DIRTY = "DbDirty";
        public const string CONFIG_TAG_CHECKOUT_TYPE = "CheckoutType";
        public const string CONFIG_TAG_CHECKIN_TYPE = "CheckinType";

        /// <summary>
        /// Shared static storage, but AppPath overwrites it on every access, so it carries no value
        /// from one call to the next.
        /// </summary>
        private static string m_sAppPath;

        public static bool IPSyncTest
        {
            get
            {
                    // A missing, empty or non-boolean value reads as false; Boolean.Parse accepts
                    // True or False in any letter case.
                    return GetElementBoolValueFromConfig(CONFIG_TAG_IPSYNCTEST);
            }
            
        }

        public static int SyncWaitTime
        {
            get
            {
                // Zero covers a missing element, unparsable text and an explicit 0 alike, and all
                // of them fall back to the default, so with no SyncWaitTime element this returns
                // 5000.
                int nSyncWaitTime = GetElementIntValueFromConfig(CONFIG_TAG_SYNC_WAIT_TIME);
                if (nSyncWaitTime == 0)
                {
                    return int.Parse(GetDefaultConfigValue(CONFIG_TAG_SYNC_WAIT_TIME));
                }
                else
                {
                    return nSyncWaitTime;
                }
            }
        }

        public static bool IsSdfDirty
        {
            get
            {
                return GetElementBoolValueFromConfig(CONFIG_TAG_IS_SDF_DIRTY);
            }
            set
            {
                // bool.ToString writes True or False, which GetElementBoolValueFromConfig parses
                // back.
                SetElementValueInConfig(CONFIG_TAG_IS_SDF_DIRTY, value.ToString());
            }
        }

        public static string SignatureLayout
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_SIGNATURE_LAYOUT);
            }
            set
            {
                SetElementValueInConfig(CONFIG_TAG_SIGNATURE_LAYOUT, value);
            }
        }

        public static bool AutoUpload
        {
            get
            {
                // This getter does not consult GetDefaultConfigValue, so a missing AutoUpload
                // element reads as false even though the default table lists True for this tag.
                return GetElementBoolValueFromConfig(CONFIG_TAG_AUTO_UPLOAD);
            }
            set
            {
                SetElementValueInConfig(CONFIG_TAG_AUTO_UPLOAD, value.ToString());
            }
        }

        public static string UserName
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_USERNAME);
            }
        }

        public static string Password
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_PASSWORD);
            }
        }

        public static string DatabaseFilter
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_DB_FILTER);
            }
            set
            {
                SetElementValueInConfig(CONFIG_TAG_DB_FILTER, value);
            }
        }

        public static DateTime? LastUpload
        {
            get
            {
                return GetElementDateTimeFromConfig(CONFIG_TAG_LAST_UPLOAD);
            }
            set
            {
                // A null assignment is ignored, so a time that is already stored cannot be cleared
                // through this setter.
                if (value != null)
                {
                    // Written in the current culture's default DateTime format and read back with
                    // DateTime.Parse, which round-trips only while the culture stays the same.
                    SetElementValueInConfig(CONFIG_TAG_LAST_UPLOAD, value.Value.ToString());
                }
            }
        }

        public static DateTime? LastDownload
        {
            get
            {
                return GetElementDateTimeFromConfig(CONFIG_TAG_LAST_DOWNLOAD);
            }
            set
            {
                if (value != null)
                {
                    SetElementValueInConfig(CONFIG_TAG_LAST_DOWNLOAD, value.Value.ToString());
                }
            }
        }

        public static string IpSyncServiceUrl
        {
            get
            {
                string sValueFromDB = GetElementValueFromConfig(CONFIG_TAG_IPSYNC_SERVICE_URL);

                    return sValueFromDB;
            }
        }

        public static string MAServiceUrl
        {
            get
            {
                string sValueFromDB = GetElementValueFromConfig(CONFIG_TAG_MA_SERVICE_URL);

                return sValueFromDB;
            }
        }

        public static string DeviceName
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_DEVICE_NAME);
            }
        }

        public static string CheckoutType
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_CHECKOUT_TYPE);
            }
            set
            {
                SetElementValueInConfig(CONFIG_TAG_CHECKOUT_TYPE, value);
            }
        }

        public static string CheckinType
        {
            get
            {
                return GetElementValueFromConfig(CONFIG_TAG_CHECKIN_TYPE);
            }
            set
            {
                SetElementValueInConfig(CONFIG_TAG_CHECKIN_TYPE, value);
            }
        }

        #region Private Methods

        private static bool GetElementBoolValueFromConfig(string elementName)
        {
            // A missing or empty value returns false without any log entry; only text that fails
            // to parse is logged.
            bool retValue = false;
            string elementValue = GetElementValueFromConfig(elementName);
            if (!String.IsNullOrEmpty(elementValue))
            {
                try
                {
                    retValue = Boolean.Parse(elementValue);
                }
                catch (Exception e)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "GetElementBoolValueFromConfig(): " + e.Message);
                    retValue = false;
                }
            }
            return retValue;
        }

        private static int GetElementIntValueFromConfig(string elementName)
        {
            int retValue = 0;
            string elementValue = GetElementValueFromConfig(elementName);
            if (!String.IsNullOrEmpty(elementValue))
            {
                try
                {
                    // Int32.Parse rejects decimals and out-of-range numbers such as 5.5 or
                    // 3000000000, which are logged and read as 0.
                    retValue = Int32.Parse(elementValue);
                }
                catch (Exception e)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "GetElementIntValueFromConfig(): " + e.Message);
                    retValue = 0;
                }
            }
            return retValue;
        }

        private static DateTime? GetElementDateTimeFromConfig(string elementName)
        {
            // null stands for absent, empty or unparsable text, which lets callers tell these
            // cases apart from any real time.
            DateTime? retValue = null;
            string elementValue = GetElementValueFromConfig(elementName);
            if (!String.IsNullOrEmpty(elementValue))
            {
                try
                {
                    retValue = DateTime.Parse(elementValue);
                }
                catch (Exception e)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "GetElementDateTimeFromConfig(): " + e.Message);
                    retValue = null;
                }
            }
            return retValue;
        }

        private static string GetElementValueFromConfig(string elementName)
        {
            // Starting from String.Empty means a missing file, a missing tag and any exception all
            // return an empty string rather than null.
            string elementValue = String.Empty;
            try
            {
                string xmlPath = System.IO.Path.Combine(AppPath, SERVICE_CONFIG_FILE);
                if (File.Exists(xmlPath))
                {
                    // The whole file is parsed on every call, and Element finds only the first
                    // direct child of the root with this name, never a deeper descendant.
                    XElement xEle = XElement.Load(xmlPath);

                    if (xEle != null)
                    {
                        XElement xValue = xEle.Element(elementName);
                        if (xValue != null)
                        {
                            // Value joins all text nested inside the element, so child markup
                            // would be flattened into one string.
                            elementValue = xValue.Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "GetElementValueFromConfig(): " + e.Message);
            }
            return elementValue;
        }

        private static void SetElementValueInConfig(string elementName, string elementValue)
        {
            try
            {
                // Load, change and save all happen in one call, so each setter rewrites the full
                // file and keeps the other settings as they were loaded.
                string xmlPath = System.IO.Path.Combine(AppPath, SERVICE_CONFIG_FILE);
                if (File.Exists(xmlPath))
                {
                    XElement xEle = XElement.Load(xmlPath);

                    if (xEle != null)
                    {
                        // SetElementValue adds the element when it is absent and removes it when
                        // given null, so assigning null to a string setting deletes that tag.
                        xEle.SetElementValue(elementName, elementValue);
                        xEle.Save(System.IO.Path.Combine(AppPath, SERVICE_CONFIG_FILE));
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the readers, this logs the full exception text, including the stack
                // trace, instead of only the message.
                PelmeviaLogger.Log(WtLogLevel.error, "SetElementValueInConfig(): " + e.ToString());
            }
        }

        public static string AppPath
        {
            get
            {
                m_sAppPath = "";
                // Location is the assembly location as given by the runtime, for example "\Program
                // Files\App\App.exe". GetDirectoryName strips the file name, leaving "\Program
                // Files\App".
                m_sAppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // Makes sure the path ends with a separator, so "\Program Files\App" becomes
                // "\Program Files\App\"; Path.Combine joins correctly either way.
                if (!m_sAppPath.EndsWith("\\"))
                {
                    m_sAppPath += "\\";
                }

                return m_sAppPath;
            }
        }

        /// <summary>
        /// Retrieves the value for selected element.
        /// </summary>
        private static string GetValueFromXElement(XElement xEle, string sElement)
        {
            // Unlike GetElementValueFromConfig, this returns null rather than an empty string when
            // the element is missing.
            XElement xValue = xEle.Element(sElement);
            if (xValue != null)
            {
                return xValue.Value;
            }

            return null;
        }

        public static string GetDefaultConfigValue(string sConfigElementName)
        {
            string sDefault = "";
            // Only two tags have defaults, and any other name yields an empty string; SyncWaitTime
            // is the only caller in this class and it passes the result straight to int.Parse.
            switch(sConfigElementName)
            {
                case WtConfigData.CONFIG_TAG_SYNC_WAIT_TIME:
                    sDefault = "5000";
                    break;
                case WtConfigData.CONFIG_TAG_AUTO_UPLOAD:
                    sDefault = Boolean.TrueString;
                    break;
            }

            return sDefault;
        }
        #endregion
    }
}
