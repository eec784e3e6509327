/*
 * Describes one client event by its priority level, an optional exception, an optional list of
 * service errors and a message. ToString joins these into multi-line text.
 */
using System;

    using System.Text;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    public class IPSyncMobileEvent
    {
        public enum IPSyncMobileEventPriorityLevel { VERBOSE, INFORMATION, WARNING, ERROR, FATAL, FORCE }

        public IPSyncMobileEventPriorityLevel eventPriority { get; set; }

        public Exception exception { get; set; }

        public PelmeviaError[] errors { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Appends the exception's message, then each error's ErrorDesc, then Message, each on its
        /// own line. Parts that are null or empty are skipped, so an empty event gives "".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (exception != null)
            {
                sb.AppendLine(exception.Message);
            }
            if (errors != null)
            {
                foreach(var err in errors)
                {
                    sb.AppendLine(err.ErrorDesc);
                }
            }
            if (!String.IsNullOrEmpty(Message))
            {
                sb.AppendLine(Message);
            }

            return sb.ToString();
        }
    }
}
