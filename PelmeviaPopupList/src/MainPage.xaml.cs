using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using MainApp.ModuleDataAccess.DataTable;
using Pelmevia.PopupList;
using System.Collections.ObjectModel;
using MainApp.ModuleDataAccess.AssetTrackingServiceReference;
using MainApp.Common;
using MainApp.Common.Controls;
using MainApp.ModuleDataAccess;
using Pelmevia.Toolbar;
using System.Windows.Browser;
using Telerik.Windows.Controls.GridView;

namespace Pelmevia.PopupList
{
    /// <summary>
    /// Provides methods and properties for displaying popups with different grid content.
    /// Stores important references to control created in xaml so other classes can access.
    /// </summary>
    public partial class PopupListContent : PelmeviaChildWindow
    {
        private NamedFilterPackage m_NamedFilter;

        /// <summary>
        /// PelmeviaGridView of grid control on popup.
        /// </summary>
        public PelmeviaGridView ItemsGrid { get; set; }

        /// <summary>
        /// Reference to the OK button in popup.
        /// </summary>
        public Button PopupListOKButton { get; set; }

        /// <summary>
        /// Reference to the Cancel button in popup.
        /// </summary>
        public Button PopupListCancelButton { get; set; }

        /// <summary>
        /// Reference to the toolbar of popup.
        /// </summary>
        public Toolbar.Toolbar PopupListToolbar { get; set; }

        /// <summary>
        /// Reference to the statusbar of popup.
        /// </summary>
        public Pelmevia.Controls.StatusBarControl PopupListStatusbar { get; set; }

        /// <summary>
        /// Contains list of form and field where criteria.
        /// </summary>
        public ObservableCollection<WtWhereCriteria> listWhereCriteria { get; set; }

        /// <summary>
        /// Type of rows/objects to display in the grid.
        /// </summary>
        public Type rowType { get; set; }

        /// <summary>
        /// Form that popup was invoked.
        /// </summary>
        public WtFormFieldMetaForm ffmForm { get; set; }

        /// <summary>
        /// Initializes the popup list child window, with any prepopulated text labels for details and with button labels.
        /// </summary>
        /// <param name="sLabelDetails">Label for details at the top of the popup. If empty string, details text block will be hidden.</param>
        /// <param name="sLabelOK">Label for OK button.</param>
        /// <param name="sLabelCancel">Label for Cancel button.</param>
        public PopupListContent(string sLabelDetails, string sLabelOK, string sLabelCancel)
        {
            InitializeComponent();

            this.OKButton.Content = sLabelOK;
            this.CancelButton.Content = sLabelCancel;

            // Only an exact empty string collapses the details row. A null label is not equal to
            // string.Empty, so it takes the else branch and shows an empty 24-pixel row.
            if (sLabelDetails == string.Empty)
            {
                // hides the text block
                this.txtDetails.Visibility = Visibility.Collapsed;
                // Any failure to resize the row is ignored; the text block visibility has already
                // been set either way.
                try
                {
                    this.detailRow.Height = new GridLength(0);
                }
                catch
                {
                }
            }
            else
            {
                this.txtDetails.Text = sLabelDetails;
                try
                {
                    this.detailRow.Height = new GridLength(24);
                }
                catch
                {
                }
            }

            // Copies the XAML-generated controls into public properties so code outside the window
            // can reach them. SetMembers repeats these assignments after OK and after every
            // toolbar action.
            this.ItemsGrid = this.dataGrid;
            this.PopupListOKButton = this.OKButton;
            this.PopupListCancelButton = this.CancelButton;
            this.PopupListToolbar = this.toolbar;
            this.PopupListStatusbar = this.StatusBar;

            // Floor for user resizing, so the grid, toolbar and buttons keep a usable area.
            this.MinHeight = 300;
            this.MinWidth = 400;
        }

        /// <summary>
        /// Sets the named filter for this popup object.
        /// </summary>
        public NamedFilterPackage NamedFilter
        {
            get
            {
                return this.m_NamedFilter;
            }
            set
            {
                this.m_NamedFilter = value;
            }
        }

        /// <summary>
        /// Sets the dialog result to 'true' when the OK button is pressed.
        /// </summary>
        public void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the child window. The members are refreshed afterwards
            // so callers reading them after close see the XAML controls.
            this.DialogResult = true;
            SetMembers();
        }

