/*
 * Defines small data types used by the handheld screens. These are an id-and-name pair for list
 * controls, a record of a user's id, name and permission flags, and a sync status whose two lists
 * are created empty at construction.
 */
using System.Collections;
using System.Data.SqlServerCe;   
using System.Data.SqlTypes;   
using System.Windows.Forms;

using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC.Utility
{
	/// <summary>
	/// A simple element to be used with ListBox Or ComboBox
	/// </summary>
    public class WtDualObject
    {
        public int Id;
        public string Name;

        /// <summary>
        /// List and combo boxes show an item's Name through this override.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Two items are equal when both are WtDualObject with the same Id. Name is ignored, so
            // {3, "A"} equals {3, "B"}.
            if ((obj is WtDualObject) && (((WtDualObject)obj).Id == this.Id))
                    return true;
            return false;
        }
    }

    public class WtCurrentUser
    {
        public int UserID;
        public string UserName;

        public bool CanNew;
        public bool CanNewAsset;
        public bool CanEditAsset;
        public bool CanMove;
        public bool CanDispose;
        public bool CanCheckIn;
        public bool CanCheckOut;
        public bool CanAudit;
        public bool CanMaintenance;

        public bool CanAccessAllSite;
        public bool CanNewAssetType;
        public bool CanNewCustomer;
        public bool CanNewDepartment;
        public bool CanNewDepreciationClass;
        public bool CanNewEmployee;
        public bool CanNewLocation;
        public bool CanNewManufacturer;
        public bool CanNewVendor;
    }

    public class SyncStatus
    {
        public WtSyncDirection SyncDirection;

        public ArrayList SyncFileDetails;
        public ArrayList SyncErrors;

        /// <summary>
        /// Both lists are created here, so callers can add to them straight away without a null
        /// check.
        /// </summary>
        public SyncStatus()
        {
            SyncFileDetails = new ArrayList();
            SyncErrors = new ArrayList();
        }
    }


}
