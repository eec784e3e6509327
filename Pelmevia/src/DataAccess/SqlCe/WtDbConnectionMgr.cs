using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Opens the device database and runs statements. The connection GetSqlCeConnection returns
    /// is also the default connection of the forms that take none, so every statement goes
    /// through one connection and sees its open transaction.
    /// </summary>
    public static class WtDbConnectionMgr
    {
        private static string m_sConnectionString;
        private static SqlCeConnection m_cnDefault;

        /// <summary>
        /// "Data source=&lt;file&gt;;Password=", assigned before GetSqlCeConnection.
        /// </summary>
        public static string ConnectionString
        {
            set { m_sConnectionString = value; }
        }

        /// <summary>
        /// Opens a connection with ConnectionString and makes it the default connection.
        /// </summary>
        public static SqlCeConnection GetSqlCeConnection()
        {
            SqlCeConnection cn = new SqlCeConnection(m_sConnectionString);
            cn.Open();
            m_cnDefault = cn;
            return cn;
        }

        /// <summary>
        /// The default connection, opened again if it was closed.
        /// </summary>
        internal static SqlCeConnection DefaultConnection
        {
            get
            {
                if (m_cnDefault == null)
                    return GetSqlCeConnection();
                if (m_cnDefault.State != ConnectionState.Open)
                    m_cnDefault.Open();
                return m_cnDefault;
            }
        }

        /// <summary>Runs a select on the default connection.</summary>
        public static WtSqlResults ExecuteSql(WtSqlSelect sql)
        {
            return ExecuteSql(DefaultConnection, null, sql);
        }

        public static WtSqlResults ExecuteSql(SqlCeConnection cn, SqlCeTransaction tran, WtSqlSelect sql)
        {
            using (SqlCeCommand cmd = CreateCommand(cn, tran, sql.ToSqlString(), sql.GetParmList()))
            using (SqlCeDataReader dr = cmd.ExecuteReader())
            {
                return new WtSqlResults(dr);
            }
        }

        public static void ExecuteSql(SqlCeConnection cn, SqlCeTransaction tran, WtSqlInsert sql)
        {
            ExecuteSqlWithParameters(cn, tran, sql.ToSqlString(), sql.GetParmList());
        }

        /// <summary>
        /// Runs an insert, update or delete with the parameters of its builder's GetParmList.
        /// </summary>
        public static int ExecuteSqlWithParameters(SqlCeConnection cn, SqlCeTransaction tran, string sSql, List<SqlCeParameter> alParms)
        {
            using (SqlCeCommand cmd = CreateCommand(cn, tran, sSql, alParms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqlCeCommand CreateCommand(SqlCeConnection cn, SqlCeTransaction tran, string sSql, List<SqlCeParameter> alParms)
        {
            SqlCeCommand cmd = new SqlCeCommand(sSql, cn, tran);
            cmd.Parameters.AddRange(alParms);
            return cmd;
        }
    }
}