        /// <summary>
        /// Sets the dialog result to 'false' when the Cancel button is pressed.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Opens the help topic for the type of form in a new browser window.
        /// </summary>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            Uri uriHelp = null;
            // Maps the calling form to its help page, which is resolved relative to the hosting
            // application's source. Forms with no case here, including the two empty ones below,
            // leave uriHelp null and open nothing.
            switch (ffmForm)
            {
                case WtFormFieldMetaForm.ASSET_ASSETS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Asset_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.CONTRACT_CONTRACTS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Contracts_Licenses_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSMGR_CUSTOMERS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#customer_list_example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSMGR_DEPARTMENTS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Departments_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSET_DEPRECIATIONCLASS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#depreciation_class_list_example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSET_EMPLOYEES:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Employee_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSET_FIXEDASSETTYPES:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#asset_type_list_example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSET_LOCATIONS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Locations_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSMGR_SITES:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#site_list_example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSMGR_VENDORS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Vendors_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSMGR_ORG_MANUFACTURERS:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#manufacturer_list_example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                case WtFormFieldMetaForm.ASSET_TRANSACTIONSUMMARY:
                    uriHelp = new Uri(Application.Current.Host.Source, "../Help/mobileasset_help.htm#Transactions_List_Example.htm>>pan=2>>pbs=toc|ndx|nls>>pdb=toc");
                    break;

                // these forms don't have a browse form
                case WtFormFieldMetaForm.ASSMGR_COSTCENTERS:
                    break;

                case WtFormFieldMetaForm.ASSET_ASSIGNEDTOUSERS:
                    break;
            }

