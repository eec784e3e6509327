// Stand-in for System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact) over Mono.Data.Sqlite.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : IDisposable
    {
        private SqlCeConnection m_conn;

        internal SqlCeTransaction(SqlCeConnection conn)
        {
            m_conn = conn;
        }

        public void Commit()
        {
            End("COMMIT");
        }

        public void Rollback()
        {
            End("ROLLBACK");
        }

        /// <summary>
        /// A transaction disposed without Commit is rolled back.
        /// </summary>
        public void Dispose()
        {
            End("ROLLBACK");
        }

        private void End(string sSql)
        {
            // Only the connection's open transaction has work to end; a finished one does nothing.
            if (m_conn != null && m_conn.m_tranOpen == this)
            {
                m_conn.m_tranOpen = null;
                SqlCeCommand.Run(m_conn, sSql);
            }
            m_conn = null;
        }
    }
}
