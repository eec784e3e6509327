using System;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Wraps a lower-level exception; catchers report InnerException.Message, so it is always
    /// thrown with an inner exception.
    /// </summary>
    public class WtException : Exception
    {
        public WtException(string sMessage, Exception innerException)
            : base(sMessage, innerException)
        {
        }
    }
}
