/*
 * Holds the settings for a mobile sync client: the service address, the device's identity, service
 * and domain credentials, retry, timeout and chunk limits, and the callbacks for operation events.
 * The constructor fills in only the loop wait, the retry count and the Windows authentication
 * flag.
 */
using System;

using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    public class IPSyncMobileConfiguration
    {
        public const int DefaultRetryCount = 3;
        public const int DefaultThreadLoopWait = 100;
        public const bool DefaultUseWindowsAuthentication = false;
        /// <summary>
        /// 1024 * 200 gives 204,800. The constructor never assigns this to MaxChunkSize, so
        /// MaxChunkSize stays 0 unless it is set.
        /// </summary>
        public const int DefaultChunkSize = (1024 * 200);

        public string ServiceURL { get; set; }

        public string CompanyName { get; set; }

        public string DeviceName { get; set; }

        public string DeviceUUID { get; set; }

        public string DeviceModel { get; set; }

        public string ServiceLogin { get; set; }

        public string ServicePassword { get; set; }

        public int RetryCount { get; set; }

        public int ServiceTimeout { get; set; }

        public int MaxChunkSize { get; set; }

        public int ThreadLoopWait { get; set; }

        /// <summary>
        /// The callbacks are public fields that stay null until assigned. This one receives an
        /// IPSyncOperation and returns one.
        /// </summary>
        public Func<IPSyncOperation, IPSyncOperation> operationStartingCallback;
        public Action<object> operationCompleteCallback;
        public Action operationQueueEmpty;
        public Action<object> operationErrorCallback;
        public Action<object> operationProgressCallback;
        public Action<object> serviceConnectionStatusCheck;

        public string DomainUserName { get; set; }

        public string DomainUserPassword { get; set; }

        public string DomainName { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        /// <summary>
        /// ServiceTimeout and MaxChunkSize keep their default of 0, and every string property stays
        /// null.
        /// </summary>
        public IPSyncMobileConfiguration()
        {
            ThreadLoopWait = DefaultThreadLoopWait;
            RetryCount = DefaultRetryCount;
            UseWindowsAuthentication = DefaultUseWindowsAuthentication;
        }
    }
}
