namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Comparison operators and the select-all column used when building SQL.
    /// </summary>
    public static class WtSqlConstants
    {
        public const string COMPARE_EQUALS = "=";
        public const string COMPARE_NOT_EQUALS = "<>";
        public const string SELECT_ALL = "*";
    }
}
