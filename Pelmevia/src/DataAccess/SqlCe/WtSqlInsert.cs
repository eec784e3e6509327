/*
 * Column names and parameter names go into two parallel lists that ToSqlString joins; the values
 * themselves go into the base class's parameter list in the same order. ToSqlString and
 * GetParmList must therefore come from the same instance.
 */
using System.Collections.Generic;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds an INSERT of the columns given; every value is a parameter.
    /// </summary>
    public class WtSqlInsert : WtSqlStatement
    {
        private readonly List<string> m_alColumns = new List<string>();
        private readonly List<string> m_alValues = new List<string>();

        public void AddColumnValue(string sColumn, object value)
        {
            m_alColumns.Add(sColumn);
            // AddColumnParm turns a DateTime.MinValue into a NULL parameter; only the parameter's
            // name goes into the VALUES list.
            m_alValues.Add(AddColumnParm(value));
        }

        public void AddBinaryColumnValue(string sColumn, byte[] value)
        {
            AddColumnValue(sColumn, value);
        }

        /// <summary>Runs on WtDbConnectionMgr's default connection.</summary>
        public void ExecuteSql()
        {
            Execute(WtDbConnectionMgr.DefaultConnection, null);
        }

        public override string ToSqlString()
        {
            // Example: a fresh insert on table t with [a] then [b] added gives "INSERT INTO t
            // ([a], [b]) VALUES (@p0, @p1)".
            return "INSERT INTO " + m_sTableName + " (" + string.Join(", ", m_alColumns.ToArray())
                + ") VALUES (" + string.Join(", ", m_alValues.ToArray()) + ")";
        }
    }
}
