/*
 * Drives file transfers to a sync service from a test form in two independent ways. Start/Stop
 * configures a shared IPSyncMobile instance with callbacks, after which Upload and Download queue
 * operations on it, and each callback marshals its data onto the UI thread with Invoke before
 * touching a control. Start2/Stop2 instead builds a synchronous operation manager, and
 * Upload2/Download2 hand it a one-item list, call DoOperation and show a message based on
 * HasErrors. Upload2 and Download2 do nothing until Start2 has created the manager, and the Load
 * handler fills the settings boxes before any button is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Pelmevia.IPSyncMobile;
using Pelmevia.IPSyncMobile.IPSyncService;
using System.Drawing;
using Pelmevia.Mobile.PPC.Utility;
using IPSyncService = Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class IPSyncTest : Form
    {
        /// <summary>
        /// One configuration object is kept for the form's life and overwritten on each Start,
        /// unlike opManConfig, which is recreated.
        /// </summary>
        private IPSyncMobileConfiguration configSync = new IPSyncMobileConfiguration();
        IPSyncMobile.IPSyncMobile mobisync = new IPSyncMobile.IPSyncMobile();
        /// <summary>
        /// Decides whether the next press of btnStartIPSync starts or stops mobisync, and matches
        /// the label the button shows.
        /// </summary>
        private bool bStarted = false;

        private IPSyncMobileConfiguration opManConfig;
        /// <summary>
        /// Null until Start2 is first pressed; Upload2 and Download2 check it and return silently
        /// while it is null.
        /// </summary>
        private IPSyncMobileSynchronousOperationManager opMan;
        private bool bOpManstarted = false;

        #region Init
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnStartIPSync;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox textBoxStatus;
        private TextBox txtChunkSize;
        private Label label1;
        private TextBox txtURL;
        private TextBox txtUser;
        private Label label2;
        private Label label3;
        private TextBox txtPass;
        private Label label4;
        private TextBox txtDownloadSize;
        private Button btnUploadCmd;
        private Button btnDownloadCmd;
        private Button btnStartCmd; 
        #endregion

        public IPSyncTest()
        {
            InitializeComponent();
        }

        private void btnStartIPSync_Click(object sender, EventArgs e)
        {
            if (!bStarted)
            {
                // int.Parse throws on empty or non-numeric chunk text, and since that happens
                // before StartIPSync, bStarted stays false and the button keeps its Start label.
                configSync.MaxChunkSize = int.Parse(txtChunkSize.Text);
                configSync.RetryCount = 3;
                configSync.ServiceLogin = txtUser.Text;
                configSync.ServicePassword = txtPass.Text;
                configSync.ServiceURL = txtURL.Text;
                configSync.ThreadLoopWait = 100;
                // All callbacks are assigned before StartIPSync so the configuration passed in
                // already carries them.
                configSync.operationCompleteCallback = new Action<object>(OnOperationCompleted);
                configSync.operationErrorCallback = new Action<object>(OnOperationError);
                configSync.operationProgressCallback = new Action<object>(OnOperationProgress);
                configSync.serviceConnectionStatusCheck = new Action<object>(OnServiceConnectionStatusCheck);
                mobisync.ipsyncEvent = new Action<object>(OnIPSyncEvent);

                mobisync.StartIPSync(configSync);
                bStarted = true;
                btnStartIPSync.Text = "Stop";
            }
            else
            {
                mobisync.StopIPSync();
                bStarted = false;
                btnStartIPSync.Text = "Start";
            }

        }

        private void OnIPSyncEvent(object sender)
        {
            // Invoke runs UpdateEvent on the thread that owns textBoxStatus; the event object
            // travels as the sender argument of an EventHandler.
            textBoxStatus.Invoke(new EventHandler(UpdateEvent), new[] { sender, EventArgs.Empty });
        }

        private void UpdateEvent(object sender, EventArgs args)
        {
            IPSyncMobileEvent evt = (IPSyncMobileEvent)sender;
            textBoxStatus.Text += evt.ToString();
            // Moving the caret to the end and scrolling keeps the newest text in view; nothing
            // here adds a line break between events.
            textBoxStatus.SelectionStart = textBoxStatus.Text.Length;
            textBoxStatus.ScrollToCaret();
        }
        
        private void OnOperationCompleted(object sender)
        {
        }

        private void OnOperationError(object sender)
        {
            // The error callback must pass an array of PelmeviaError; any other argument makes
            // this cast throw.
            IPSyncService.PelmeviaError[] wErrs = (IPSyncService.PelmeviaError[])sender;
            textBoxStatus.Invoke(new EventHandler(UpdateStatusText), new object[] { wErrs, EventArgs.Empty });
        }

        private void UpdateStatusText(object sender, EventArgs args)
        {
            IPSyncService.PelmeviaError[] wErrs = (IPSyncService.PelmeviaError[])sender;
            StringBuilder sb = new StringBuilder();
            // Each error description goes on its own line; an empty array appends nothing.
            foreach (IPSyncService.PelmeviaError wErr in wErrs)
            {
                sb.AppendLine(wErr.ErrorDesc);
            }
            textBoxStatus.Text += sb.ToString();
        }

        private void OnOperationProgress(object sender)
        {
            progressBar1.Invoke(new EventHandler(UpdateProgress), new[] { sender, EventArgs.Empty });
        }

        private void UpdateProgress(object sender, EventArgs e)
        {
            IPSyncService.IPSyncOperation OpStatus = (IPSyncService.IPSyncOperation)sender;
            int iPercent = OpStatus.ProgressPercent;
            // The designer leaves the bar at its default 0 to 100 range, and ProgressBar throws
            // for a Value outside Minimum to Maximum, so ProgressPercent must stay within it.
            progressBar1.Value = iPercent;
            progressBar1.Update();
        }
        
        private void OnServiceConnectionStatusCheck(object sender)
        {
            txtURL.Invoke(new EventHandler(UpdateLabel), new[] { sender, EventArgs.Empty });
        }

        private void UpdateLabel(object sender, EventArgs e)
        {
            // The connection check passes a boxed bool; green marks the URL box as reachable, gray
            // as not.
            bool bIsOnline = (bool)sender;
            //check if able to connect
            if (bIsOnline)
            {
                txtURL.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                txtURL.BackColor = System.Drawing.Color.LightGray;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                IPSyncService.IPSyncOperation iOp = new IPSyncService.IPSyncOperation();
                iOp.DeviceFileName = dlg.FileName;
                iOp.DataTransferDirection = IPSyncService.IPSyncOperationIPSyncDataTransferDirection.Upload;
                // Under the XmlSerializer convention for generated proxies, a value-type member is
                // sent only when its Specified flag is true, so this line is needed for the
                // direction to be sent.
                iOp.DataTransferDirectionSpecified = true;
                mobisync.QueueIPSyncOperation(iOp);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                IPSyncService.IPSyncOperation iOp = new IPSyncService.IPSyncOperation();
                iOp.DeviceFileName = dlg.FileName;
                iOp.DataTransferDirection = IPSyncService.IPSyncOperationIPSyncDataTransferDirection.Download;
                iOp.DataTransferDirectionSpecified = true;

                // The download size goes over as the raw box text, with no parsing or check on
                // this side.
                iOp.InCommandBytes = txtDownloadSize.Text;                
                mobisync.QueueIPSyncOperation(iOp);
            }                        
        }

        private void IPSyncTest_Load(object sender, EventArgs e)
        {
            // 200 * 1024 = 204800, the same chunk size the designer had already set.
            txtChunkSize.Text = (200 * 1024).ToString();
            txtURL.Text = WtPpcUtility.IPSyncServiceUrl;
            txtUser.Text= "Admin";
            txtPass.Text = "";

            // 5L * 1024 * 1024 = 5242880; the L suffix makes the multiplication use long.
            txtDownloadSize.Text = (5L * 1024 * 1024).ToString();
        }

        private void btnUploadCmd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                IPSyncService.IPSyncOperation iOp = new IPSyncService.IPSyncOperation();
                iOp.DeviceFileName = dlg.FileName;
                iOp.DataTransferDirection = IPSyncService.IPSyncOperationIPSyncDataTransferDirection.Upload;
                iOp.DataTransferDirectionSpecified = true;
                // OperationName is set only on the Upload2 and Download2 paths, not on the queued
                // ones.
                iOp.OperationName = "Uploading " + dlg.FileName;

            
                List<IPSyncService.IPSyncOperation> iOps = new List<Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperation>();
                iOps.Add(iOp);
                // The null check comes after the dialog and operation are built, so before Start2
                // a chosen file is dropped without any message.
                if (opMan == null)
                    return;
                // HasErrors is read as soon as DoOperation returns, and the message box reports
                // the outcome of that call.
                opMan.DoOperation(iOps);
                if (opMan.HasErrors())
                    MessageBox.Show("completed with errors!");
                else
                    MessageBox.Show("success!");
            }
        }

        private void btnDownloadCmd_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                IPSyncService.IPSyncOperation iOp = new IPSyncService.IPSyncOperation();
                iOp.DeviceFileName = dlg.FileName;
                iOp.DataTransferDirection = IPSyncService.IPSyncOperationIPSyncDataTransferDirection.Download;
                iOp.DataTransferDirectionSpecified = true;

                // As with Download, the size text is passed unparsed, and here the operation also
                // gets a name for the manager.
                iOp.InCommandBytes = txtDownloadSize.Text;
                iOp.OperationName = "Downloading " + dlg.FileName;

                List<IPSyncService.IPSyncOperation> iOps = new List<Pelmevia.IPSyncMobile.IPSyncService.IPSyncOperation>();
                iOps.Add(iOp);
                if (opMan == null)
                    return;
                opMan.DoOperation(iOps);
                if (opMan.HasErrors())
                    MessageBox.Show("completed with errors!");
                else
                    MessageBox.Show("success!");
            }

        }

        private void btnStartCmd_Click(object sender, EventArgs e)
        {
            if (!bOpManstarted)
            {
                // A new configuration is built on each Start2 with no callbacks set, so this path
                // reports only through HasErrors and the message boxes.
                opManConfig = new IPSyncMobileConfiguration();
                opManConfig.MaxChunkSize = int.Parse(txtChunkSize.Text);
                opManConfig.RetryCount = 3;
                opManConfig.ServiceLogin = txtUser.Text;
                opManConfig.ServicePassword = txtPass.Text;
                opManConfig.ServiceURL = txtURL.Text;
                opManConfig.ThreadLoopWait = 100;

                opMan = new IPSyncMobileSynchronousOperationManager(opManConfig);
                bOpManstarted = true;
                btnStartCmd.Text = "Stop2";
            }
            else
            {
                // Guarded in case the manager is missing; the flag and label reset either way.
                if (opMan != null)
                {
                    opMan.ShutDown();
                }
                bOpManstarted = false;
                btnStartCmd.Text = "Start2";
            }
        }
    }
}
