/*
 * Shows a progress dialog whose texts, percentage and Retry, Close and Cancel buttons are driven
 * from outside. Callers set the public properties and then call UpdateProgress, which pushes each
 * value into its control through Control.Invoke so the change runs on the thread that owns the
 * control; setting a property alone changes nothing on screen. The Show* methods and CloseDialog
 * marshal the same way, and button clicks are passed out through the three public Action fields.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.IPSyncMobile
{
    public partial class IPSyncMobileProgress : Form
    {
        public IPSyncMobileProgress()
        {
            InitializeComponent();
        }

        public IPSyncMobileProgress(string sTitle, string sProgressText)
        {
            // Load keeps this title if it is non-empty, but it replaces ProgressText with "Please
            // wait..." in every case.
            this.Title = sTitle;
            this.ProgressText = sProgressText;

            InitializeComponent();
        }

        public string Title { get; set; }

        public string ProgressText { get; set; }

        public int ProgressPercent { get; set; }

        public string OperationProgressName { get; set; }

        public string ConnectionStatus { get; set; }

        /// <summary>
        /// Each time the form loads, this resets every displayed value and hides all three buttons,
        /// so a caller must show buttons again after Load. An empty or null Title becomes "Status".
        /// </summary>
        private void IPSyncMobileProgress_Load(object sender, EventArgs e)
        {
            //first setup the form
            this.Title = string.IsNullOrEmpty(this.Title) ? "Status" : this.Title;
            this.ProgressText = "Please wait...";
            this.ProgressPercent = 0;

            //set the variables
            this.ConnectionStatus = string.Empty;
            this.OperationProgressName = string.Empty;

            //set some default button parameters
            btnRetry.Visible = false;
            btnClose.Visible = false;
            btnCancel.Visible = false;

            //config the ui
            InitialSetupUI();

            //and show some progress
            UpdateProgress();
        }
        
        /// <summary>
        /// Callbacks for the three buttons, each receiving the clicked button as its argument; when
        /// a field is null, a click does nothing beyond the form's own handling.
        /// </summary>
        public Action<object> m_OnRetry;
        public Action<object> m_OnClose;
        public Action<object> m_OnCancel;

        #region UI Code
        private void InitialSetupUI()
        {
            this.Invoke(new EventHandler(this.UpdateTitleUI), this.Title, EventArgs.Empty);
        }

        public void UpdateProgress()
        {
            // Invoke(Delegate, params object[]) passes the boxed value as sender and
            // EventArgs.Empty as args, matching the EventHandler signature that the UI methods
            // unpack.
            progressPercent.Invoke(new EventHandler(this.UpdateProgressUI), this.ProgressPercent, EventArgs.Empty);
            lblStatus.Invoke(new EventHandler(this.UpdateLblStatusUI), this.ProgressText, EventArgs.Empty);
            lblConnected.Invoke(new EventHandler(this.UpdateLblConnectedUI), this.ConnectionStatus, EventArgs.Empty);
            lblOperationName.Invoke(new EventHandler(this.UpdateLblOperationNameUI), this.OperationProgressName, EventArgs.Empty);
        }
        
        private void UpdateProgressUI(object sender, EventArgs args)
        {
            int iProgress = (int)sender;
            // ProgressBar rejects a Value outside Minimum..Maximum, which the designer leaves at 0
            // and 100, so ProgressPercent must stay within that range.
            progressPercent.Value = iProgress;
            
        }

        private void UpdateLblStatusUI(object sender, EventArgs args)
        {
            string sText = (string)sender;
            lblStatus.Text = sText;
            
        }

        private void UpdateLblConnectedUI(object sender, EventArgs args)
        {
            string sText = (string)sender;
            lblConnected.Text = sText;
        }

        private void UpdateLblOperationNameUI(object sender, EventArgs args)
        {
            string sText = (string)sender;
            lblOperationName.Text = sText;
        }

        private void UpdateTitleUI(object sender, EventArgs args)
        {
            string sText = (string)sender;
            this.Text = sText;

        }

        public void ShowRetry(bool bShow)
        {
            btnRetry.Invoke(new EventHandler(this.MakeRetryVisible), bShow, EventArgs.Empty);
        }

        private void MakeRetryVisible(object sender, EventArgs args)
        {
            bool bShow = (bool)sender;
            btnRetry.Visible = bShow;
        }

        public void ShowClose(bool bShow)
        {
            btnRetry.Invoke(new EventHandler(this.MakeCloseVisible), bShow, EventArgs.Empty);
        }

        private void MakeCloseVisible(object sender, EventArgs args)
        {
            bool bShow = (bool)sender;
            btnClose.Visible = bShow;
        }

        public void ShowCancel(bool bShow)
        {
            btnCancel.Invoke(new EventHandler(this.MakeCancelVisible), bShow, EventArgs.Empty);
        }

        private void MakeCancelVisible(object sender, EventArgs args)
        {
            bool bShow = (bool)sender;
            btnCancel.Visible = bShow;
        }

        /// <summary>
        /// The DialogResult given here becomes the value returned by ShowDialog once the form
        /// closes.
        /// </summary>
        public void CloseDialog(DialogResult dialogRes)
        {
            this.Invoke(new EventHandler(this.DoCloseDialog), dialogRes, EventArgs.Empty);
        }

        private void DoCloseDialog(object sender, EventArgs args)
        {
            this.DialogResult = (DialogResult)sender;
            this.Close();
        }
        #endregion

        #region Button Event Handlers
        private void btnRetry_Click(object sender, EventArgs e)
        {
            if (m_OnRetry != null)
            {
                m_OnRetry(sender);
            }

        }
        /// <summary>
        /// Runs the close callback first and closes the form afterwards, so the callback runs while
        /// the dialog is still open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (m_OnClose != null)
            {
                m_OnClose(sender);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_OnCancel != null)
            {
                m_OnCancel(sender);
            }
        }
        #endregion
    }
}
