// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact) over Mono.Data.Sqlite:
// the device database is an SQLite file. Accepts the "Data source=<path>;Password=" string.
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        private readonly string m_sPath;
        internal readonly SqliteConnection m_cn;
        // The transaction running on this connection; every statement runs inside it.
        internal SqlCeTransaction m_tranOpen;

        public SqlCeConnection(string sConnectionString)
        {
            foreach (string sPart in sConnectionString.Split(';'))
            {
                int nEq = sPart.IndexOf('=');
                if (nEq > 0 && sPart.Substring(0, nEq).Trim().Equals("Data source", StringComparison.OrdinalIgnoreCase))
                    m_sPath = sPart.Substring(nEq + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
            }
            m_cn = new SqliteConnection("Data Source=" + m_sPath + ";Version=3;FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return m_cn.State; }
        }

        public void Open()
        {
            // SQL Server Compact refuses a missing database file; SetupDatabaseConnection relies on it.
            if (!File.Exists(m_sPath))
                throw new SqlCeException("The database file cannot be found. [ Data Source = " + m_sPath + " ]", null);
            try
            {
                m_cn.Open();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public void Close()
        {
            EndOpenTransaction();
            m_cn.Close();
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// SQLite serialises writers, so every isolation level (RepeatableRead too) is granted.
        /// </summary>
        public SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            EndOpenTransaction();
            SqlCeCommand.Run(this, "BEGIN");
            m_tranOpen = new SqlCeTransaction(this);
            return m_tranOpen;
        }

        /// <summary>
        /// A transaction still open here was left without Commit or Rollback. Statements run with
        /// no transaction since then would have been committed on their own on the device, so its
        /// work is kept and the later transaction starts fresh instead of nesting in it.
        /// </summary>
        private void EndOpenTransaction()
        {
            if (m_tranOpen != null)
                m_tranOpen.Commit();
        }
    }
}
