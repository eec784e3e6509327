/*
 * Shared enums and constant holders for form modes, form kinds, privilege keys, record status,
 * sync direction and state, and transaction types, plus a small item record.
 */
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Mobile.PPC.Utility
{
	/// <summary>
	/// Numbering starts at 1, so the default value 0 of this enum matches none of its named
	/// members.
	/// </summary>
	public enum WtFormOpenAction 
	{
		Edit = 1,
		Duplicate = 2,
		CreateNew = 3
	}

	/// <summary>
	/// Members fall into two numbering ranges, 1 to 6 and 10200 to 10212, so numeric order does not
	/// follow declaration grouping.
	/// </summary>
	public enum WtFormType
	{

		Add = 1,
		Remove = 2,
		Adjust = 3,
		Details = 4,
		Review_Add = 5,
		Review_Remove = 6,
		Main = 10200,
		New = 10201,
		Edit = 10202,
		Audit = 10203,
		Checkin = 10204,
		Checkout = 10205,
		Dispose  = 10206,
		Move = 10207,
		Maint = 10208,
		AssetLookup = 10209,
		GrantAudit = 10210,
		LabelTemplates = 10211,
		Schedule = 10212
	}

	/// <summary>
	/// Only const strings live here, so the struct is used as a name holder and needs no instance.
	/// </summary>
	public struct WtPrivilegeType 
	{
		public const string New = "new";
		public const string NewAsset = "new_asset";
		public const string NewAssetType = "new_asset_type";
		public const string NewCustomer = "new_customer";
		public const string NewDepartment = "new_department";
		public const string NewDepreciationClass = "new_depreciation_class";
		public const string NewEmployee = "new_employee";
		public const string NewLocation = "new_location";
		public const string NewManufacturer = "new_manufacturer";
		public const string NewVendor = "new_vendor";
		public const string EditAsset = "edit_asset";
		public const string Audit = "audit";
		public const string CheckIn = "checkin";
		public const string CheckOut = "checkout";
		public const string Dispose = "dispose";
		public const string Maintenance = "maint";
		public const string Move = "move";
	}

	public enum WtDatabaseRecordStatus
	{
		Active = 1,
		Inactive = 2,
		Delete = 3,
		Pending = 4
	}

	public enum WtSyncDirection
	{
		PcToMobile = 1,
		MobileToPc = 2
	
	}

	/// <summary>
	/// Clean is 0, so a default-initialised status reads as Clean.
	/// </summary>
	public enum WtSyncStatus
	{
		Clean = 0,
		Dirty = 1,
		InTransit = 2,
		UploadSuccess = 3
	
	}

	/// <summary>
	/// Values are explicit and not in ascending order; GrantAudit sits at 551, next to Audit at
	/// 550.
	/// </summary>
	public enum WtTransType 
	{

		Move = 250,
		Checkin = 300,
		Checkout = 350,
		Dispose = 150,
		Audit = 550,
		GrantAudit = 551,
		Maintenance = 600,
		Asset = 999
	}

	public struct WtItemObj
	{
	
		public int ItemNo;

		public string ItemDescription;

		public string AltItemNo;
	}

}
