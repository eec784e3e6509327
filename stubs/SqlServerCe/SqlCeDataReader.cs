// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact) over Mono.Data.Sqlite.
// SQLite integers are reported as Int32, SQL Server Compact's int (the device schema has no bigint).
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Wraps an SQLite reader and reports every Int64 value and field type as Int32, unlike SQL
    /// Server Compact, which gives Int64 for a bigint column.
    /// </summary>
    public sealed class SqlCeDataReader : IDisposable
    {
        private readonly SqliteCommand m_cmd;
        private readonly SqliteDataReader m_dr;

        internal SqlCeDataReader(SqliteCommand cmd, SqliteDataReader dr)
        {
            m_cmd = cmd;
            m_dr = dr;
        }

        public int FieldCount
        {
            get { return m_dr.FieldCount; }
        }

        public object this[int i]
        {
            get { return ToInt32(m_dr.GetValue(i)); }
        }

        public bool Read()
        {
            return m_dr.Read();
        }

        public Type GetFieldType(int i)
        {
            Type t = m_dr.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }

        public string GetName(int i)
        {
            return m_dr.GetName(i);
        }

        public bool IsDBNull(int i)
        {
            return m_dr.IsDBNull(i);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(m_dr.GetValue(i));
        }

        public void Dispose()
        {
            m_dr.Dispose();
            m_cmd.Dispose();
        }

        internal static object ToInt32(object value)
        {
            return value is long ? (object)Convert.ToInt32((long)value) : value;
        }
    }
}
