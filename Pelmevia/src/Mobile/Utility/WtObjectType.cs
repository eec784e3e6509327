namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// The kind of object a search or a new-record screen works on. SearchForm switches on the ta*
    /// names, NewCustomer on the asc_wt_* names and the other screens use further spellings; every
    /// spelling of one kind is an alias with the same value, because SearchForm passes its own
    /// value on to NewCustomer.
    /// </summary>
    public enum WtObjectType
    {
        Asset = 1, taAsset = Asset, ASSET = Asset, objWtAsset = Asset, wtAsset = Asset, wsAssets = Asset,
        Site = 2, taSite = Site, SITE = Site, wtSite = Site, wsSites = Site,
        Location = 3, taLocation = Location, asc_wt_location = Location, LOCATION = Location, wtLocationSearch = Location, wsLocations = Location,
        Customer = 4, taCustomer = Customer, asc_wt_customer = Customer, CUSTOMER = Customer,
        Employee = 5, taEmployee = Employee, asc_wt_employee = Employee, EMPLOYEE = Employee,
        Supplier = 6, taVendor = Supplier, asc_wt_supplier = Supplier,
        Manufacturer = 7, taManufacturer = Manufacturer, asc_wt_manufacturer = Manufacturer,
        Department = 8, taDepartment = Department, asc_wt_department = Department,
        Item = 9, taItem = Item,
        ItemClass = 10, asc_wt_depreciation_class = ItemClass,
        ItemCategory = 11, asc_wt_category = ItemCategory,
        AssetUserdefText = 12, taCustomField = AssetUserdefText,
        DynamicFields = 13, taDCF = DynamicFields,
        WT_OBJECT_GRANT = 14, taGrant = WT_OBJECT_GRANT,
        WT_OBJECT_AUDIT_TIMES = 15, taGrantAuditTime = WT_OBJECT_AUDIT_TIMES
    }
}
