// Stand-in for System.Data.SqlServerCe.SqlCeParameter / SqlCeParameterCollection (SQL Server Compact).
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Carries only a name and value, unlike SQL Server Compact's parameter, which also has type,
    /// size and direction.
    /// </summary>
    public sealed class SqlCeParameter
    {
        public SqlCeParameter(string sName, object value)
        {
            ParameterName = sName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection : List<SqlCeParameter>
    {
    }
}
