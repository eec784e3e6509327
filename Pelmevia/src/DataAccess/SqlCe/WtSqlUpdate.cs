using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds an UPDATE of the columns given, limited by the where criteria.
    /// </summary>
    public class WtSqlUpdate : WtSqlStatement
    {
        private readonly List<string> m_alSet = new List<string>();

        public void AddColumnValue(string sColumn, object value)
        {
            AddColumnValue(sColumn, value, true);
        }

        /// <summary>
        /// bIsValue false: the value is SQL text, e.g. ("picture", "NULL", false).
        /// </summary>
        public void AddColumnValue(string sColumn, object value, bool bIsValue)
        {
            m_alSet.Add(sColumn + " = " + (bIsValue ? AddColumnParm(value) : value.ToString()));
        }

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
            return "UPDATE " + m_sTableName + " SET " + string.Join(", ", m_alSet.ToArray()) + WhereClause();
        }
    }
}
