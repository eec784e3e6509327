/*
 * A background sync engine. Callers on any thread queue operations, register local handlers, and
 * set the pause, stop or connection-check flags. Each such call signals one AutoResetEvent, so Run
 * wakes without waiting out ThreadLoopWait. Run takes at most one operation per pass under the
 * queue lock and hands it to RunOperation, which wraps the work in the configuration's callbacks
 * and raises an ipsyncEvent with the outcome. Service traffic goes through Call, which retries
 * connection failures and tracks a connected state that is reported only when it changes. Errors
 * from an operation's work are gathered into its ErrorList instead of ending the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    /// <summary>
    /// The sync engine. Queued operations run one at a time on the engine's own thread, and every
    /// callback of the configuration is called on that thread. An operation whose Command has a
    /// handler registered with AddFunc runs on the device only, whatever its direction; any other
    /// goes to the service: StartOperation, then the file in chunks of at most MaxChunkSize bytes
    /// (upload from or download to DeviceFileName, size and MD5 checked), then CompleteOperation.
    /// </summary>
    public class IPSyncMobile
    {
        /// <summary>
        /// Set by StartIPSync and read by the engine thread for the callbacks, limits and service
        /// settings.
        /// </summary>
        private IPSyncMobileConfiguration m_config;
        private IPSyncWebService m_service;
        /// <summary>
        /// Cached session token, filled on first need by ConnectionToken or RunServiceOperation and
        /// reused for every later service call.
        /// </summary>
        private string m_sToken;
        private Thread m_thread;
        /// <summary>
        /// These three flags are written by caller threads and read by the engine thread on each
        /// pass; volatile makes the loop see a change without taking a lock.
        /// </summary>
        private volatile bool m_bRunning;
        private volatile bool m_bPaused;
        private volatile bool m_bCheckConnection;
        /// <summary>
        /// Null means unknown, so the next SetServiceConnected reports its value even if it matches
        /// the earlier state.
        /// </summary>
        private bool? m_bServiceConnected;
        private readonly Queue<IPSyncOperation> m_queue = new Queue<IPSyncOperation>();
        private readonly Dictionary<int, Func<IPSyncOperation, IPSyncOperation>> m_funcs = new Dictionary<int, Func<IPSyncOperation, IPSyncOperation>>();
        /// <summary>
        /// Auto-reset: a Set made while the thread is busy is remembered, so the next WaitOne
        /// returns at once instead of sleeping.
        /// </summary>
        private readonly AutoResetEvent m_evtWake = new AutoResetEvent(false);

        /// <summary>
        /// Receives an IPSyncMobileEvent for every finished operation.
        /// </summary>
        public Action<object> ipsyncEvent;

        public void StartIPSync(IPSyncMobileConfiguration config)
        {
            // A stopped engine may be started again; the previous thread ends first.
            if (m_thread != null)
            {
                // Join returns only after the old Run loop sees m_bRunning false, so StopIPSync
                // must come before a restart or this call blocks.
                m_thread.Join();
            }

            m_config = config;
            m_service = new IPSyncWebService();
            m_service.Url = config.ServiceURL;
            // A timeout of zero or less keeps the proxy's own default.
            if (config.ServiceTimeout > 0)
            {
                m_service.Timeout = config.ServiceTimeout;
            }

            // Set before Start, so the new thread's first loop test already sees true.
            m_bRunning = true;
            m_thread = new Thread(Run);
            // A background thread does not keep the process alive when the program exits.
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        public void StopIPSync()
        {
            m_bRunning = false;
            // The wake lets Run see the cleared flag at once; an operation already running ends at
            // its next IsCancelled check.
            m_evtWake.Set();
        }

        public void Shutdown()
        {
            // Stopping alone keeps queued operations for a later StartIPSync; Shutdown discards
            // them first.
            ClearQueue();
            StopIPSync();
        }

        /// <summary>
        /// No further operation starts, and a file transfer in progress stops with an error.
        /// </summary>
        public void PauseIPSync()
        {
            // Run tests this flag under the queue lock before taking work; no wake is needed,
            // because pausing only holds work back.
            m_bPaused = true;
        }

        public void ResumeIPSync()
        {
            m_bPaused = false;
            // Wakes the thread so queued operations resume without waiting out ThreadLoopWait.
            m_evtWake.Set();
        }

        public void QueueIPSyncOperation(IPSyncOperation op)
        {
            lock (m_queue)
            {
                m_queue.Enqueue(op);
            }
            // Signals after the lock is released, so the woken thread can take the queue lock at
            // once.
            m_evtWake.Set();
        }

        public void ClearQueue()
        {
            lock (m_queue)
            {
                m_queue.Clear();
            }
        }

        public int GetQueuedCount()
        {
            lock (m_queue)
            {
                return m_queue.Count;
            }
        }

        public void AddFunc(int iCommand, Func<IPSyncOperation, IPSyncOperation> funcOp)
        {
            lock (m_funcs)
            {
                // Replaces any handler already set for the command. The lookup happens when the
                // operation runs, not when it is queued.
                m_funcs[iCommand] = funcOp;
            }
        }

        public void Clearfunc()
        {
            lock (m_funcs)
            {
                m_funcs.Clear();
            }
        }

        /// <summary>
        /// The token the service issued for this login, company and device; asked for on first use.
        /// Null while the service cannot be reached.
        /// </summary>
        public string ConnectionToken
        {
            get
            {
                // A failed request leaves the token empty, so the next read tries again.
                if (String.IsNullOrEmpty(m_sToken))
                {
                    try
                    {
                        m_sToken = RequestToken();
                    }
                    catch (Exception e)
                    {
                        RaiseEvent(IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.WARNING, e, null, "No connection token from the service.");
                    }
                }
                return m_sToken;
            }
        }

        /// <summary>
        /// True when the service's host accepts a connection.
        /// </summary>
        public bool IsServiceConnected()
        {
            try
            {
                Uri uri = new Uri(m_config.ServiceURL);
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(uri.Host, uri.Port, null, null);
                    return ar.AsyncWaitHandle.WaitOne(3000, false) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsNetworkConnected()
        {
            // Reports only whether some network interface is up, not whether the service answers.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The engine thread checks the service and reports the result to serviceConnectionStatusCheck.
        /// </summary>
        public void InitialNetworkConnectionCheck()
        {
            m_bCheckConnection = true;
            m_evtWake.Set();
        }

        public static void AddPelmeviaError(ref IPSyncOperation op, PelmeviaError err)
        {
            // Arrays cannot grow, so the errors are copied into a list and back: two existing
            // errors become a new array of three.
            List<PelmeviaError> errors = (op.ErrorList == null) ? new List<PelmeviaError>() : new List<PelmeviaError>(op.ErrorList);
            errors.Add(err);
            op.ErrorList = errors.ToArray();
        }

        public static bool GetDiskFreeBytes(string sDirectory, ref ulong nFreeBytes)
        {
            try
            {
                // On any failure the method returns false and leaves nFreeBytes as it was.
                nFreeBytes = (ulong)new DriveInfo(Path.GetFullPath(sDirectory)).AvailableFreeSpace;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Run()
        {
            // True once an operation has run since the last queue-empty notice, so
            // operationQueueEmpty fires once per batch rather than on every idle pass.
            bool bBusy = false;
            while (m_bRunning)
            {
                if (m_bCheckConnection)
                {
                    m_bCheckConnection = false;
                    // Reset to unknown so the check's result is reported even if the state has not
                    // changed.
                    m_bServiceConnected = null;
                    SetServiceConnected(IsServiceConnected());
                }

                IPSyncOperation op = null;
                lock (m_queue)
                {
                    // While paused, operations stay queued and the loop just waits.
                    if (!m_bPaused && m_queue.Count > 0)
                    {
                        op = m_queue.Dequeue();
                    }
                }

                if (op != null)
                {
                    bBusy = true;
                    RunOperation(op);
                }
                else
                {
                    // Recounts because op is also null when paused with work queued; a non-empty
                    // queue suppresses the empty notice.
                    if (bBusy && GetQueuedCount() == 0)
                    {
                        bBusy = false;
                        Action fnQueueEmpty = m_config.operationQueueEmpty;
                        Notify(o => fnQueueEmpty(), fnQueueEmpty, null);
                    }
                    // Sleeps until woken or for ThreadLoopWait ms, so the flags and queue are
                    // rechecked at least that often.
                    m_evtWake.WaitOne(m_config.ThreadLoopWait, false);
                }
            }
        }

        private void RunOperation(IPSyncOperation op)
        {
            Exception error = null;
            // A re-queued operation starts with no leftover errors and at 0 percent.
            op.ErrorList = null;
            op.ProgressPercent = 0;
            Func<IPSyncOperation, IPSyncOperation> fnStarting = m_config.operationStartingCallback;
            // The starting callback may replace the operation; a null return keeps the original.
            Notify(o => op = fnStarting(op) ?? op, fnStarting, null);

            try
            {
                Func<IPSyncOperation, IPSyncOperation> funcOp;
                lock (m_funcs)
                {
                    // TryGetValue leaves funcOp null when no handler is registered, which sends
                    // the operation to the service.
                    m_funcs.TryGetValue(op.Command, out funcOp);
                }

                if (funcOp != null)
                {
                    // The handler's result replaces op; any errors it puts in ErrorList count as a
                    // failure.
                    op = funcOp(op);
                }
                else
                {
                    RunServiceOperation(op);
                }
            }
            catch (Exception e)
            {
                error = e;
                AddPelmeviaError(ref op, new PelmeviaError { ErrorDesc = e.Message });
            }

            // Failure is judged by ErrorList alone, so errors added by TakeResult, IsCancelled or
            // the MD5 check count even when nothing was thrown.
            bool bFailed = (op.ErrorList != null && op.ErrorList.Length > 0);
            if (bFailed)
            {
                Notify(m_config.operationErrorCallback, op.ErrorList);
            }
            // With no OperationName and Command 7, the message reads "Operation 7 failed." or
            // "Operation 7 completed."
            RaiseEvent(bFailed ? IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.ERROR : IPSyncMobileEvent.IPSyncMobileEventPriorityLevel.INFORMATION,
                error, op.ErrorList, (op.OperationName ?? "Operation " + op.Command) + (bFailed ? " failed." : " completed."));
            // Runs for failed and successful operations alike, after the error callback and the
            // event.
            Notify(m_config.operationCompleteCallback, op);
        }

        private void RunServiceOperation(IPSyncOperation op)
        {
            if (String.IsNullOrEmpty(m_sToken))
            {
                // Fetched through Call, so connection failures are retried; a final failure throws
                // into RunOperation's catch.
                m_sToken = Call(RequestToken);
            }
            string sToken = m_sToken;

            // The Upload bit counts only when the direction is flagged as Specified; every other
            // case is treated as a possible download.
            bool bUpload = op.DataTransferDirectionSpecified && ((op.DataTransferDirection & IPSyncOperationIPSyncDataTransferDirection.Upload) != 0);
            if (bUpload)
            {
                op.DeviceFileSize = new FileInfo(op.DeviceFileName).Length;
                op.DeviceFileSizeSpecified = true;
                // Size and MD5 go out with StartOperation, so the service can check the upload;
                // the hash travels in ServiceFileMD5.
                op.ServiceFileMD5 = GetMD5(op.DeviceFileName);
            }

            TakeResult(op, Call(() => m_service.StartOperation(sToken, op)));
            if (op.ErrorList != null)
            {
                // An error from StartOperation skips both the transfer and CompleteOperation.
                return;
            }

            if (bUpload)
            {
                SendFile(sToken, op);
            }
            else if (op.ServiceFileSizeSpecified && !String.IsNullOrEmpty(op.DeviceFileName))
            {
                // A download runs only when the service reported a size and the operation names a
                // device file to write to.
                ReceiveFile(sToken, op);
            }

            // Also after a failed transfer, so the service drops the operation's file.
            TakeResult(op, Call(() => m_service.CompleteOperation(sToken, op.OperationId)));
        }

        private void SendFile(string sToken, IPSyncOperation op)
        {
            // One read buffer is reused, and each chunk is copied to an exact-size array, so a
            // short last read sends no stale bytes.
            byte[] abBuffer = new byte[ChunkSize];
            using (FileStream fs = File.OpenRead(op.DeviceFileName))
            {
                int nRead;
                while ((nRead = fs.Read(abBuffer, 0, abBuffer.Length)) > 0)
                {
                    if (IsCancelled(op))
                    {
                        return;
                    }
                    byte[] abChunk = new byte[nRead];
                    Array.Copy(abBuffer, abChunk, nRead);
                    // With 4096-byte chunks, the second read leaves Position at 8192, giving
                    // offset 4096.
                    long lOffset = fs.Position - nRead;
                    // The lambda returns true only to fit Call's generic result.
                    Call(() => { m_service.UploadChunk(sToken, op.OperationId, lOffset, true, abChunk); return true; });
                    ReportProgress(op, fs.Position, fs.Length);
                }
            }
        }

        private void ReceiveFile(string sToken, IPSyncOperation op)
        {
            // FileMode.Create truncates any existing file, so fs.Length counts only the bytes
            // received in this run.
            using (FileStream fs = new FileStream(op.DeviceFileName, FileMode.Create))
            {
                while (fs.Length < op.ServiceFileSize)
                {
                    if (IsCancelled(op))
                    {
                        return;
                    }
                    long lOffset = fs.Length;
                    // Each request starts at the current file length, so every chunk is appended
                    // after the last one.
                    byte[] abChunk = Call(() => m_service.DownloadChunk(sToken, op.OperationId, lOffset, true, ChunkSize, true));
                    if (abChunk == null || abChunk.Length == 0)
                    {
                        // Without this throw, an empty answer would leave the length unchanged and
                        // the loop would never end.
                        throw new IOException("The service sent no data at offset " + lOffset + ".");
                    }
                    fs.Write(abChunk, 0, abChunk.Length);
                    ReportProgress(op, fs.Length, op.ServiceFileSize);
                }
            }

            // A cancelled download returns earlier, keeping the partial file and skipping this
            // check. The hashes are compared as case-sensitive strings in GetMD5's format.
            if (GetMD5(op.DeviceFileName) != op.ServiceFileMD5)
            {
                File.Delete(op.DeviceFileName);
                AddPelmeviaError(ref op, new PelmeviaError { ErrorDesc = "The received file is damaged: its MD5 differs from the service's." });
            }
        }

        private int ChunkSize
        {
            // A MaxChunkSize of zero or less falls back to DefaultChunkSize.
            get { return (m_config.MaxChunkSize > 0) ? m_config.MaxChunkSize : IPSyncMobileConfiguration.DefaultChunkSize; }
        }

        private bool IsCancelled(IPSyncOperation op)
        {
            // Checked between chunks, so a transfer stops after the chunk in progress rather than
            // in the middle of it.
            if (m_bPaused || !m_bRunning)
            {
                AddPelmeviaError(ref op, new PelmeviaError { ErrorDesc = "Operation cancelled." });
                return true;
            }
            return false;
        }

        private void ReportProgress(IPSyncOperation op, long lDone, long lTotal)
        {
            // Multiplying before dividing keeps integer precision: 3000 of 12000 gives 25. A zero
            // total counts as 100.
            op.ProgressPercent = (lTotal > 0) ? (int)(lDone * 100 / lTotal) : 100;
            Notify(m_config.operationProgressCallback, op);
        }

        /// <summary>
        /// Copies what the service filled in onto the queued operation, which the callers keep.
        /// </summary>
        private static void TakeResult(IPSyncOperation op, IPSyncOperation opResult)
        {
            // The queued operation object is kept, and only the fields the service fills are
            // copied onto it.
            op.OperationId = opResult.OperationId;
            op.OperationStatus = opResult.OperationStatus;
            op.OperationStatusSpecified = opResult.OperationStatusSpecified;
            op.OutCommandBytes = opResult.OutCommandBytes;
            op.ServiceFileName = opResult.ServiceFileName;
            op.ServiceFileSize = opResult.ServiceFileSize;
            op.ServiceFileSizeSpecified = opResult.ServiceFileSizeSpecified;
            op.ServiceFileMD5 = opResult.ServiceFileMD5;
            // Service errors are appended to errors already present rather than replacing them.
            if (opResult.ErrorList != null)
            {
                foreach (PelmeviaError err in opResult.ErrorList)
                {
                    AddPelmeviaError(ref op, err);
                }
            }
        }

        private string RequestToken()
        {
            // The service issues the token for this login, company and device identity.
            return m_service.GetConnectionToken(m_config.ServiceLogin, m_config.ServicePassword, m_config.CompanyName,
                m_config.DeviceName, m_config.DeviceUUID, m_config.DeviceModel);
        }

        /// <summary>
        /// Calls the service, trying a failed connection again up to RetryCount times. An answer of
        /// the service, fault or not, is not tried again.
        /// </summary>
        private T Call<T>(Func<T> fnCall)
        {
            // nTry counts retries: with RetryCount 2, the call is made at most three times, with
            // no pause between tries.
            for (int nTry = 0; ; nTry++)
            {
                try
                {
                    T result = fnCall();
                    SetServiceConnected(true);
                    return result;
                }
                catch (WebException)
                {
                    if (nTry >= m_config.RetryCount)
                    {
                        SetServiceConnected(false);
                        // Rethrowing keeps the last WebException, which RunOperation records in
                        // ErrorList.
                        throw;
                    }
                }
            }
        }

        private void SetServiceConnected(bool bConnected)
        {
            // Nullable comparison: null differs from both true and false, so the first known state
            // is always reported.
            if (m_bServiceConnected != bConnected)
            {
                m_bServiceConnected = bConnected;
                Notify(m_config.serviceConnectionStatusCheck, bConnected);
            }
        }

        private void RaiseEvent(IPSyncMobileEvent.IPSyncMobileEventPriorityLevel level, Exception e, PelmeviaError[] errors, string sMessage)
        {
            Notify(ipsyncEvent, new IPSyncMobileEvent { eventPriority = level, exception = e, errors = errors, Message = sMessage });
        }

        /// <summary>
        /// A failing handler (for instance a window already closed) must not stop the engine thread.
        /// </summary>
        private static void Notify(Action<object> fnCallback, object oArg)
        {
            Notify(fnCallback, fnCallback, oArg);
        }

        private static void Notify(Action<object> fnCall, Delegate fnCallback, object oArg)
        {
            // The null test is on the real callback, because fnCall may be a wrapping lambda that
            // is never null.
            if (fnCallback == null)
            {
                return;
            }
            try
            {
                fnCall(oArg);
            }
            catch (Exception)
            {
            }
        }

        private static string GetMD5(string sFileName)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(sFileName))
            {
                // Yields 32 uppercase hex digits with the dashes removed.
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
            }
        }
    }
}
