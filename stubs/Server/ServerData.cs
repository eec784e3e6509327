// Stand-in for the back-office server of the mobile program: the data it serves, kept in a folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Mono.Data.Sqlite;

using MobileAsset.AssetTrackingService;
using Pelmevia.Utility;

namespace Pelmevia.ServerStandIn
{
    /// <summary>
    /// The server's data folder:
    ///   companies.xml              the companies (databases) and their download filters (a filter lists sites, or none for all)
    ///   &lt;DatabaseName&gt;/seed.sql     the company's rows, in the device schema (users.password in clear)
    ///   &lt;DatabaseName&gt;/master.db    the company's data, made from the schema and seed.sql when missing; uploads are applied to it
    ///   &lt;DatabaseName&gt;/uploads/     the upload snapshots received
    ///   cab/&lt;version&gt;.cab           program updates on offer (none: no newer version)
    ///   devices.xml                device names registered by device UUID
    ///   uploads/, work/            uploads without command, files being transferred
    /// </summary>
    public class ServerData
    {
        public const int DeviceNameInvalid = 1;
        public const int DeviceNameTaken = 3;
        public const int DeviceUsedOtherName = 4;

        public class FilterData
        {
            public int Id;
            public string Name;
            public List<int> Sites;
        }

        public class CompanyData
        {
            public int Id;
            public Company Info;
            public string Folder;
            public List<FilterData> Filters = new List<FilterData>();

            public string MasterDb
            {
                get { return Path.Combine(Folder, "master.db"); }
            }
        }

        public readonly List<CompanyData> Companies = new List<CompanyData>();
        private readonly string m_sFolder;
        private readonly object m_devicesLock = new object();

        public ServerData(string sFolder)
        {
            m_sFolder = Path.GetFullPath(sFolder);
            Directory.CreateDirectory(Path.Combine(m_sFolder, "work"));
            foreach (XElement xCompany in XElement.Load(Path.Combine(m_sFolder, "companies.xml")).Elements("Company"))
            {
                CompanyData company = new CompanyData
                {
                    Id = (int)xCompany.Attribute("Id"),
                    Info = new Company
                    {
                        CompanyName = (string)xCompany.Attribute("CompanyName"),
                        DatabaseName = (string)xCompany.Attribute("DatabaseName"),
                        GroupID = (int)xCompany.Attribute("GroupID"),
                        GroupIDSpecified = true,
                        GroupName = (string)xCompany.Attribute("GroupName")
                    }
                };
                company.Folder = Path.Combine(m_sFolder, company.Info.DatabaseName);
                foreach (XElement xFilter in xCompany.Elements("Filter"))
                {
                    string sSites = (string)xFilter.Attribute("Sites");
                    company.Filters.Add(new FilterData
                    {
                        Id = (int)xFilter.Attribute("Id"),
                        Name = (string)xFilter.Attribute("Name"),
                        Sites = (sSites == null) ? null : sSites.Split(',').Select(s => int.Parse(s)).ToList()
                    });
                }

                if (!File.Exists(company.MasterDb))
                {
                    using (SqliteConnection cn = Open(company.MasterDb))
                    {
                        Execute(cn, Schema);
                        Execute(cn, File.ReadAllText(Path.Combine(company.Folder, "seed.sql")));
                    }
                }
                Companies.Add(company);
            }
        }

        /// <summary>
        /// The device database schema shipped with the program.
        /// </summary>
        private static string Schema
        {
            get
            {
                using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("MobileAsset.sql")))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        public bool CheckUser(CompanyData company, string sUserName, string sPassword)
        {
            lock (company)
            using (SqliteConnection cn = Open(company.MasterDb))
            {
                object oPassword = Query(cn, "SELECT password FROM users WHERE user_logon = @p0", sUserName ?? "").Select(row => row[0]).FirstOrDefault();
                return oPassword != null && oPassword.ToString() == (sPassword ?? "");
            }
        }

