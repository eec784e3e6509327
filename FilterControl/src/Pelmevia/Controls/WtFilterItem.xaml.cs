/*
 * Reads and writes the state of one filter row. IsButtonAND tests the AND button's caption.
 * ValueText chooses its conversion by the runtime type of the editor inside ccValue: a date
 * picker, a combo box, or otherwise a TextBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Pelmevia.Common;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Input;

namespace Pelmevia.Controls
{
    public partial class WtFilterItem : UserControl
    {
        public WtFilterItem()
        {
            InitializeComponent();
        }

        public bool IsButtonAND
        {
            // Expects the button content to be a TextBlock, and is true only when its text is
            // exactly "+".
            get { return ((btnAND.Content as TextBlock)).Text.Equals("+"); }
        }

        public String ValueText
        {
            get
            {
                // A date picker must have a selected date, because .Value on an empty Nullable
                // throws; the date is formatted as a culture-dependent short date.
                if (ccValue.Content is RadDatePicker)
                    return ((ccValue.Content as RadDatePicker).SelectedDate.Value.ToShortDateString());
                else if (ccValue.Content is RadComboBox)
                    return ((ccValue.Content as RadComboBox).Text);
                else return ((ccValue.Content as TextBox).Text);
            }
            set
            {
                // DateTime.Parse uses the current culture, so the string must match its date
                // format.
                if (ccValue.Content is RadDatePicker)
                    (ccValue.Content as RadDatePicker).SelectedDate = DateTime.Parse(value);
                else if (ccValue.Content is RadComboBox)
                {
                    // The match is exact and case-sensitive: "T" sets "True", while "t", "F" or ""
                    // all set "False".
                    if (value.Equals("T"))
                        (ccValue.Content as RadComboBox).Text = "True";
                    else (ccValue.Content as RadComboBox).Text = "False";
                }
                else (ccValue.Content as TextBox).Text = value;
            }
        }
    }
}