            if (uriHelp != null)
            {
                // "_blank" opens the help in a new browser window and leaves the application page
                // in place.
                HtmlPage.Window.Navigate(uriHelp, "_blank");
            }
        }

        /// <summary>
        /// Executes toolbar functions when toolbar buttons are clicked.
        /// </summary>
        public void ToolbarButton_Click(object sender, RoutedEventArgs e)
        {
            // Senders other than ToolbarButton skip the switch but still reach SetMembers.
            if (sender is ToolbarButton)
            {
                switch ((sender as ToolbarButton).ButtonType)
                {
                    case ToolbarButton.PelmeviaToolbarButtonTypes.ExportGrid:
                        this.ItemsGrid.ExportPelmeviaGrid();
                        break;

                    case ToolbarButton.PelmeviaToolbarButtonTypes.GroupBy:
                        this.ItemsGrid.ToggleGrouping();
                        break;

                    // Help needs no action here; the window's own Help button handler opens the
                    // help page.
                    case ToolbarButton.PelmeviaToolbarButtonTypes.Help:
                        break;

                    case ToolbarButton.PelmeviaToolbarButtonTypes.PrintGrid:
                        this.ItemsGrid.PrintPelmeviaGrid();
                        break;
                }
            }

            // Runs after every toolbar click, whatever the button type.
            SetMembers();
        }

        /// <summary>
        /// Selects the first row in the data control and set the record count.
        /// </summary>
        public void OnDataGridLoaded(object sender, RoutedEventArgs e)
        {
            // This runs when the grid raises its loaded event. The status bar count is whatever
            // the grid holds at that moment.
            dataGrid.SelectFirstItem();     // base templated grid control
            this.StatusBar.Records = dataGrid.GetRowCount();
        }

        /// <summary>
        /// Sets the grid columns to display based on metadata and data object.
        /// </summary>
        /// <param name="metadata">Metadata describing which fields to display = HideOnPopup indicates field is not displayed.</param>
        /// <param name="nNumDecimalPlaces">Company or global level setting for number of decimal places to show.</param>
        public void SetGridColumns(L10NMetaData metadata, int nNumDecimalPlaces)
        {
            // rowType must be set before this is called; it and metadata drive which columns are
            // created, and columns marked HideOnPopup are not shown.
            DataGridUtils.SetGridColumnNames(ref this.dataGrid, metadata, this.rowType, nNumDecimalPlaces, false);
        }

        /// <summary>
        /// Applies the named filter to the grid columns.
        /// </summary>
        public void SetNamedFilterToGrid()
        {
            // Reads the NamedFilter property, so this must be set before the call.
            DataGridUtils.SetNamedFilterToGrid(ref this.dataGrid, this.NamedFilter);
        }

        /// <summary>
        /// Gets the named filter from the named filter object.
        /// </summary>
        public void GatherFormAndGridSettings()
        {
            // Passes the backing field by ref rather than the NamedFilter property, because a
            // property cannot be passed by ref. The current window Width and Height are handed in
            // along with the grid state.
            DataGridUtils.GatherFormGridSettings(ref this.dataGrid, ref this.m_NamedFilter, this.Width, this.Height);
        }

        /// <summary>
        /// Configures the named filter menu and submenu.
        /// </summary>
        /// <param name="callBack">Delegate function to setup each menu option selection.</param>
        public void SetupNamedFiltersMenu(RadRoutedEventHandler callBack)
        {
            // Each menu option selection is wired to callBack. The menu is built from the current
            // NamedFilter.
            ToolbarUtils.SetupNamedFiltersMenu(ref this.toolbar, this.NamedFilter, callBack);
        }

        /// <summary>
        /// Returns true if some column widths are changed.
        /// </summary>
        public bool AreColumnWidthsChanged()
        {
            // Compares the grid's current column widths against the widths stored in NamedFilter.
            return DataGridUtils.AreColumnWidthsChanged(ref this.dataGrid, this.NamedFilter);
        }

        /// <summary>
        /// Stores references to controls so other classes can access.
        /// </summary>
        private void SetMembers()
        {
            this.ItemsGrid = this.dataGrid;
            this.PopupListToolbar = this.toolbar;
            this.PopupListStatusbar = this.StatusBar;
        }

        /// <summary>
        /// Creates the drop down and select all buttons under the Show Hidden Column main button in the toolbar.
        /// </summary>
        public void SetupShowHiddenColumnMenu()
        {
            // setup Show Hidden button
            this.dataGrid.SetupShowHiddenColumnsMenu(ref this.toolbar);
        }

        /// <summary>
        /// Applies Assets link template to linking_indicator column.
        /// </summary>
        public void ApplyLinkingColumnTemplate()
        {
            // A grid without this column is left unchanged; the same is true if the column is not
            // a GridViewDataColumn.
            GridViewDataColumn linkingColumn = this.dataGrid.Columns["linking_indicator"] as GridViewDataColumn;
            if(linkingColumn != null)
            {
                // If the resource is missing or is not a DataTemplate, the as cast assigns null.
                linkingColumn.CellTemplate = this.Resources["AssetLinkingTemplate"] as DataTemplate;
                // Grouping uses LinkingDescription instead of the indicator value the cell
                // displays.
                linkingColumn.GroupMemberPath = "LinkingDescription";
            }
        }

        /// <summary>
        /// Applies hyperlink template to linked_reference column.
        /// </summary>
        public void ApplyHyperlinkColumnTemplate()
        {
            GridViewDataColumn linkingColumn = this.dataGrid.Columns["linked_reference"] as GridViewDataColumn;
            if (linkingColumn != null)
            {
                // Cells rendered by this template raise HyperlinkButton_Click when clicked.
                linkingColumn.CellTemplate = this.Resources["HyperlinkColumnTemplate"] as DataTemplate;
            }
        }

        /// <summary>
        /// Opens new window with the URL contained in the hyperlinked button.  Used in popup list window.
        /// </summary>
        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            HyperlinkButton btn = sender as HyperlinkButton;
            if(btn != null)
            {
                // this is just an addition to allow us to open an external URL
                // the proper way to implement this is to Bind the NavigateUri of the HyperlinkButton on the Xaml page
                // example:  NavigateUri={Binding}
                // we use .ToString for convenience on purpose, not to cause confusion in the implementation.
                try
                {
                    // The link text shown in the cell is used as the address, so the cell content
                    // must be the URL itself.
                    string url = btn.Content.ToString();
                    if (String.Compare(url.Substring(0, 4), "http", true) != 0)
                    {
                        url = "http://" + url;
                    }
                    // A string that is still not a valid absolute URI throws here, and the empty
                    // catch turns that into a click that does nothing.
                    Uri uri = new Uri(url);
                    HtmlPage.Window.Navigate(uri, "_blank");       
                }
                catch
                {
                }
            }
        }
    }
}
