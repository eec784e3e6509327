/*
 * Drives a status bar that shows a record count, a view name and a viewing status, each revealed
 * or hidden along with its label by a property setter. A valid value writes the text and makes the
 * pair visible. A negative count or an empty string collapses the pair but leaves the old text,
 * which the getters still return. ClearAll hides all three by passing those values.
 */
namespace Pelmevia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class StatusBarControl : UserControl
    {
        public StatusBarControl()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Only read inside the Records setter, so set it before Records for the cap note to use
        /// it; 0 or less never shows the note.
        /// </summary>
        public int MaxRowCount{ get; set; }

        public int Records {
            // Parses the text box, so after a hide it still returns the last count shown.
            get { return int.Parse(txtRecords.Text); }
            set {
                if (value >= 0)
                {
                    txtRecords.Text = value.ToString();
                    txtRecords.Visibility = lblRecords.Visibility = Visibility.Visible;
                    // With MaxRowCount 500, a count of 500 or more shows " (Max Rows Shown: 500)";
                    // 499 collapses it.
                    if (value >= MaxRowCount && MaxRowCount > 0)
                    {
                        lblMaxRowCount.Text = " (Max Rows Shown: " + MaxRowCount + ")";
                        lblMaxRowCount.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        lblMaxRowCount.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    txtRecords.Visibility = lblRecords.Visibility = Visibility.Collapsed;
                }
            }
        }
        public string View
        {
            get { return txtView.Text; }
            set
            {
                // A null value throws here; pass an empty string to hide.
                if (value.Length > 0)
                {
                    txtView.Text = value;
                    txtView.Visibility = lblView.Visibility = Visibility.Visible;
                }
                else
                {
                    txtView.Visibility = lblView.Visibility = Visibility.Collapsed;
                }
            }
        }
        public string ViewingStatus
        {
            get { return txtViewingStatus.Text; }
            set
            {
                if (value.Length > 0)
                {
                    txtViewingStatus.Text = value;
                    // Also makes the spViewing container visible.
                    txtViewingStatus.Visibility = lblViewingStatus.Visibility = spViewing.Visibility = Visibility.Visible;
                }
                else
                {
                    txtViewingStatus.Visibility =lblViewingStatus.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        public void ClearAll()
        {
            // -1 and empty strings select each setter's hiding branch.
            Records = -1;
            View = "";
            ViewingStatus = "";
        }
    }
}
