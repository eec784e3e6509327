// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact) over Mono.Data.Sqlite.
// Rewrites the SQL Server Compact dialect the program sends into SQLite SQL.
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        // SQL Server Compact's catalogue views, built from SQLite's own catalogue.
        private const string COLUMNS_VIEW = "(SELECT m.name AS table_name, p.name AS column_name"
            + " FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table')";
        private const string INDEXES_VIEW = "(SELECT m.name AS table_name, p.name AS column_name,"
            + " CASE WHEN p.pk > 0 THEN 1 ELSE 0 END AS primary_key"
            + " FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table')";

        private readonly SqlCeParameterCollection m_parms = new SqlCeParameterCollection();

        public SqlCeCommand(string sCommandText, SqlCeConnection conn)
            : this(sCommandText, conn, null)
        {
        }

        /// <summary>
        /// Statements run inside the connection's open transaction, whichever is passed here.
        /// </summary>
        public SqlCeCommand(string sCommandText, SqlCeConnection conn, SqlCeTransaction tran)
        {
            CommandText = sCommandText;
            Connection = conn;
            Transaction = tran;
        }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public SqlCeParameterCollection Parameters
        {
            get { return m_parms; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Create())
                return Wrap(() => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Integer results come back as Int32, as SQL Server Compact's int.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Create())
                return SqlCeDataReader.ToInt32(Wrap(() => cmd.ExecuteScalar()));
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand cmd = Create();
            return new SqlCeDataReader(cmd, Wrap(() => cmd.ExecuteReader()));
        }

        public void Dispose()
        {
        }

        internal static void Run(SqlCeConnection conn, string sSql)
        {
            new SqlCeCommand(sSql, conn).ExecuteNonQuery();
        }

        private SqliteCommand Create()
        {
            SqliteCommand cmd = new SqliteCommand(Translate(CommandText), Connection.m_cn);
            foreach (SqlCeParameter parm in m_parms)
                cmd.Parameters.Add(new SqliteParameter(parm.ParameterName, parm.Value));
            return cmd;
        }

        private static T Wrap<T>(Func<T> run)
        {
            try
            {
                return run();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        /// <summary>
        /// Rewrites the SQL outside string literals: @@IDENTITY, TOP n, ISNULL, N'..' literals,
        /// information_schema.columns/indexes and datalength. A literal 'MM/dd/yyyy HH:mm:ss' becomes
        /// the stored 'yyyy-MM-dd HH:mm:ss', so it compares with a date column as a date, as in SQL
        /// Server Compact.
        /// </summary>
        internal static string Translate(string sSql)
        {
            StringBuilder sb = new StringBuilder();
            string sLimit = null;
            // Odd parts are the quoted literals, which stay as they are but for the date-time form.
            string[] parts = Regex.Split(sSql, "('(?:[^']|'')*')");
            for (int i = 0; i < parts.Length; i++)
            {
                string s = parts[i];
                if (i % 2 == 0)
                {
                    s = Regex.Replace(s, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
                    s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
                    s = Regex.Replace(s, @"\bdatalength\s*\(", "length(", RegexOptions.IgnoreCase);
                    s = Regex.Replace(s, @"\binformation_schema\.columns\b", COLUMNS_VIEW + " columns", RegexOptions.IgnoreCase);
                    s = Regex.Replace(s, @"\binformation_schema\.indexes\b", INDEXES_VIEW + " indexes", RegexOptions.IgnoreCase);
                    if (i + 1 < parts.Length)
                        s = Regex.Replace(s, @"(^|\W)N$", "$1");
                    Match m = Regex.Match(s, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s", RegexOptions.IgnoreCase);
                    if (i == 0 && m.Success)
                    {
                        sLimit = m.Groups[2].Value;
                        s = m.Groups[1].Value + s.Substring(m.Length);
                    }
                }
                else
                    s = Regex.Replace(s, @"^'(\d\d)/(\d\d)/(\d{4}) (\d\d:\d\d:\d\d)'$", "'$3-$1-$2 $4'");
                sb.Append(s);
            }
            if (sLimit != null)
                sb.Append(" LIMIT " + sLimit);
            return sb.ToString();
        }
    }
}
