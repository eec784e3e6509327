using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Base of the SQL statement builders. Values given to a statement are not written into the
    /// SQL text: each becomes a parameter (@p0, @p1, ...) that GetParmList returns.
    /// </summary>
    public abstract class WtSqlStatement
    {
        protected string m_sTableName;
        private readonly List<string> m_alWhere = new List<string>();
        private readonly List<SqlCeParameter> m_alParms = new List<SqlCeParameter>();

        public void SetTableName(string sTableName)
        {
            m_sTableName = sTableName;
        }

        /// <summary>
        /// Adds a raw SQL predicate; all criteria are joined with AND.
        /// </summary>
        public void AddWhereCriteria(string sCriteria)
        {
            m_alWhere.Add(sCriteria);
        }

        /// <summary>
        /// Adds "column operator value" with the value as a parameter.
        /// </summary>
        public void AddWhereCriteria(string sColumn, string sOperator, object value)
        {
            AddWhereCriteria(sColumn, sOperator, value, true);
        }

        /// <summary>
        /// bIsValue false: the value is SQL text (a column or a "(1,2,3)" list). A collection value
        /// gives an IN list "(a, b)": of parameters, or with bIsValue false of the values written
        /// out (so a sub-select built from it keeps them); an empty collection gives "()".
        /// </summary>
        public void AddWhereCriteria(string sColumn, string sOperator, object value, bool bIsValue)
        {
            string sValue;
            if (value is ICollection && !(value is byte[]))
            {
                List<string> alItems = new List<string>();
                foreach (object item in (ICollection)value)
                    alItems.Add(bIsValue ? AddParm(item) : Convert.ToString(item));
                sValue = "(" + string.Join(", ", alItems.ToArray()) + ")";
            }
            else
            {
                sValue = bIsValue ? AddParm(value) : Convert.ToString(value);
            }
            m_alWhere.Add(sColumn + " " + sOperator.Trim() + " " + sValue);
        }

        /// <summary>
        /// The parameters of ToSqlString, for WtDbConnectionMgr.ExecuteSqlWithParameters.
        /// </summary>
        public List<SqlCeParameter> GetParmList()
        {
            return m_alParms;
        }

        public abstract string ToSqlString();

        /// <summary>
        /// Adds a parameter and returns its name. Enum values are written as their number.
        /// </summary>
        protected string AddParm(object value)
        {
            string sName = "@p" + m_alParms.Count;
            if (value is Enum)
                value = Convert.ToInt32(value);
            m_alParms.Add(new SqlCeParameter(sName, value ?? DBNull.Value));
            return sName;
        }

        /// <summary>
        /// A column value: an unset date (DateTime.MinValue) is stored as NULL.
        /// </summary>
        protected string AddColumnParm(object value)
        {
            return AddParm(value is DateTime && (DateTime)value == DateTime.MinValue ? null : value);
        }

        protected string WhereClause()
        {
            return m_alWhere.Count == 0 ? "" : " WHERE " + string.Join(" AND ", m_alWhere.ToArray());
        }

        protected void Execute(SqlCeConnection cn, SqlCeTransaction tran)
        {
            WtDbConnectionMgr.ExecuteSqlWithParameters(cn, tran, ToSqlString(), GetParmList());
        }
    }
}
