namespace Pelmevia.DataAccess.SqlCe
{
    // The column-kind codes that the Generated row classes pass to WtTableObject.AddField, one
    // spelling per family of generated files. All share the same values:
    // 0 = string, 1 = int, 2 = decimal, 3 = date-time, 5 = byte[] blob.

    /// <summary>Column kinds of WtAsset.</summary>
    public class WtPiColInfo
    {
        public enum enKind
        {
            String = 0,
            Int = 1,
            Decimal = 2,
            DateTime = 3
        }
    }

    /// <summary>Column kinds of WtParm.</summary>
    public class WtSqlValue
    {
        public enum enmType
        {
            String = 0,
            Int = 1,
            Date = 3
        }
    }

    /// <summary>Column kinds of WtAssetAvailability, WtAssetTrans, WtCustomer, WtLocation, WtUserPrivilege.</summary>
    public enum enumPelmeviaType
    {
        STRING = 0,
        BOOL = 0,
        INT = 1,
        DECIMAL = 2,
        DATETIME = 3
    }

    /// <summary>Column kinds of WtCustomFieldSetting.</summary>
    public enum arrFieldDataType
    {
        String = 0,
        Int = 1
    }

    /// <summary>Column kinds of WtDCFValue and WtGrants.</summary>
    public static class WtSqlConstant
    {
        public const int DbTypeText = 0;
        public const int DbTypeInt = 1;
    }

    /// <summary>Column kinds of WtAssetEditHistory.</summary>
    public enum WtSqlDbType
    {
        NVarChar = 0,
        IntNotNull = 1,
        Decimal = 2,
        DateTime = 3
    }

    /// <summary>Column kinds of WtManufacturer and WtSite.</summary>
    public enum FieldType
    {
        WT_STRING = 0,
        WT_INT = 1
    }

    /// <summary>Column kinds of WtCondition, WtSchedule and WtUser.</summary>
    public enum WtDbColumnType
    {
        dbColumnTypeText = 0,
        dbColumnTypeInteger = 1,
        dbColumnTypeDateTime = 3
    }

    /// <summary>Column kinds of WtAssetPicture, WtDCF, WtMaintenanceTypes and WtUserSite.</summary>
    public enum WtDbColumnTypes
    {
        String = 0,
        Integer = 1,
        DateTime = 3,
        Image = 5
    }
}
