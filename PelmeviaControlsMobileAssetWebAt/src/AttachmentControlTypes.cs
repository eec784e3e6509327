using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Navigation;

using MainApp.Common;
using MainApp.ModuleDataAccess;

using Control = System.Windows.Controls.UserControl;

namespace Pelmevia.Controls.MobileAsset.Web.AttachmentControl
{
    /// <summary>
    /// Data type for attachment
    /// </summary>
    public enum WtLTAttachmentDataType
    {
        /// <summary>
        /// Values start at 1, so a default (zero) value of this enum matches neither Document nor
        /// Image.
        /// </summary>
        Document = 1,
        Image = 2
    }

    /// <summary>
    /// Status of the database record
    /// </summary>
    public enum WtDatabaseRecordStatus
    {
        /// <summary>
        /// Explicit numbers starting at 1 keep each status fixed if members are reordered; zero is
        /// not a defined status.
        /// </summary>
        Active=1,
        Inactive=2,
        /// <summary>
        /// Delete is a status value, so a record marked this way still exists.
        /// </summary>
        Delete=3,
        Pending=4
    }

    /// <summary>
    /// The event occurs when the image is changed
    /// </summary>
    public delegate void ImageChangedEventHandler(object sender, WtRoutedEventArgs e);

    /// <summary>
    /// The event occurs when need to retrieve the file data
    /// </summary>
    public delegate void RetrieveFileDataEventHandler(object sender, WtRoutedEventArgs e);

}
