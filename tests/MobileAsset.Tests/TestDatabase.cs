using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Runtime.CompilerServices;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

// The program keeps its database connection in statics (WtPpcUtility.cn, WtDbConnectionMgr), so
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MobileAsset.Tests
{
    /// <summary>
    /// Makes a fresh, empty device database from the shipped schema script.
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Creates the database in a new temporary folder, opens it as the program does
        /// (WtDbConnectionMgr.ConnectionString, then GetSqlCeConnection into WtPpcUtility.cn, which
        /// is also the default connection) and returns the file's path.
        /// </summary>
        public static string Create()
        {
            if (WtPpcUtility.cn != null)
                WtPpcUtility.cn.Close();
            string sDir = Path.Combine(Path.GetTempPath(), "MobileAssetTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            string sPath = Path.Combine(sDir, "MobileAsset.sdf");
            File.WriteAllBytes(sPath, new byte[0]);

            WtDbConnectionMgr.ConnectionString = "Data source=" + sPath + ";Password=";
            WtPpcUtility.cn = WtDbConnectionMgr.GetSqlCeConnection();
            using (SqlCeCommand cmd = new SqlCeCommand(File.ReadAllText(SchemaScript()), WtPpcUtility.cn))
                cmd.ExecuteNonQuery();
            // No default site is left over from an earlier test's database.
            WtPpcUtility.LoadDefaultSite();
            return sPath;
        }

        /// <summary>
        /// Pelmevia/src/Database/MobileAsset.sql, found upwards from the test binaries or from
        /// this source file.
        /// </summary>
        public static string SchemaScript([CallerFilePath] string sSourceFile = "")
        {
            foreach (string sStart in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(sSourceFile) })
            {
                for (DirectoryInfo dir = new DirectoryInfo(sStart); dir != null; dir = dir.Parent)
                {
                    string sScript = Path.Combine(dir.FullName, "Pelmevia", "src", "Database", "MobileAsset.sql");
                    if (File.Exists(sScript))
                        return sScript;
                }
            }
            throw new FileNotFoundException("MobileAsset.sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
