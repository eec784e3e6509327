using System;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A date field that may be empty: DateTime.MinValue stands for "no date" and shows as an
    /// unticked picker. It hosts a System.Windows.Forms.DateTimePicker rather than deriving from
    /// it, so ScannableBaseForm's tests for that type don't apply to it.
    /// </summary>
    public class DateTimePicker : UserControl
    {
        private readonly System.Windows.Forms.DateTimePicker m_dtpDate = new System.Windows.Forms.DateTimePicker();

        public DateTimePicker()
        {
            m_dtpDate.Dock = DockStyle.Fill;
            m_dtpDate.Format = DateTimePickerFormat.Short;
            m_dtpDate.ShowCheckBox = true;
            m_dtpDate.LostFocus += delegate(object sender, EventArgs e) { OnLostFocus(e); };
            Controls.Add(m_dtpDate);
        }

        public DateTime Value
        {
            get { return m_dtpDate.Checked ? m_dtpDate.Value : DateTime.MinValue; }
            set
            {
                m_dtpDate.Checked = (value >= System.Windows.Forms.DateTimePicker.MinimumDateTime);
                if (m_dtpDate.Checked)
                    m_dtpDate.Value = value;
            }
        }

        /// <summary>
        /// The date as shown, or an empty string when there is none.
        /// </summary>
        public override string Text
        {
            get { return m_dtpDate.Checked ? m_dtpDate.Value.ToShortDateString() : ""; }
            set { base.Text = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_dtpDate.Focus();
        }
    }
}
