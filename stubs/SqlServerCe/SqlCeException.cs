// Stand-in for System.Data.SqlServerCe.SqlCeException (SQL Server Compact): wraps SQLite errors.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeException : DbException
    {
        internal SqlCeException(string sMessage, Exception inner)
            : base(sMessage, inner)
        {
        }
    }
}
