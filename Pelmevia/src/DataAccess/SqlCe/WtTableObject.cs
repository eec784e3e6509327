using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Base of the Generated row classes: one row of one table. The constructor of a row class
    /// registers the table and its columns; the properties read and write the field values by
    /// column name. Key fields (AddKeyField) that hold a value select the row(s) for Retrieve,
    /// Update and Delete; with no key set, all rows match. Insert and Update write only the fields
    /// that were set or retrieved.
    /// </summary>
    public class WtTableObject
    {
        /// <summary>Column kinds of WtNotes and WtGrantAsset.</summary>
        public enum WtDataType
        {
            TEXT = 0,
            INT = 1,
            dtNumber = 1,
            DATETIME = 3
        }

        /// <summary>Column kinds of WtDisposeReason, WtItem and WtLabel.</summary>
        public const int eString = 0;
        public const int eNumeric = 1;

        private string m_sTableName;
        private readonly List<string> m_alFields = new List<string>();
        private readonly List<string> m_alKeys = new List<string>();
        private readonly Dictionary<string, object> m_htValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// true: Retrieve throws when no row matches. false (the default): it returns false, which
        /// callers such as WtMaintenanceTypeRules.Update and WtScheduleRules.AddNew take as "not
        /// there yet" before they insert.
        /// </summary>
        public bool ShouldThrowRetrieveError { get; set; }

        protected void SetTableName(string sTableName)
        {
            m_sTableName = sTableName;
        }

        /// <summary>
        /// The device tables take their keys from the caller. A column the database fills itself
        /// is left out of Insert anyway as long as no value is set for it.
        /// </summary>
        protected void SetIdentity(bool bIdentity)
        {
        }

        /// <summary>
        /// Registers a column. The kind (0 string, 1 int, 2 decimal, 3 date-time, 5 blob) is
        /// informational: values are converted when read, by the accessor used.
        /// </summary>
        protected void AddField(string sColumn, int nKind, bool bFlag)
        {
            m_alFields.Add(sColumn);
        }

        protected void AddField(string sColumn, WtPiColInfo.enKind kind, bool bFlag)
        {
            AddField(sColumn, (int)kind, bFlag);
        }

        protected void AddField(string sColumn, WtSqlValue.enmType kind, bool bFlag)
        {
            AddField(sColumn, (int)kind, bFlag);
        }

        protected void AddField(string sColumn, enumPelmeviaType kind, bool bFlag)
        {
            AddField(sColumn, (int)kind, bFlag);
        }

        protected void AddField(string sColumn, arrFieldDataType kind, bool bFlag)
        {
            AddField(sColumn, (int)kind, bFlag);
        }

        protected void AddField(string sColumn, WtDataType kind, bool bFlag)
        {
            AddField(sColumn, (int)kind, bFlag);
        }

        /// <summary>
        /// Makes a column a key: its value selects the row for Retrieve, Update and Delete.
        /// </summary>
        public void AddKeyField(string sColumn)
        {
            if (!m_alKeys.Contains(sColumn))
                m_alKeys.Add(sColumn);
        }

        public void ClearKeys()
        {
            m_alKeys.Clear();
        }

        protected void SetFieldValue(string sColumn, object value)
        {
            m_htValues[sColumn] = value;
        }

        protected int GetFieldValueAsInt(string sColumn)
        {
            return WtSqlResults.ToInt(GetFieldValue(sColumn));
        }

        protected string GetFieldValueAsString(string sColumn)
        {
            return WtSqlResults.ToString(GetFieldValue(sColumn));
        }

        protected DateTime GetFieldValueAsDateTime(string sColumn)
        {
            return WtSqlResults.ToDateTime(GetFieldValue(sColumn));
        }

        protected decimal GetFieldValueAsDecimal(string sColumn)
        {
            return WtSqlResults.ToDecimal(GetFieldValue(sColumn));
        }

        protected bool GetFieldValueAsBool(string sColumn)
        {
            return WtSqlResults.ToBool(GetFieldValue(sColumn));
        }

        protected byte[] GetFieldValueAsByteArray(string sColumn)
        {
            return (byte[])GetFieldValue(sColumn);
        }

        /// <summary>
        /// Copies the field values into target (which keeps its own table, fields and keys).
        /// </summary>
        protected void CopyFields(WtTableObject target)
        {
            foreach (KeyValuePair<string, object> pair in m_htValues)
                target.m_htValues[pair.Key] = pair.Value;
        }

        /// <summary>
        /// SELECT of the registered columns, limited by the key fields that hold a value.
        /// </summary>
        public WtSqlSelect GetRetrieveSql()
        {
            WtSqlSelect sql = new WtSqlSelect();
            sql.AddFromTable(m_sTableName);
            foreach (string sColumn in m_alFields)
                sql.AddSelectColumn(Quote(sColumn));
            AddKeyCriteria(sql);
            return sql;
        }

        /// <summary>
        /// Fills the registered fields from row nRow of the results.
        /// </summary>
        public void Populate(WtSqlResults sqlResults, int nRow)
        {
            foreach (string sColumn in m_alFields)
            {
                int nColumn = sqlResults.ColumnIndex(sColumn);
                if (nColumn >= 0)
                    m_htValues[sColumn] = sqlResults.GetValue(nColumn, nRow);
            }
        }

        /// <summary>Retrieve on WtDbConnectionMgr's default connection.</summary>
        public bool Retrieve()
        {
            return Retrieve(WtDbConnectionMgr.DefaultConnection, null);
        }

        public bool Retrieve(SqlCeConnection cn)
        {
            return Retrieve(cn, null);
        }

        /// <summary>
        /// Loads the first row the key fields select into this object; true when there was one.
        /// </summary>
        public bool Retrieve(SqlCeConnection cn, SqlCeTransaction tran)
        {
            WtSqlResults sqlResults = GetRetrieveSql().ExecuteSql(cn, tran);
            if (sqlResults.RowCount == 0)
            {
                if (ShouldThrowRetrieveError)
                    throw new Exception("No row of " + m_sTableName + " matches the key fields.");
                return false;
            }
            Populate(sqlResults, 0);
            return true;
        }

        public void Insert(SqlCeConnection cn)
        {
            Insert(cn, null);
        }

        public void Insert(SqlCeConnection cn, SqlCeTransaction tran)
        {
            WtSqlInsert sql = new WtSqlInsert();
            sql.SetTableName(m_sTableName);
            foreach (string sColumn in m_alFields)
            {
                if (m_htValues.ContainsKey(sColumn))
                    sql.AddColumnValue(Quote(sColumn), m_htValues[sColumn]);
            }
            WtDbConnectionMgr.ExecuteSql(cn, tran, sql);
        }

        /// <summary>
        /// Writes the set fields other than the keys to the row(s) the key fields select.
        /// </summary>
        public void Update(SqlCeConnection cn, SqlCeTransaction tran)
        {
            WtSqlUpdate sql = new WtSqlUpdate();
            sql.SetTableName(m_sTableName);
            bool bAny = false;
            foreach (string sColumn in m_alFields)
            {
                if (m_htValues.ContainsKey(sColumn) && !m_alKeys.Contains(sColumn))
                {
                    sql.AddColumnValue(Quote(sColumn), m_htValues[sColumn]);
                    bAny = true;
                }
            }
            AddKeyCriteria(sql);
            if (bAny)
                sql.ExecuteSql(cn, tran);
        }

        /// <summary>Delete on WtDbConnectionMgr's default connection.</summary>
        public void Delete()
        {
            Delete(WtDbConnectionMgr.DefaultConnection, null);
        }

        public void Delete(SqlCeConnection cn, SqlCeTransaction tran)
        {
            WtSqlDelete sql = new WtSqlDelete();
            sql.SetTableName(m_sTableName);
            AddKeyCriteria(sql);
            sql.ExecuteSql(cn, tran);
        }

        private object GetFieldValue(string sColumn)
        {
            object value;
            m_htValues.TryGetValue(sColumn, out value);
            return value;
        }

        private void AddKeyCriteria(WtSqlStatement sql)
        {
            foreach (string sColumn in m_alKeys)
            {
                if (m_htValues.ContainsKey(sColumn))
                    sql.AddWhereCriteria(Quote(sColumn), WtSqlConstants.COMPARE_EQUALS, m_htValues[sColumn]);
            }
        }

        /// <summary>
        /// Column names such as "order" and "default" are reserved words, so they are bracketed.
        /// </summary>
        private static string Quote(string sColumn)
        {
            return "[" + sColumn + "]";
        }
    }
}
