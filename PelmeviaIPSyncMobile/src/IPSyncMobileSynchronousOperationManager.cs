/*
 * Runs a list of sync operations as one blocking call and shows their progress in a modal dialog.
 * The constructor creates the dialog and sets defaults. Init routes the dialog's buttons and the
 * configuration's callbacks to this object, makes the dialog's Load resume the engine, and starts
 * the engine. DoOperation pauses the engine, queues the operations and blocks in ShowDialog; the
 * engine's callbacks then update the dialog until the queue empties, an error arrives or the user
 * closes it. Init must therefore run before DoOperation, either directly or through the
 * configuration constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    public class IPSyncMobileSynchronousOperationManager
    {
        private IPSyncMobile m_mobiSync = new IPSyncMobile();
        /// <summary>
        /// Holds the last operation handed to OnOperationComplete. It stays null until the first
        /// completion, and HasErrors and ClearErrors read it.
        /// </summary>
        private IPSyncOperation m_OperationResult;
        /// <summary>
        /// Replaced by each DoOperation call; its count is the total shown in the progress line,
        /// and OnRetry queues its items again.
        /// </summary>
        private List<IPSyncOperation> m_DoOperation_Queued = new List<IPSyncOperation>();
        private IPSyncMobileProgress m_progressDlg;

        /// <summary>
        /// With these defaults the dialog offers Retry on failure, waits for Close on success, and
        /// shows connection status.
        /// </summary>
        public IPSyncMobileSynchronousOperationManager()
        {
            //create the progressdlg
            m_progressDlg = new IPSyncMobileProgress("Status", "Please wait...");

            //set the standard variables
            this.AllowRetry = true;
            this.AutoClose = false;
            this.ShowConnectionStatus = true;
            this.Title = string.Empty;
        }

        public IPSyncMobileSynchronousOperationManager(IPSyncMobileConfiguration config) : this()
        {
            this.Init(config);
        }

        public void Init(IPSyncMobileConfiguration config)
        {
            //override the function calls
            m_progressDlg.m_OnRetry = new Action<object>(this.OnRetry);
            m_progressDlg.m_OnClose = new Action<object>(this.OnClose);
            m_progressDlg.m_OnCancel = new Action<object>(this.OnCancel);
            // The sync restarts once the dialog has its window: the callbacks Invoke on it.
            m_progressDlg.Load += delegate { m_mobiSync.ResumeIPSync(); };

            //override the config function calls
            config.operationStartingCallback = new Func<IPSyncOperation, IPSyncOperation>(this.OnOperationStarting);
            // Every engine notification is redirected to this manager, replacing any callbacks
            // already set on config.
            config.operationProgressCallback = new Action<object>(this.OnOperationProgress);
            config.operationCompleteCallback = new Action<object>(this.OnOperationComplete);
            config.operationQueueEmpty = new Action(this.OnQueueIsEmpty);
            config.operationErrorCallback = new Action<object>(this.OnOperationError);
            config.serviceConnectionStatusCheck = new Action<object>(this.OnConnectionStatusCheck);

            //start the sync manager
            m_mobiSync.StartIPSync(config);
        }
        
        public IPSyncOperation OperationResult 
        {
            get { return m_OperationResult; }
        }
 
        public bool TestServiceConnection()
        {
            return m_mobiSync.IsServiceConnected();
        }

        public bool TestNetworkConnection()
        {
            return m_mobiSync.IsNetworkConnected();
        }

        public void InitialNetworkConnectionCheck()
        {
            m_mobiSync.InitialNetworkConnectionCheck();
        }
        
        public bool HasErrors()
        {
            // True only when the stored result carries at least one error; an empty array counts
            // as no errors.
            return ((m_OperationResult.ErrorList != null) && (m_OperationResult.ErrorList.Length > 0));
        }

        /// <summary>
        /// Swapping in an empty array makes HasErrors return false; with no stored result there is
        /// nothing to clear.
        /// </summary>
        private void ClearErrors()
        {
            if (m_OperationResult != null)
                m_OperationResult.ErrorList = new List<PelmeviaError>().ToArray();
        }

        public string GetConnectionToken()
        {
            if (m_mobiSync != null)
            {
                return m_mobiSync.ConnectionToken;
            }
            
            return string.Empty;
        }

        public void AddFunc(int iCommand, Func<IPSyncOperation, IPSyncOperation> funcOp)
        {
            m_mobiSync.AddFunc(iCommand, funcOp);
        }

        public void ClearFunc()
        {
            m_mobiSync.Clearfunc();
        }
        
        #region Event Handlers for the callbacks
        private void OnConnectionStatusCheck(object sender)
        {
            // The engine must pass a boxed bool here, or the cast throws.
            bool bConnected = (bool)sender;
            if (this.ShowConnectionStatus)
            {
                m_progressDlg.ConnectionStatus = bConnected ? "Status: Connected" : "Status: Not Connected";
                m_progressDlg.UpdateProgress();
            }
        }

        private IPSyncOperation OnOperationStarting(IPSyncOperation sender)
        {
            // A starting operation is displayed exactly like a progress report and is handed back
            // to the engine unchanged.
            this.OnOperationProgress(sender);
            return sender;
        }
 
        public void OnOperationProgress(object sender)
        {
            IPSyncOperation opResult = (IPSyncOperation)sender;
            
            int iPercent = opResult.ProgressPercent;
            
            int iTotalOps =  this.m_DoOperation_Queued.Count;
            int iRemainingOps = m_mobiSync.GetQueuedCount();
            // Example: three operations queued by DoOperation and two still counted by the engine
            // give iCurrentOp 1, shown as "Progress 1 of 3" with the operation name on the next
            // line.
            int iCurrentOp = iTotalOps - iRemainingOps;
            m_progressDlg.OperationProgressName = string.Format("Progress {0} of {1}\r\n{2}", iCurrentOp.ToString(), iTotalOps.ToString(), opResult.OperationName);
                        
            m_progressDlg.ProgressPercent = iPercent;
            if ((opResult.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Download) ||
                (opResult.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Upload))
            {
                // A download at 0 % shows a server-preparation message, while an upload at 0 %
                // still shows "Transferring data 0 %". Cancel is offered only for transfers in
                // either direction.
                if ((iPercent == 0) && (opResult.DataTransferDirection == IPSyncOperationIPSyncDataTransferDirection.Download))
                {
                    m_progressDlg.ProgressText = "Preparing data on server..";
                }
                else
                {
                    m_progressDlg.ProgressText = "Transferring data " + iPercent.ToString() + " % ";
                }
                m_progressDlg.ShowCancel(true);
            }
            else
            {
                // Other operations show the percentage only once it is above zero, and they never
                // offer Cancel.
                if (iPercent > 0)
                {
                    m_progressDlg.ProgressText = iPercent.ToString() + " % ";
                }
                else
                {
                    m_progressDlg.ProgressText = "";
                }
                m_progressDlg.ShowCancel(false);
            }
            m_progressDlg.UpdateProgress();
        }

        private void OnOperationComplete(object sender)
        {
            //save some variables
            this.m_OperationResult = (IPSyncOperation)sender;
            
            // On error, the Retry button appears only if AllowRetry is set, and the engine queue
            // is emptied. On success, Retry and Cancel are hidden. Close is not shown here;
            // OnQueueIsEmpty and OnOperationError do that.
            if (this.HasErrors())
            {
                m_progressDlg.UpdateProgress();
                if (this.AllowRetry)
                {
                    m_progressDlg.ShowRetry(true);
                }
                m_mobiSync.ClearQueue();
            }
            else
            {
                m_progressDlg.UpdateProgress();
                m_progressDlg.ShowRetry(false);
                m_progressDlg.ShowCancel(false);
            }
        }

        private void OnQueueIsEmpty()
        {
            // Judges the whole run by the errors of the last completed operation, since that is
            // the only result stored.
            if (this.HasErrors())
            {
                m_progressDlg.UpdateProgress();
                if (this.AllowRetry)
                {
                    m_progressDlg.ShowRetry(true);
                }
                m_mobiSync.ClearQueue();
                
                //clear the progress bars
                m_progressDlg.ShowCancel(false);
                m_progressDlg.ShowClose(true);
            }
            else
            {
                //successful and automatically close the dialog
                if (this.AutoClose == true)
                {
                    // With AutoClose, the fields are blanked and the dialog is closed with OK,
                    // which DoOperation returns to its caller.
                    m_progressDlg.ProgressPercent = 0;
                    m_progressDlg.ProgressText = "";
                    m_progressDlg.OperationProgressName = "";
                    m_progressDlg.ConnectionStatus = "";
                    m_progressDlg.UpdateProgress();

                    m_progressDlg.CloseDialog(DialogResult.OK);
                }
                else
                {
                    //clear the progress bars
                    m_progressDlg.ProgressText = string.IsNullOrEmpty(this.OperationsCompleteText) ?
                        "Transfer and setup complete.": this.OperationsCompleteText;

                    // Without AutoClose, the dialog stays open with a completion message until the
                    // user presses Close. The message is OperationsCompleteText, or a default when
                    // that is null or empty.
                    m_progressDlg.OperationProgressName = "";
                    m_progressDlg.ConnectionStatus = "";
                    m_progressDlg.UpdateProgress();
 
                    //show close
                    m_progressDlg.ShowCancel(false);
                    m_progressDlg.ShowClose(true);
                }
            }
        }

        /// <summary>
        /// Ends the run on an engine error: the queue is emptied and the error descriptions replace
        /// the progress text. Cancel is hidden, Retry appears if AllowRetry is set, and Close is
        /// always shown.
        /// </summary>
        private void OnOperationError(object sender)
        {
            m_mobiSync.ClearQueue();

            // The error text is marshalled onto the dialog's thread. The casts require sender to
            // be a PelmeviaError array.
            this.m_progressDlg.Invoke(new EventHandler(this.UpdateStatusText), new object[] { (PelmeviaError[])sender, EventArgs.Empty });
            
            //set the errors
            m_progressDlg.UpdateProgress();
            m_progressDlg.ShowCancel(false);
            if (this.AllowRetry)
                m_progressDlg.ShowRetry(true);
            m_progressDlg.ShowClose(true);
        }

        private void UpdateStatusText(object sender, EventArgs e)
        {
            // Each error's ErrorDesc goes on its own line; an empty array leaves the progress text
            // empty.
            PelmeviaError[] errList = (PelmeviaError[])sender;
            StringBuilder sbError = new StringBuilder();
            foreach (PelmeviaError errItem in errList)
            {
                sbError.AppendLine(errItem.ErrorDesc);
            }
            m_progressDlg.ProgressText = sbError.ToString();
            m_progressDlg.UpdateProgress();
        }
        #endregion

        /// <summary>
        /// Blocks until the dialog closes and returns its DialogResult, which is OK when AutoClose
        /// shuts the dialog after a clean run.
        /// </summary>
        public System.Windows.Forms.DialogResult DoOperation(List<IPSyncOperation> operList)
        {
            //save the reference in the case of a retry operation
            m_DoOperation_Queued = operList;
            
            //pause the operation
            m_mobiSync.PauseIPSync();
            // Pending window messages are processed while the engine is paused and before any
            // operation is queued; the engine resumes only when the dialog's Load fires inside
            // ShowDialog.
            Application.DoEvents();
            
            //queue up all operations
            foreach (IPSyncOperation operItem in operList)
            {
                m_mobiSync.QueueIPSyncOperation(operItem);
            }
            
            //show the dialog
            m_progressDlg.Title = this.Title;
            // Title defaults to string.Empty, which the dialog's Load turns into "Status".
            DialogResult retVal = m_progressDlg.ShowDialog();
            return retVal;
        }
        
        public bool AllowRetry { get; set; }
        public bool AutoClose { get; set; }
        public bool ShowConnectionStatus { get; set; }
        public string Title { get; set; }
        public string OperationsCompleteText { get; set; }

        //if the operation fails the first time, then retry the opperation
        private void OnRetry(object sender)
        {
            //first clear everything out
            m_progressDlg.ProgressText = string.Empty;
            // The dialog is reset to a waiting state, with its Retry and Close buttons hidden,
            // before the same list is queued again.
            m_progressDlg.OperationProgressName = "Please wait...";
            m_progressDlg.UpdateProgress();
            m_progressDlg.ShowRetry(false);
            m_progressDlg.ShowClose(false);
            
            //clear all errors
            ClearErrors();
  
            //and redo the operation (also after Cancel, which paused the sync)
            m_mobiSync.ClearQueue();
            // The engine queue is emptied before the list is added back, so the retry starts again
            // from the list's first operation rather than after any leftovers.
            m_mobiSync.ResumeIPSync();
            foreach (IPSyncOperation operItem in m_DoOperation_Queued)
            {
                m_mobiSync.QueueIPSyncOperation(operItem);
            }
        }

        private void OnCancel(object sender)
        {
            // Pausing is all Cancel does: the dialog stays open and shows a cancelling message,
            // and no button changes.
            m_mobiSync.PauseIPSync();

            m_progressDlg.ProgressText = "Operation Cancelling..";
            m_progressDlg.UpdateProgress();
        }

        /// <summary>
        /// Left empty because the dialog's Close handler closes the form itself after calling this.
        /// </summary>
        private void OnClose(object sender)
        {
            // take default action.
        }

        /// <summary>
        /// Stops the engine and leaves the dialog untouched.
        /// </summary>
        public void ShutDown()
        {
            m_mobiSync.Shutdown();
        }
    }
}
