/*
 * Provides a small status window whose label a caller rewrites while a long task runs, then closes
 * through CloseForm. The title comes from the language strings, and the window is centred when it
 * loads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlServerCe;

using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC
{
    public class ProgressDlg : Form
    {
        private Label StatusLabel;

        public ProgressDlg() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            System.GC.Collect();
        }

        private void InitializeComponent()
        {
            this.StatusLabel = new System.Windows.Forms.Label();

            this.StatusLabel.Location = new System.Drawing.Point(8, 8);
            this.StatusLabel.Size = new System.Drawing.Size(232, 88);

            this.ClientSize = new System.Drawing.Size(242, 104);
            this.Controls.Add(this.StatusLabel);
            this.Load += new EventHandler(ProgressDlg_Load);
        }

        private void LoadLanguageStrings()
        {
            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_PROCESS_PC_DATA_TITLE;
            StatusLabel.Text = "";
        }

        private void ProgressDlg_Load(object sender, EventArgs e)
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            WtMobileUtility.CenterForm(this);
            LoadLanguageStrings();
        }

        /// <summary>
        /// Refresh repaints at once, so the new text shows even while the caller keeps the UI
        /// thread busy.
        /// </summary>
        public void UpdateProgress(string status)
        {
            StatusLabel.Text = status;
            this.Refresh();
        }

        public void CloseForm()
        {
            this.Close();
        }
    }
}