        /// <summary>
        /// 0 when the name is now this device's. A name another device holds gives DeviceNameTaken and a
        /// free name; with bCheckPreviouslyUsed, a device that had another name gives DeviceUsedOtherName
        /// and that name.
        /// </summary>
        public int RegisterDeviceName(string sName, string sUUID, string sType, string sModel, bool bCheckPreviouslyUsed, out string sSuggested)
        {
            sSuggested = null;
            if (sName == null || !Regex.IsMatch(sName, "^[A-Za-z0-9_-]{1,30}$"))
            {
                return DeviceNameInvalid;
            }

            lock (m_devicesLock)
            {
                string sFile = Path.Combine(m_sFolder, "devices.xml");
                XElement xDevices = File.Exists(sFile) ? XElement.Load(sFile) : new XElement("Devices");
                Func<string, XElement> findByName = s => xDevices.Elements().FirstOrDefault(x => String.Equals((string)x.Attribute("Name"), s, StringComparison.OrdinalIgnoreCase));
                XElement xMine = xDevices.Elements().FirstOrDefault(x => (string)x.Attribute("UUID") == sUUID);

                if (bCheckPreviouslyUsed && xMine != null && !String.Equals((string)xMine.Attribute("Name"), sName, StringComparison.OrdinalIgnoreCase))
                {
                    sSuggested = (string)xMine.Attribute("Name");
                    return DeviceUsedOtherName;
                }
                XElement xOwner = findByName(sName);
                if (xOwner != null && xOwner != xMine)
                {
                    int n = 2;
                    while (findByName(sName + n) != null)
                    {
                        n++;
                    }
                    sSuggested = sName + n;
                    return DeviceNameTaken;
                }

                if (xMine == null)
                {
                    xMine = new XElement("Device", new XAttribute("UUID", sUUID ?? ""));
                    xDevices.Add(xMine);
                }
                xMine.SetAttributeValue("Name", sName);
                xMine.SetAttributeValue("Type", sType);
                xMine.SetAttributeValue("Model", sModel);
                xDevices.Save(sFile);
                return 0;
            }
        }

        public byte[] GetPicture(CompanyData company, int nAssetId, string sFormType, string sFileName)
        {
            lock (company)
            using (SqliteConnection cn = Open(company.MasterDb))
            {
                return Query(cn, "SELECT picture FROM asset_picture WHERE asset_id = @p0 AND form_type = @p1 AND file_name = @p2 AND picture IS NOT NULL",
                    nAssetId, sFormType ?? "", sFileName ?? "").Select(row => (byte[])row[0]).FirstOrDefault();
            }
        }

        /// <summary>
        /// The newest program version in cab/, or "" when there is none.
        /// </summary>
        public string GetLatestVersion()
        {
            string sCab = LatestCab();
            return (sCab == null) ? "" : Path.GetFileNameWithoutExtension(sCab);
        }

        public bool CopyLatestCab(string sFileName)
        {
            string sCab = LatestCab();
            if (sCab != null)
            {
                File.Copy(sCab, sFileName, true);
            }
            return sCab != null;
        }

        private string LatestCab()
        {
            string sDir = Path.Combine(m_sFolder, "cab");
            return Directory.Exists(sDir) ? Directory.GetFiles(sDir, "*.cab").OrderBy(s => s, StringComparer.Ordinal).LastOrDefault() : null;
        }

        public string GetWorkFile(string sOperationId)
        {
            return Path.Combine(m_sFolder, "work", sOperationId);
        }

