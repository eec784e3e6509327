using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds a DELETE limited by the where criteria.
    /// </summary>
    public class WtSqlDelete : WtSqlStatement
    {
        /// <summary>Runs on WtDbConnectionMgr's default connection.</summary>
        public void ExecuteSql()
        {
            Execute(WtDbConnectionMgr.DefaultConnection, null);
        }

        public void ExecuteSql(SqlCeConnection cn, SqlCeTransaction tran)
        {
            Execute(cn, tran);
        }

        public override string ToSqlString()
        {
            return "DELETE FROM " + m_sTableName + WhereClause();
        }
    }
}
