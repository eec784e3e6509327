/*
 * Copies every row of a data reader into memory when it is constructed, so the reader can be
 * disposed straight after and rows can be read in any order. Named lookups go through ColumnIndex,
 * and the static To* converters then turn the stored objects into typed values. WtTableObject
 * reuses these converters, along with ColumnIndex and GetValue, for its own fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// The rows of a query, read completely when the query runs. Columns are found by position or
    /// by name (case-insensitive; "table.column" also finds "column"). NULL reads as 0, "",
    /// DateTime.MinValue, false or null.
    /// </summary>
    public class WtSqlResults
    {
        private readonly List<string> m_alNames = new List<string>();
        private readonly List<object[]> m_alRows = new List<object[]>();

        internal WtSqlResults(SqlCeDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
                m_alNames.Add(dr.GetName(i));
            while (dr.Read())
            {
                object[] row = new object[dr.FieldCount];
                for (int i = 0; i < row.Length; i++)
                    row[i] = dr.IsDBNull(i) ? null : dr[i];
                m_alRows.Add(row);
            }
        }

        public int RowCount
        {
            get { return m_alRows.Count; }
        }

        public int GetRowCount()
        {
            return m_alRows.Count;
        }

        public string GetValueAsString(string sColumn)
        {
            // This reads row 0, so it throws when the results have no rows, because the list index
            // is out of range.
            return GetValueAsString(sColumn, 0);
        }

        public string GetValueAsString(string sColumn, int nRow)
        {
            return ToString(GetValue(sColumn, nRow));
        }

        public string GetValueAsString(int nColumn, int nRow)
        {
            return ToString(GetValue(nColumn, nRow));
        }

        public int GetValueAsInt(string sColumn, int nRow)
        {
            return ToInt(GetValue(sColumn, nRow));
        }

        public int GetValueAsInt(int nColumn, int nRow)
        {
            return ToInt(GetValue(nColumn, nRow));
        }

        public DateTime GetValueAsDateTime(string sColumn, int nRow)
        {
            return ToDateTime(GetValue(sColumn, nRow));
        }

        public decimal GetValueAsDecimal(string sColumn, int nRow)
        {
            return ToDecimal(GetValue(sColumn, nRow));
        }

        public byte[] GetValueAsByteArray(string sColumn, int nRow)
        {
            // A NULL column gives null, while a column holding any other type throws
            // InvalidCastException.
            return (byte[])GetValue(sColumn, nRow);
        }

        /// <summary>
        /// The position of a named column, or -1 when the result has no such column.
        /// </summary>
        internal int ColumnIndex(string sColumn)
        {
            int nColumn = m_alNames.FindIndex(s => string.Equals(s, sColumn, StringComparison.OrdinalIgnoreCase));
            // Example: "a.description" is not found as written, so the part after the last dot,
            // "description", is looked up. That part has no dot, so the recursion stops after one
            // step. A name with no dot returns -1 directly.
            if (nColumn < 0 && sColumn.Contains("."))
                nColumn = ColumnIndex(sColumn.Substring(sColumn.LastIndexOf('.') + 1));
            return nColumn;
        }

        internal object GetValue(int nColumn, int nRow)
        {
            // There is no range check here: a position outside the columns or rows throws from the
            // list or array indexer.
            return m_alRows[nRow][nColumn];
        }

        private object GetValue(string sColumn, int nRow)
        {
            int nColumn = ColumnIndex(sColumn);
            // Unlike ColumnIndex, a missing name is an error here, so the typed getters never
            // quietly return a default for a misspelt column.
            if (nColumn < 0)
                throw new ArgumentException("Column '" + sColumn + "' is not in the results.");
            return m_alRows[nRow][nColumn];
        }

        internal static string ToString(object value)
        {
            return value == null ? "" : Convert.ToString(value);
        }

        internal static int ToInt(object value)
        {
            // An empty string also reads as 0, so text columns holding "" convert without a
            // FormatException; other text must parse, for example "12" gives 12.
            return value == null || "".Equals(value) ? 0 : Convert.ToInt32(value);
        }

        internal static decimal ToDecimal(object value)
        {
            return value == null || "".Equals(value) ? 0 : Convert.ToDecimal(value);
        }

        internal static DateTime ToDateTime(object value)
        {
            return value == null || "".Equals(value) ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// Flags are stored as bit or as text: "T", "True" or a non-zero number is true.
        /// </summary>
        internal static bool ToBool(object value)
        {
            if (value == null || value is bool)
                return value != null && (bool)value;
            string s = Convert.ToString(value).Trim();
            decimal d;
            // Example: "1" and "-1" give true and "0.0" gives false; "Yes" does not parse and is
            // neither "T" nor "True", so it gives false.
            if (decimal.TryParse(s, out d))
                return d != 0;
            return s.Equals("T", StringComparison.OrdinalIgnoreCase) || s.Equals("True", StringComparison.OrdinalIgnoreCase);
        }
    }
}