        /// <summary>
        /// Keeps a received file under its device name in the company's uploads folder (or the data
        /// folder's when no company) and returns where.
        /// </summary>
        public string KeepUpload(CompanyData company, string sReceivedFile, string sDeviceFileName)
        {
            string sName = sDeviceFileName ?? "upload";
            string sDir = Path.Combine((company == null) ? m_sFolder : company.Folder, "uploads");
            Directory.CreateDirectory(sDir);
            string sKept = Path.Combine(sDir, sName.Substring(sName.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
            File.Copy(sReceivedFile, sKept, true);
            return sKept;
        }

        /// <summary>
        /// Builds a device database: the schema, then the company's rows in the filter's sites (sites,
        /// their locations, the assets there and the rows about those assets) and all other rows.
        /// Pictures go without their bytes, passwords encrypted.
        /// </summary>
        public void BuildDeviceDatabase(CompanyData company, string sFilterName, string sFileName)
        {
            FilterData filter = company.Filters.Find(f => f.Name == sFilterName);
            if (filter == null)
            {
                throw new InvalidOperationException(String.Format("There is no filter '{0}'.", sFilterName));
            }

            lock (company)
            using (SqliteConnection cn = Open(sFileName))
            {
                Execute(cn, Schema);
                Execute(cn, "ATTACH DATABASE @p0 AS m", company.MasterDb);
                Execute(cn, "CREATE TEMP TABLE filter_sites (site_id INT)");
                if (filter.Sites == null)
                {
                    Execute(cn, "INSERT INTO filter_sites SELECT site_id FROM m.sites");
                }
                foreach (int nSite in filter.Sites ?? new List<int>())
                {
                    Execute(cn, "INSERT INTO filter_sites VALUES (@p0)", nSite);
                }

                string sTables = "SELECT name FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' " +
                    "ORDER BY CASE name WHEN 'sites' THEN 0 WHEN 'locations' THEN 1 WHEN 'assets' THEN 2 ELSE 3 END";
                foreach (string sTable in Query(cn, sTables).Select(row => (string)row[0]).ToList())
                {
                    List<string> listColumns = Columns(cn, sTable).Keys.ToList();
                    string sWhere = "";
                    if (sTable == "sites" || sTable == "locations")
                    {
                        sWhere = " WHERE site_id IN (SELECT site_id FROM filter_sites)";
                    }
                    else if (sTable == "assets")
                    {
                        sWhere = " WHERE location_id IN (SELECT location_id FROM main.locations)";
                    }
                    else if (listColumns.Contains("asset_id"))
                    {
                        sWhere = " WHERE asset_id IN (SELECT asset_id FROM main.assets)";
                    }
                    string sColumns = "[" + String.Join("], [", listColumns.ToArray()) + "]";
                    Execute(cn, String.Format("INSERT INTO main.[{0}] ({1}) SELECT {1} FROM m.[{0}]{2}", sTable, sColumns, sWhere));
                }

                Execute(cn, "UPDATE asset_picture SET picture = NULL");
                foreach (object[] row in Query(cn, "SELECT user_id, password FROM users").ToList())
                {
                    Execute(cn, "UPDATE users SET password = @p0 WHERE user_id = @p1", PelmeviaCrypt.Encrypt(Convert.ToString(row[1])), row[0]);
                }
                Execute(cn, "UPDATE parms SET sync_date = @p0", DateTime.Now);
                Execute(cn, "DETACH DATABASE m");
            }
        }

        /// <summary>
        /// Applies an upload snapshot to the company's data. Each row is written into its table (new and
        /// edited assets come as asset_edit_history rows), negative ids of new rows become server ids
        /// (found again by guid), and transactions move, check out, check in, audit or dispose assets.
        /// </summary>
        public void ApplyUpload(CompanyData company, string sSnapshotFile)
        {
            XElement xSnapshot = XElement.Load(sSnapshotFile);
            Dictionary<string, string> dictGuids = new Dictionary<string, string>();
            foreach (XElement xTable in xSnapshot.Element("MappingGuids").Elements())
            {
                foreach (XElement xMapping in xTable.Elements("mapping"))
                {
                    dictGuids[xTable.Name.LocalName + ":" + (string)xMapping.Element("id")] = (string)xMapping.Element("guid");
                }
            }

            lock (company)
            using (SqliteConnection cn = Open(company.MasterDb))
            using (SqliteTransaction tran = cn.BeginTransaction())
            {
                Dictionary<string, string[]> dictIdTables = IdTables(cn);
                Dictionary<string, int> dictNewIds = new Dictionary<string, int>();
                foreach (XElement xRow in xSnapshot.Element("NewDataSet").Elements())
                {
                    string sTable = xRow.Name.LocalName.Substring("sdf_".Length);
                    if (sTable == "asset_edit_history")
                    {
                        sTable = "assets";
                    }
                    Dictionary<string, string> dictTypes = Columns(cn, sTable);
                    if (dictTypes.Count == 0)
                    {
                        continue; // a table the server does not keep
                    }
                    Dictionary<string, object> dictValues = new Dictionary<string, object>();
                    foreach (XElement xColumn in xRow.Elements())
                    {
                        string sColumn = xColumn.Name.LocalName;
                        if (!dictTypes.ContainsKey(sColumn))
                        {
                            continue;
                        }
                        object oValue = ToValue(dictTypes[sColumn], xColumn.Value);
                        string[] idTable;
                        if (oValue is int && (int)oValue < 0 && dictIdTables.TryGetValue(sColumn, out idTable))
                        {
                            string sGuid = null;
                            if (idTable[0] == sTable)
                            {
                                sGuid = (string)xRow.Element("guid");
                            }
                            else
                            {
                                dictGuids.TryGetValue(idTable[0] + ":" + oValue, out sGuid);
                            }
                            oValue = ServerId(cn, idTable[0], idTable[1], (int)oValue, sGuid, dictNewIds);
                        }
                        dictValues[sColumn] = oValue;
                    }
                    if (dictTypes.ContainsKey("sync_status"))
                    {
                        dictValues["sync_status"] = 0;
                    }

                    List<string> listColumns = dictValues.Keys.ToList();
                    Execute(cn, String.Format("INSERT OR REPLACE INTO [{0}] ([{1}]) VALUES ({2})", sTable, String.Join("], [", listColumns.ToArray()),
                        String.Join(", ", listColumns.Select((s, i) => "@p" + i).ToArray())), dictValues.Values.ToArray());
                    if (sTable == "trans")
                    {
                        ApplyTransaction(cn, dictValues);
                    }
                }
                tran.Commit();
            }
        }

        private static void ApplyTransaction(SqliteConnection cn, Dictionary<string, object> dictValues)
        {
            Func<string, object> value = s => dictValues.ContainsKey(s) ? dictValues[s] : null;
            object oAsset = value("asset_id");
            switch (Convert.ToInt32(value("trans_type")))
            {
                case 150:
                    Execute(cn, "DELETE FROM assets WHERE asset_id = @p0", oAsset);
                    break;
                case 250:
                    Execute(cn, "UPDATE assets SET location_id = @p0 WHERE asset_id = @p1", value("location_id"), oAsset);
                    break;
                case 300:
                    Execute(cn, "UPDATE assets SET location_id = @p0, customer_id = 0, employee_id = 0 WHERE asset_id = @p1", value("location_id"), oAsset);
                    break;
                case 350:
                    Execute(cn, "UPDATE assets SET customer_id = @p0, employee_id = @p1 WHERE asset_id = @p2", value("customer_id") ?? 0, value("employee_id") ?? 0, oAsset);
                    break;
                case 550:
                case 551:
                    // customer_id 1 marks an audit where the user moved the asset to the audited location
                    Execute(cn, "UPDATE assets SET audit_ind = '1', last_audit_date = @p0, location_id = CASE WHEN @p1 = 1 THEN @p2 ELSE location_id END WHERE asset_id = @p3",
                        value("trans_date"), value("customer_id") ?? 0, value("location_id"), oAsset);
                    break;
            }
        }

        /// <summary>
        /// The server id of a row the device numbered negatively: the same row found by guid, or a new id.
        /// </summary>
        private static int ServerId(SqliteConnection cn, string sTable, string sKey, int nDeviceId, string sGuid, Dictionary<string, int> dictNewIds)
        {
            string sMapKey = sTable + ":" + nDeviceId;
            int nId;
            if (!dictNewIds.TryGetValue(sMapKey, out nId))
            {
                object oFound = (sGuid != null && Columns(cn, sTable).ContainsKey("guid"))
                    ? Query(cn, String.Format("SELECT [{0}] FROM [{1}] WHERE guid = @p0", sKey, sTable), sGuid).Select(row => row[0]).FirstOrDefault()
                    : null;
                if (oFound != null)
                {
                    nId = Convert.ToInt32(oFound);
                }
                else
                {
                    int nMax = Convert.ToInt32(Query(cn, String.Format("SELECT IFNULL(MAX([{0}]), 0) FROM [{1}]", sKey, sTable)).First()[0]);
                    nId = Math.Max(nMax, dictNewIds.Where(kv => kv.Key.StartsWith(sTable + ":")).Select(kv => kv.Value).DefaultIfEmpty(0).Max()) + 1;
                }
                dictNewIds[sMapKey] = nId;
            }
            return nId;
        }

        /// <summary>
        /// Id column name to {table, key column}: the single-column keys of the tables, and the
        /// columns that refer to another table's key under another name.
        /// </summary>
        private static Dictionary<string, string[]> IdTables(SqliteConnection cn)
        {
            Dictionary<string, string[]> dictIdTables = new Dictionary<string, string[]>();
            foreach (object[] table in Query(cn, "SELECT name FROM sqlite_master WHERE type = 'table'").ToList())
            {
                foreach (object[] column in Query(cn, String.Format("PRAGMA table_info([{0}])", table[0])).ToList())
                {
                    string sColumn = (string)column[1];
                    if (Convert.ToInt32(column[5]) > 0 && sColumn.EndsWith("_id") && !dictIdTables.ContainsKey(sColumn))
                    {
                        dictIdTables[sColumn] = new string[] { (string)table[0], sColumn };
                    }
                }
            }
            dictIdTables["other_location_id"] = new string[] { "locations", "location_id" };
            dictIdTables["parent_id"] = new string[] { "assets", "asset_id" };
            dictIdTables["note_id"] = dictIdTables["maint_note_id"] = dictIdTables["schedule_note_id"] = new string[] { "notes", "note_id" };
            return dictIdTables;
        }

        /// <summary>
        /// Column name to declared type, in table order.
        /// </summary>
        private static Dictionary<string, string> Columns(SqliteConnection cn, string sTable)
        {
            Dictionary<string, string> dictTypes = new Dictionary<string, string>();
            foreach (object[] column in Query(cn, String.Format("PRAGMA table_info([{0}])", sTable)))
            {
                dictTypes[(string)column[1]] = ((string)column[2]).ToUpperInvariant();
            }
            return dictTypes;
        }

        /// <summary>
        /// A value of the upload XML (dates MM/dd/yyyy HH:mm:ss, binary as base64, decimals with the
        /// device's separator) as the column's type.
        /// </summary>
        private static object ToValue(string sType, string sText)
        {
            if (sType.StartsWith("INT"))
            {
                return int.Parse(sText, CultureInfo.InvariantCulture);
            }
            if (sType.StartsWith("NUMERIC"))
            {
                return decimal.Parse(sText.Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            if (sType == "BIT")
            {
                return sText == "1" || sText.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            if (sType == "DATETIME")
            {
                DateTime dt;
                return DateTime.TryParseExact(sText, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                    ? dt : DateTime.Parse(sText, CultureInfo.InvariantCulture);
            }
            if (sType == "IMAGE")
            {
                return Convert.FromBase64String(sText);
            }
            return sText;
        }

        private static SqliteConnection Open(string sFileName)
        {
            SqliteConnection cn = new SqliteConnection("Data Source=" + sFileName);
            cn.Open();
            return cn;
        }

        private static SqliteCommand Command(SqliteConnection cn, string sSql, object[] aArgs)
        {
            SqliteCommand cmd = new SqliteCommand(sSql, cn);
            for (int i = 0; i < aArgs.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, aArgs[i] ?? DBNull.Value);
            }
            return cmd;
        }

        private static void Execute(SqliteConnection cn, string sSql, params object[] aArgs)
        {
            using (SqliteCommand cmd = Command(cn, sSql, aArgs))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static IEnumerable<object[]> Query(SqliteConnection cn, string sSql, params object[] aArgs)
        {
            using (SqliteCommand cmd = Command(cn, sSql, aArgs))
            using (SqliteDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    object[] row = new object[dr.FieldCount];
                    dr.GetValues(row);
                    yield return row.Select(o => (o == DBNull.Value) ? null : o).ToArray();
                }
            }
        }
    }
}
