/*
 * Drives a filter dialog and a quick-find box that both turn user input into WtWhereCriteria
 * entries in one collection shared with the caller. The constructor reads field metadata and uses
 * reflection on the table type to map property names to types. It keeps only the fields that can
 * be matched to a property and prepares the operator labels. ShowFilterDialog builds the control,
 * and Prepare lays out the rows and rebuilds them from any earlier criteria. Row and button
 * handlers then edit the rows, and applying or quick-finding rewrites the shared collection and
 * passes it to the callback. controlFilter must be assigned before Prepare or any handler runs,
 * because nearly every method goes through it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using MainApp.Common;
using MainApp.Common.Controls;
using MainApp.ModuleDataAccess;
using MainApp.ModuleDataAccess.AssetTrackingServiceReference;
using MainApp.ModuleDataAccess.DataTable;
using Telerik.Windows.Controls;
using Pelmevia.Controls;

namespace FilterControl
{
    public class FilterControlViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Holds the caller's apply handler; every invocation passes a WtRoutedEventArgs whose
        /// WtObject is listWhereCriteria, and each call site checks it for null first.
        /// </summary>
        private event RoutedEventHandler m_ApplyFilterCallBack;

        /// <summary>
        /// Replaced by a fresh control on each ShowFilterDialog call, and read by the rest of the
        /// class to reach the rows and the quick-find text box.
        /// </summary>
        public Pelmevia.Controls.FilterControl controlFilter;
        /// <summary>
        /// Snapshot of the metadata dictionary's values, in its enumeration order, which
        /// PopulateFields walks to decide which fields appear.
        /// </summary>
        private SLMetaData[] listMetaData;
        /// <summary>
        /// Operator labels offered for string fields; their positions matter because
        /// PopulateOperatorsCombo_String selects index 2.
        /// </summary>
        private List<string> listOperatorsString;
        /// <summary>
        /// Operator labels shared by int, long, DateTime and any other non-string, non-bool
        /// property type; index 0 is the default.
        /// </summary>
        private List<string> listOperatorsInt;
        /// <summary>
        /// Keyed by property name, so lookups first pass a DB field through
        /// DataGridUtils.PrettyColumnName to reach the key.
        /// </summary>
        private Dictionary<string, Type> dictFieldTypes;
        /// <summary>
        /// Same collection object the caller passed in, so every Clear, Add and RemoveAt here is
        /// visible to the caller.
        /// </summary>
        private ObservableCollection<WtWhereCriteria> listWhereCriteria;

        /// <summary>
        /// Each entry pairs a DB field (Value) with a display label; one instance is the
        /// ItemsSource of every row's field combo.
        /// </summary>
        private ObservableCollection<DistinctValue> m_listFields;
        public ObservableCollection<DistinctValue> ListFields
        {
            get { return m_listFields;  }
        }
        
        /// <summary>
        /// Field preselected in the first row; a Value of length zero means no match was found and
        /// SetDefaultColumnToCombo does nothing.
        /// </summary>
        public DistinctValue DefaultColumn;

        /// <summary>
        /// Created by ShowFilterDialog and closed by the apply and cancel handlers, so those
        /// handlers assume a dialog is open.
        /// </summary>
        private PelmeviaChildWindow m_window;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="formMetaData"></param>
        public FilterControlViewModel(L10NMetaData formMetaData, Type typeTable, ObservableCollection<WtWhereCriteria> previousWhere, string sDefaultColumn, RoutedEventHandler onApplyFilter)
        {
            m_ApplyFilterCallBack = onApplyFilter;

            listOperatorsInt = new List<string>();
            listOperatorsString = new List<string>();
            dictFieldTypes = new Dictionary<string, Type>();

            // No copy is made: the criteria are edited in place, and the callback hands back this
            // same collection.
            listWhereCriteria = previousWhere;

            // Filter Combo Box's values
            m_listFields = new ObservableCollection<DistinctValue>();

            // Placeholder kept when no field matches below, so SetDefaultColumnToCombo can detect
            // it through the empty Value.
            DefaultColumn = new DistinctValue("", "");

            // Retrieve all fields
            listMetaData = new SLMetaData[formMetaData.MetaData.Values.Count];
            // The copy follows the dictionary's Values order, which later becomes the order of
            // fields in the combos.
            formMetaData.MetaData.Values.CopyTo(listMetaData, 0);

            // Find column types
            PropertyInfo[] typeFields = typeTable.GetProperties();

            // Filled before PopulateFields runs, because that method keeps a field only if its
            // mapped name is a key here; Dictionary.Add throws if two properties share a name.
            foreach (PropertyInfo typeField in typeFields)
            {
                dictFieldTypes.Add(typeField.Name, typeField.PropertyType);
            }

            // Populate m_listFields
            PopulateFields();

            // Set up operators for each type of field
            SetUpOperators();

            // Set first field to column that we are filtering by
            foreach (DistinctValue i in m_listFields)
            {
                // The scan takes the first field in list order that either contains "description"
                // or equals sDefaultColumn, both case-sensitive. For fields [id, item_description,
                // status] with sDefaultColumn "status", it picks item_description.
                if (i.Value.Contains("description") || i.Value.Equals(sDefaultColumn))
                {
                    DefaultColumn = i;
                    break;
                }
            }
        }


        /// <summary>
        /// Controls set up for the first fields
        /// </summary>
        public void Prepare()
        {
            // Adds the first row, then runs the AND handler on it; when the row reports
            // IsButtonAND, that reveals its inputs and appends a spare row below it.
            AddNewWtFilterItem();
            btnAND_Click(((WtFilterItem)controlFilter.spFilterItems.Children[0]).btnAND, null);
            ((FrameworkElement)((WtFilterItem)controlFilter.spFilterItems.Children[0]).ccValue).Loaded += FirstValue_Loaded;
            // Runs before the rows are rebuilt, so the default appears only when the first row has
            // no field selected yet.
            SetDefaultColumnToCombo();

            // PopulateFilterFromWhere indexes into the rows and looks fields up in ListFields, so
            // it is skipped when no field survived PopulateFields.
            if (m_listFields.Count > 0)
                PopulateFilterFromWhere(listWhereCriteria);
        }

        void FirstValue_Loaded(object sender, RoutedEventArgs e)
        {
            FocusFirstField();
        }

        /// <summary>
        /// Displays the advanced filter page
        /// </summary>
        public void ShowFilterDialog()
        {
            // A new control is built for every dialog, so rows from a previous dialog are
            // discarded and rebuilt from listWhereCriteria.
            Pelmevia.Controls.FilterControl ctrlFilter = new Pelmevia.Controls.FilterControl();
            ctrlFilter.ShowOnlyQuickFind = false;
            // DataContext lets the control's bindings reach this instance, for example ListFields.
            ctrlFilter.DataContext = this;
            // Must be assigned before Prepare, which adds rows through
            // controlFilter.spFilterItems.
            controlFilter = ctrlFilter;

            Prepare();

            m_window = new PelmeviaChildWindow();

            m_window.Content = controlFilter;
            m_window.Title = "Find";
            m_window.Height = 300;
            m_window.ResizeMode = ResizeMode.CanResize;

            m_window.ShowDialog();

            // Refocuses the value of the second-to-last row, which after Prepare is the last
            // filled row.
            FocusFirstField();
        }

        /// <summary>
        /// Delegate from button's click event
        /// Creates the WtWhereCriteria when called
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnQuickFind_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Drops only the earlier quick-find entries (IsOrCriteria), so criteria from the
            // advanced dialog stay and the new search is added next to them.
            RemoveQuickFindCriteria();

            string quickCriteria = controlFilter.txtQuickFind.Text.Trim();
            DateTime d = new DateTime();

            // The date test comes first, so any text that parses as a date under the current
            // culture never reaches the integer branch. A date adds an "=" entry only for
            // DateTime-typed fields.
            if (DateTime.TryParse(quickCriteria, out d))
            {
                foreach (DistinctValue i in m_listFields)
                {
                    // The indexer cannot miss here, because PopulateFields admitted only fields
                    // whose mapped name is a key of dictFieldTypes.
                    Type fieldType = dictFieldTypes[DataGridUtils.PrettyColumnName(i.Value)];

                    if (fieldType.Equals(typeof(DateTime)))
                    {
                        WtWhereCriteria entry = new WtWhereCriteria();
                        entry.IsOrCriteria = true;

                        entry.Field = i.Value;
                        entry.Operator = "=";
                        // The value is a ready-made SQL expression built from the parsed date in
                        // month/day/year form, which style 101 reads, not a plain value.
                        entry.Value = "Convert(datetime, '" + d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "', 101)";

                        listWhereCriteria.Add(entry);
                    }
                }
            }
            else if (Int32.TryParse(quickCriteria, out int value))
            {
                foreach (DistinctValue i in m_listFields)
                {
                    WtWhereCriteria entry = new WtWhereCriteria();
                    entry.IsOrCriteria = true;

                    entry.Field = i.Value;
                    entry.Operator = "like";
                    entry.Value = "%" + value + "%";

                    listWhereCriteria.Add(entry);
                }
            }
            else
            {
                // Any other text is searched only in string-typed fields, for example "abc"
                // becomes like "%abc%".
                foreach (DistinctValue i in m_listFields)
                {
                    Type fieldType = dictFieldTypes[DataGridUtils.PrettyColumnName(i.Value)];

                    if (fieldType.Equals(typeof(string)))
                    {
                        WtWhereCriteria entry = new WtWhereCriteria();
                        entry.IsOrCriteria = true;

                        entry.Field = i.Value;
                        entry.Operator = "like";
                        entry.Value = "%" + quickCriteria + "%";

                        listWhereCriteria.Add(entry);
                    }
                }
            }

            // Without a callback the new entries remain in the shared collection, but nobody is
            // notified.
            if (m_ApplyFilterCallBack != null)
            {
                m_ApplyFilterCallBack(this, new WtRoutedEventArgs() { WtObject = listWhereCriteria });
            }
        }

        /// <summary>
        /// Clears the quick find
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnClearQuick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears the visible text as well as the entries, so the box and the criteria stay in
            // step.
            controlFilter.txtQuickFind.Text = string.Empty;

            RemoveQuickFindCriteria();

            if (m_ApplyFilterCallBack != null)
            {
                m_ApplyFilterCallBack(this, new WtRoutedEventArgs() { WtObject = listWhereCriteria });
            }
        }

        /// <summary>
        /// Delegate from button's click event
        /// Button is changed to AND "button" when clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnAND_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Climbs from the button through its Grid to the row; the as-casts give null on any
            // other layout, and the click is then ignored. Prepare and PopulateFilterFromWhere
            // call this directly with a null event argument.
            WtFilterItem item = (((Button)sender).Parent as Grid).Parent as WtFilterItem;

            if (item != null)
            {
                // On an IsButtonAND row the button becomes "-", the row's inputs are shown and a
                // fresh row is appended; on any other row the click removes that row.
                if (item.IsButtonAND)
                {
                    (item.btnAND.Content as TextBlock).Text = "-";
                    item.cbField.Visibility = System.Windows.Visibility.Visible;
                    item.cbOperator.Visibility = System.Windows.Visibility.Visible;
                    item.ccValue.Visibility = System.Windows.Visibility.Visible;

                    AddNewWtFilterItem();
                }
                else
                {
                    controlFilter.spFilterItems.Children.Remove(item);
                }
            }
        }

        /// <summary>
        /// Clears all potential fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnClearAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removes every row, filled ones included, and then rebuilds the same two-row start as
            // Prepare. listWhereCriteria is left untouched until the filter is applied.
            controlFilter.spFilterItems.Children.Clear();

            AddNewWtFilterItem();
            btnAND_Click(((WtFilterItem)controlFilter.spFilterItems.Children[0]).btnAND, null);
        }

        /// <summary>
        /// Delegate from combobox's selection changed event
        /// Creates the appropriate operators according to the field's type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ComboField_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Acts only when exactly one item was added, which skips deselection events.
            if (e.AddedItems.Count == 1)
            {
                string selected = MainApp.ModuleDataAccess.DataTable.DataGridUtils.PrettyColumnName((e.AddedItems[0] as DistinctValue).Value);

                // Fields with no matching property are ignored, leaving the row's operator and
                // value controls as they were.
                if (dictFieldTypes.ContainsKey(selected))
                {
                    WtFilterItem item = ((Grid)((RadComboBox)sender).Parent).Parent as WtFilterItem;

                    // Each type branch fills the operator combo and reuses the existing value
                    // control when it is already of the right kind, so any text it holds is kept.
                    if (dictFieldTypes[selected].Equals(typeof(string)))
                    {
                        PopulateOperatorsCombo_String(item);
                        if (!(item.ccValue.Content is TextBox)) { item.ccValue.Content = new TextBox() { Width = 130 }; }
                        (item.ccValue.Content as TextBox).Focus();
                    }
                    else if (dictFieldTypes[selected].Equals(typeof(DateTime)))
                    {
                        // Dates share the comparison operators with numbers but get a date picker
                        // for the value.
                        PopulateOperatorsCombo_Int(item);
                        if (!(item.ccValue.Content is RadDatePicker)) { item.ccValue.Content = new RadDatePicker() { Width = 130 }; }
                        (item.ccValue.Content as RadDatePicker).Focus();
                    }
                    else if (dictFieldTypes[selected].Equals(typeof(Boolean))) //bool
                    {
                        // Bool fields get a single disabled "is" operator and a True/False combo
                        // as the value.
                        PopulateOperatorsCombo_Bool(item);
                        if (!(item.ccValue.Content is RadComboBox)) { PopulateValueCombo_Bool(item); }
                        (item.ccValue.Content as RadComboBox).Focus();
                    }
                    else //int, long
                    {
                        // Every remaining property type, numeric or not, falls here and gets the
                        // comparison operators with a plain text box, without moving focus.
                        PopulateOperatorsCombo_Int(item);
                        if (!(item.ccValue.Content is TextBox)) { item.ccValue.Content = new TextBox() { Width = 130 }; }
                    }
                }
            }
        }

        /// <summary>
        /// Select "enabled" of the item's ccValue if the operator is
        /// either "is null" or "is not null"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ComboOperator_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 1)
            {
                // Operators are RadComboBoxItem entries whose Content is the label string, as set
                // by the PopulateOperatorsCombo methods.
                string selected = ((e.AddedItems[0] as RadComboBoxItem).Content).ToString();
                WtFilterItem item = ((Grid)((RadComboBox)sender).Parent).Parent as WtFilterItem;

                // The null checks need no value, so the value control is disabled;
                // CreateWtWhereCriteria ignores its text for these operators.
                if (selected.Equals("is null") || selected.Equals("is not null"))
                {
                    item.ccValue.IsEnabled = false;
                }
                else
                {
                    item.ccValue.IsEnabled = true;
                    (item.ccValue.Content as Control).Focus();
                }
            }
        }


        /// <summary>
        /// Delegate from button's click event
        /// Creates the WtWhereCriteria when called
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnApplyFilter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The whole apply step, including closing the dialog, only happens when a callback was
            // supplied.
            if (m_ApplyFilterCallBack != null)
            {
                // Rebuilding clears the whole list, quick-find entries included, so the quick-find
                // text is emptied next to match.
                CreateWtWhereCriteria();
                controlFilter.txtQuickFind.Text = string.Empty;
                m_ApplyFilterCallBack(this, new WtRoutedEventArgs() { WtObject = listWhereCriteria });
                m_window.Close();
            }
        }

        /// <summary>
        /// Delegate from button's click event
        /// Closes the dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closing without applying leaves listWhereCriteria exactly as it was before the
            // dialog opened.
            m_window.Close();
        }

        /// <summary>
        /// Creates a new WtFilterItem for the UI
        /// </summary>
        private void AddNewWtFilterItem()
        {
            // Each row gets its own handler subscriptions, and all rows share the one ListFields
            // collection as field choices.
            WtFilterItem newWt = new WtFilterItem();
            newWt.cbField.SelectionChanged += ComboField_SelectionChanged;
            newWt.cbOperator.SelectionChanged += ComboOperator_SelectionChanged;
            newWt.btnAND.Click += btnAND_Click;
            newWt.cbField.ItemsSource = ListFields;

            controlFilter.spFilterItems.Children.Add(newWt);
        }

        /// <summary>
        /// Sets the control's default first column to the field that it is part of (selectedValue)
        /// </summary>
        private void SetDefaultColumnToCombo()
        {
            if (DefaultColumn.Value.Length > 0 && controlFilter.spFilterItems.Children.Count > 0)
            {
                // Only an unset first row receives the default, so a field the user already picked
                // is not overwritten.
                if (((WtFilterItem)controlFilter.spFilterItems.Children[0]).cbField.SelectedValue == null)
                {
                    ((WtFilterItem)controlFilter.spFilterItems.Children[0]).cbField.SelectedValue = DefaultColumn.Value;
                }
            }
        }


        /// <summary>
        /// Removes every quick-find entry in place, keeping the others in their order.
        /// </summary>
        public void RemoveQuickFindCriteria()
        {
            // After a removal the index is stepped back and the bound shrunk, so the item that
            // slid into position i is checked too. For [A(or), B(or), C] the loop removes A, then
            // B, and stops with [C].
            int count = listWhereCriteria.Count; //because we are removing in the loop

            for (int i = 0; i < count; i++)
            {
                if (listWhereCriteria[i].IsOrCriteria == true)
                {
                    listWhereCriteria.RemoveAt(i);
                    count--;
                    i--;
                }
            }
        }


        private void FocusFirstField()
        {
            // Forces layout so rows added just before are realized and can take focus.
            controlFilter.UpdateLayout();

            // The last row is the spare one appended by the AND handler, so the target is the one
            // before it; with fewer than two rows nothing is focused.
            if (controlFilter.spFilterItems.Children.Count >= 2)
            {
                WtFilterItem item = controlFilter.spFilterItems.Children[controlFilter.spFilterItems.Children.Count - 2] as WtFilterItem;
                (item.ccValue.Content as Control).Focus();
            }
        }

        /// <summary>
        /// Populate ComboBox (cbField) of WTForm fields' (ccValue) type that is visible
        /// </summary>
        private void PopulateFields()
        {
            m_listFields.Clear();

            // A field is listed only if it is marked ShouldFind, has a non-empty DB field and maps
            // to a property of the table type.
            foreach (SLMetaData metaData in listMetaData)
            {
                if (metaData.ShouldFind && metaData.DBfield.Length>0 && dictFieldTypes.ContainsKey(MainApp.ModuleDataAccess.DataTable.DataGridUtils.PrettyColumnName(metaData.DBfield)))
                {
                    // Colons are removed from the label for display, so "Serial No:" becomes
                    // "Serial No".
                    DistinctValue field = new DistinctValue(metaData.DBfield, metaData.Label.Replace(":",""));

                    this.m_listFields.Add(field);
                }
            }
        }

        /// <summary>
        /// Set Up Operators for each type of field ( string or other)
        /// </summary>
        private void SetUpOperators()
        {
            // Set up operators that are compatible with int, bool, datetime
            listOperatorsInt.Clear();
            // These labels are matched by string in CreateWtWhereCriteria,
            // ComboOperator_SelectionChanged and PopulateFilterFromWhere, so any change must be
            // made in all of them.
            listOperatorsInt.Add("equals");
            listOperatorsInt.Add("not equals");
            listOperatorsInt.Add("<");
            listOperatorsInt.Add("<=");
            listOperatorsInt.Add(">");
            listOperatorsInt.Add(">=");
            listOperatorsInt.Add("is null");
            listOperatorsInt.Add("is not null");

            // Set up operators that are compatible with string
            listOperatorsString.Clear();
            // Position 2, "contains", is the default that PopulateOperatorsCombo_String selects.
            listOperatorsString.Add("equals");
            listOperatorsString.Add("not equals");
            listOperatorsString.Add("contains");
            listOperatorsString.Add("starts with");
            listOperatorsString.Add("ends with");
            listOperatorsString.Add("is null");
            listOperatorsString.Add("is not null");
        }


        /// <summary>
        /// Called when clicking the OK button
        /// Create criterias from existing WtFilterItems
        /// </summary>
        private void CreateWtWhereCriteria()
        {
            // The list is rebuilt only from the rows, so quick-find entries and criteria from
            // earlier runs are dropped.
            listWhereCriteria.Clear();

            // Gets the total number of WtFilterItems on the Filter Control UI
            int totalItemCount = controlFilter.spFilterItems.Children.Count;

            // For each WtFilterItem, create WtWhereCriteria for the Filter Control UI
            for (int i = 0; i < totalItemCount; i++)
            {
                WtFilterItem item = controlFilter.spFilterItems.Children[i] as WtFilterItem;

                // Rows missing a field or an operator, such as a spare row left untouched, produce
                // no entry.
                if (item.cbField.SelectedItem == null || item.cbOperator.SelectedItem == null)
                {
                    continue;
                }

                // Stays false for operators whose value is taken as typed; those entries get
                // ValueText below, or are skipped when it is empty.
                bool thisClauseIsFullySet = false;
                WtWhereCriteria entry = new WtWhereCriteria();

                entry.Field = (item.cbField.SelectedItem as DistinctValue).Value;

                string selectedOperator = ((item.cbOperator.SelectedItem as RadComboBoxItem).Content).ToString();

                // If comparing sizes or dates
                if (selectedOperator == "<" || selectedOperator == "<=" || selectedOperator == ">" || selectedOperator == ">=")
                {
                    entry.Operator = selectedOperator;
                }
                // type is bool
                else if (selectedOperator == "is")
                {
                    // A bool row is stored as "=" with "T" when the selected text is "True" and
                    // "F" for anything else. PopulateFilterFromWhere relies on these two letters
                    // to restore the row.
                    entry.Operator = "=";

                    if (item.ValueText.Equals("True"))
                        entry.Value = "T";
                    else
                        entry.Value= "F";

                    thisClauseIsFullySet = true;
                }
                else if (selectedOperator == "equals")
                {
                    entry.Operator = "=";
                }
                else if (selectedOperator == "not equals")
                {
                    entry.Operator = "<>";
                }
                else if (selectedOperator == "is null")
                {
                    // Null checks carry the whole clause in Value, for example "status is null",
                    // and are flagged IsClauseStringOnly with no Operator set.
                    thisClauseIsFullySet = true;
                    entry.IsClauseStringOnly = true;

                    entry.Value = entry.Field + " " + selectedOperator;
                }
                else if (selectedOperator == "is not null")
                {
                    thisClauseIsFullySet = true;
                    entry.IsClauseStringOnly = true;

                    entry.Value = entry.Field + " " + selectedOperator;
                }
                else if (selectedOperator == "contains")
                {
                    // The like operators wrap ValueText in wildcards: "abc" becomes "%abc%" for
                    // contains, "abc%" for starts with and "%abc" for ends with. An empty value
                    // still produces an entry.
                    thisClauseIsFullySet = true;

                    entry.Operator = "like";
                    entry.Value = "%" + item.ValueText + "%";
                    entry.ValueType = WtWhereCriteria.ValueTypes.String;
                }
                else if (selectedOperator == "starts with")
                {
                    thisClauseIsFullySet = true;
                    entry.Operator = "like";
                    entry.Value = item.ValueText + "%";
                    entry.ValueType = WtWhereCriteria.ValueTypes.String;
                }
                else if (selectedOperator == "ends with")
                {
                    thisClauseIsFullySet = true;
                    entry.Operator = "like";
                    entry.Value = "%" + item.ValueText;
                    entry.ValueType = WtWhereCriteria.ValueTypes.String;
                }

                if (!thisClauseIsFullySet)
                {
                    // Comparison, equals and not-equals rows with an empty value are skipped
                    // rather than stored with an empty Value.
                    if (item.ValueText.Length > 0)
                    {
                        entry.Value = item.ValueText;
                    }
                    else
                        continue;
                }

                listWhereCriteria.Add(entry);
            }
        }

        private void PopulateFilterFromWhere(ObservableCollection<WtWhereCriteria> listWhere)
        {
            // Index of the next row to fill; Prepare must already have created rows 0 and 1 for
            // the first criterion.
            int i = 0;
            foreach (WtWhereCriteria where in listWhere)
            {
                // Quick-find entries are not turned into rows.
                if (where.IsOrCriteria == true)
                {
                    continue;
                }
                bool bFound = false;
                // Criteria on fields outside ListFields are skipped and do not use up a row.
                foreach (DistinctValue s in ListFields)
                {
                    if (s.Value.Equals(where.Field))
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound == false)
                {
                    continue;  //could not find this field in our list of fields
                }
                WtFilterItem item = controlFilter.spFilterItems.Children[i++] as WtFilterItem; 
                item.cbField.SelectedValue = where.Field;

                // The operator list is picked by type as in ComboField_SelectionChanged, with
                // DateTime falling into the comparison list.
                Type selected = dictFieldTypes[MainApp.ModuleDataAccess.DataTable.DataGridUtils.PrettyColumnName(where.Field)];

                if (selected.Equals(typeof(string)))
                {
                    PopulateOperatorsCombo_String(item);
                }
                else if (selected.Equals(typeof(Boolean))) //bool
                {
                    PopulateOperatorsCombo_Bool(item);
                }
                else //int, long
                {
                    PopulateOperatorsCombo_Int(item);
                }

                bool isParsed = false;

                // Each stored operator is turned back into the label that CreateWtWhereCriteria
                // produced it from.
                switch (where.Operator)
                {
                    case "<":
                    case "<=":
                    case ">":
                    case ">=":
                        item.cbOperator.Text = where.Operator;
                        break;

                    case "<>":
                        item.cbOperator.Text = "not equals";
                        break;

                    // Any "=" criterion whose value is exactly "T" or "F" is shown as a bool row,
                    // whatever the field's type.
                    case "=":
                        // Bools
                        if (where.Value.Equals("T") || where.Value.Equals("F"))
                        {
                            PopulateValueCombo_Bool(item);
                            item.ValueText = where.Value.Equals("T") ? "True" : "False";
                            isParsed = true;
                        }
                        else
                        {
                            item.cbOperator.Text = "equals";
                        }
                        break;

                    // The wildcard positions pick the label, and every "%" is removed from the
                    // text: "%abc%" becomes contains "abc", "abc%" starts with and "%abc" ends
                    // with.
                    case "like":

                        // Check if starts with "%"
                        if (where.Value.StartsWith("%"))
                        {
                            // Check if ends with "%"
                            if (where.Value.EndsWith("%"))
                            {
                                item.cbOperator.Text = "contains";
                                item.ValueText = where.Value.Replace("%", "");
                                isParsed = true;
                            }
                            else
                            {
                                item.cbOperator.Text = "ends with";
                                item.ValueText = where.Value.Replace("%", "");
                                isParsed = true;
                            }
                        }
                        else
                        {
                            item.cbOperator.Text = "starts with";
                            item.ValueText = where.Value.Replace("%", "");
                            isParsed = true;
                        }
                        break;

                    // Clause-only entries are recognized from their text; "is not null" does not
                    // contain the substring "is null", so the two checks cannot be confused.
                    default:

                        // Strings of "is null"
                        if (where.IsClauseStringOnly == true)
                        {
                            if (where.Value.Contains("is null"))
                            {
                                item.cbOperator.Text = "is null";
                                isParsed = true;
                            }
                            else if (where.Value.Contains("is not null"))
                            {
                                item.cbOperator.Text = "is not null";
                                isParsed = true;
                            }
                        }

                        break;
                }
                // When no case above set the value, the stored Value is copied unchanged, so "="
                // 42 shows as "42".
                if (isParsed == false)
                    item.ValueText = where.Value;

                // After i++ this reveals the row that follows the one just filled and appends
                // another below it, so the next criterion finds a row at index i.
                btnAND_Click(((WtFilterItem)controlFilter.spFilterItems.Children[i]).btnAND, null);
            }
        }

        #region Operators' Combobox Populating Methods

        private void PopulateOperatorsCombo_String(WtFilterItem item)
        {
            item.cbOperator.Items.Clear();

            foreach (string i in listOperatorsString)
            {
                item.cbOperator.Items.Add(new RadComboBoxItem() { Content = i });
            }

            // Index 2 of listOperatorsString is "contains".
            item.cbOperator.SelectedIndex = 2;
            item.cbOperator.IsEnabled = true;
        }

        private void PopulateOperatorsCombo_Int(WtFilterItem item)
        {
            item.cbOperator.Items.Clear();

            foreach (string j in listOperatorsInt)
            {
                item.cbOperator.Items.Add(new RadComboBoxItem() { Content = j });
            }

            // Index 0 of listOperatorsInt is "equals".
            item.cbOperator.SelectedIndex = 0;
            item.cbOperator.IsEnabled = true;
        }

        private void PopulateOperatorsCombo_Bool(WtFilterItem item)
        {
            item.cbOperator.Items.Clear();
            item.cbOperator.Items.Add(new RadComboBoxItem() { Content = "is" });

            item.cbOperator.SelectedIndex = 0;
            // The single operator is disabled because there is nothing to choose.
            item.cbOperator.IsEnabled = false;
        }

        private void PopulateValueCombo_Bool(WtFilterItem item)
        {
            // Replaces any existing value control, so a text box or date picker in that row is
            // discarded.
            item.ccValue.Content = new RadComboBox() { Width = 130 };
            (item.ccValue.Content as RadComboBox).Items.Add(new RadComboBoxItem() { Content = "True" });
            (item.ccValue.Content as RadComboBox).Items.Add(new RadComboBoxItem() { Content = "False" });
        }

        #endregion

        /// <summary>
        /// Only the text is cleared; quick-find entries remain in listWhereCriteria until
        /// RemoveQuickFindCriteria runs.
        /// </summary>
        public void ClearQuickFindText()
        {
            controlFilter.txtQuickFind.Text = string.Empty;
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // Copying the event to a local means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
