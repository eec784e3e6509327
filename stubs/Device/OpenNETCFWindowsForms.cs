// Stands in for OpenNETCF.Windows.Forms (Smart Device Framework): Application2, IMessageFilter
// and Keys, handing on to System.Windows.Forms.Application.
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    /// <summary>
    /// A filter that sees each window message before it is dispatched.
    /// </summary>
    public interface IMessageFilter
    {
        bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m);
    }

    /// <summary>
    /// Named only by an alias in EditAsset.DesignTime.cs, which uses none of its members.
    /// </summary>
    public enum Keys
    {
    }

    public static class Application2
    {
        /// <summary>
        /// Adds the filter to the Windows Forms message loop.
        /// </summary>
        public static void AddMessageFilter(IMessageFilter filter)
        {
            Application.AddMessageFilter(new MessageFilterAdapter(filter));
        }

        /// <summary>
        /// Shows the form and runs the message loop until it closes.
        /// </summary>
        public static void Run(Form form)
        {
            Application.Run(form);
        }

        /// <summary>
        /// Passes each Windows Forms message on to the filter as a Microsoft.WindowsCE.Forms.Message.
        /// </summary>
        private class MessageFilterAdapter : System.Windows.Forms.IMessageFilter
        {
            private readonly IMessageFilter m_filter;

            public MessageFilterAdapter(IMessageFilter filter)
            {
                m_filter = filter;
            }

            public bool PreFilterMessage(ref Message m)
            {
                Microsoft.WindowsCE.Forms.Message ceMessage = new Microsoft.WindowsCE.Forms.Message(m.HWnd, m.Msg, m.LParam);
                return m_filter.PreFilterMessage(ref ceMessage);
            }
        }
    }
}
