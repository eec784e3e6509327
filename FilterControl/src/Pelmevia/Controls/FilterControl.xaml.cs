/*
 * Code-behind for a Silverlight filter panel. Its button handlers pass each click to the
 * FilterControlViewModel in DataContext, and clicks do nothing when DataContext is null or another
 * type. ShowOnlyQuickFind switches the panel between the full filter layout and the quick-find
 * layout. The Help button opens a page beside the hosting application in a new browser window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Pelmevia.Common;
using Telerik.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Browser;
using Telerik.Windows.Controls.Input;
using FilterControl;

namespace Pelmevia.Controls
{
    public partial class FilterControl : UserControl
    {
        /// <summary>
        /// Only the setter writes this, so before any set it reads false while the grids keep the
        /// visibility declared in XAML.
        /// </summary>
        bool m_showOnlyQuickFind;
        public FilterControl()
        {
            InitializeComponent();
        }

        public bool ShowOnlyQuickFind
        {
            get { return m_showOnlyQuickFind; }
            set
            {
                // True collapses the filter grid and the bottom buttons and shows only the
                // quick-find grid; false does the reverse.
                gridFilter.Visibility = (value == true) ? Visibility.Collapsed : Visibility.Visible;
                // The bottom buttons copy the filter grid's visibility, so this line must run
                // after the line above.
                gridBottomButtons.Visibility = gridFilter.Visibility;
                gridQuickFind.Visibility = (value == true) ? Visibility.Visible : Visibility.Collapsed;
                m_showOnlyQuickFind = value;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            FilterControlViewModel vm = this.DataContext as FilterControlViewModel;
            if (vm != null) vm.OnApplyFilter_Click(sender, e);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            FilterControlViewModel vm = this.DataContext as FilterControlViewModel;
            if (vm != null) vm.OnCancel_Click(sender, e);
        }

        private void btnQuickFind_Click(object sender, RoutedEventArgs e)
        {
            FilterControlViewModel vm = this.DataContext as FilterControlViewModel;
            if (vm != null) vm.btnQuickFind_Click(sender, e);
        }

        private void txtQuickFind_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same quick-find path as the button, but the view model gets a null
            // sender and null args.
            if (e.Key == Key.Enter)
                btnQuickFind_Click(null, null);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            FilterControlViewModel vm = this.DataContext as FilterControlViewModel;
            if (vm != null) vm.btnClearAll_Click(sender, e);
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // The path is resolved against the application's Source URI, so "../" points one
            // folder above the one that holds it.
            Uri siteOrigin_uri = new Uri(Application.Current.Host.Source, "../MainApp.HelpTestPage.aspx");
            HtmlPage.Window.Navigate(siteOrigin_uri, "_blank");
        }
    }
}
