using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds and runs a SELECT: columns, tables (or join text), criteria, grouping and order.
    /// </summary>
    public class WtSqlSelect : WtSqlStatement
    {
        private readonly List<string> m_alColumns = new List<string>();
        private readonly List<string> m_alTables = new List<string>();
        private string m_sGroupBy;
        private string m_sOrderBy;

        /// <summary>SELECT DISTINCT when true.</summary>
        public bool Distinct { get; set; }

        /// <summary>Limits the rows returned (TOP n) when above 0.</summary>
        public int MaxRows { get; set; }

        /// <summary>A column or expression such as "c.description as condition_desc".</summary>
        public void AddSelectColumn(string sColumn)
        {
            m_alColumns.Add(sColumn);
        }

        /// <summary>A table name or a whole join clause.</summary>
        public void AddFromTable(string sTable)
        {
            m_alTables.Add(sTable);
        }

        public void AddFromTable(string sTable, string sAlias)
        {
            m_alTables.Add(sTable + " " + sAlias);
        }

        public void SetGroupBy(string sGroupBy)
        {
            m_sGroupBy = sGroupBy;
        }

        public void SetOrderBy(string sOrderBy)
        {
            m_sOrderBy = sOrderBy;
        }

        /// <summary>Runs on WtDbConnectionMgr's default connection.</summary>
        public WtSqlResults ExecuteSql()
        {
            return WtDbConnectionMgr.ExecuteSql(this);
        }

        public WtSqlResults ExecuteSql(SqlCeConnection cn)
        {
            return ExecuteSql(cn, null);
        }

        public WtSqlResults ExecuteSql(SqlCeConnection cn, SqlCeTransaction tran)
        {
            return WtDbConnectionMgr.ExecuteSql(cn, tran, this);
        }

        public override string ToSqlString()
        {
            string sSql = "SELECT " + (Distinct ? "DISTINCT " : "") + (MaxRows > 0 ? "TOP " + MaxRows + " " : "")
                + (m_alColumns.Count == 0 ? WtSqlConstants.SELECT_ALL : string.Join(", ", m_alColumns.ToArray()))
                + " FROM " + string.Join(", ", m_alTables.ToArray()) + WhereClause();
            if (!string.IsNullOrEmpty(m_sGroupBy))
                sSql += " GROUP BY " + m_sGroupBy;
            if (!string.IsNullOrEmpty(m_sOrderBy))
                sSql += " ORDER BY " + m_sOrderBy;
            return sSql;
        }
    }
}
