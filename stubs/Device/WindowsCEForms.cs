// Stands in for Microsoft.WindowsCE.Forms (.NET Compact Framework): SystemSettings.Platform,
// WinCEPlatform, InputPanel and Message, as far as the program uses them.
using System;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// The platforms SystemSettings.Platform can report.
    /// </summary>
    public enum WinCEPlatform
    {
        Unknown,
        PocketPC,
        Smartphone,
        WinCEGeneric,
        Desktop
    }

    /// <summary>
    /// Settings of the system the program runs on.
    /// </summary>
    public static class SystemSettings
    {
        /// <summary>
        /// The program runs on a desktop machine, not on a Windows CE device.
        /// </summary>
        public static WinCEPlatform Platform
        {
            get { return WinCEPlatform.Desktop; }
        }
    }

    /// <summary>
    /// The soft keyboard. A desktop has none (it has a real keyboard), so, as on a device without
    /// an input panel, its state can be neither read nor set.
    /// </summary>
    public class InputPanel
    {
        public bool Enabled
        {
            get { throw new NotSupportedException("This machine has no soft input panel."); }
            set { throw new NotSupportedException("This machine has no soft input panel."); }
        }
    }

    /// <summary>
    /// A window message as handed to OpenNETCF.Windows.Forms.IMessageFilter.
    /// </summary>
    public struct Message
    {
        internal Message(IntPtr hWnd, int nMsg, IntPtr lParam)
        {
            HWnd = hWnd;
            Msg = nMsg;
            LParam = lParam;
        }

        public IntPtr HWnd { get; }
        public int Msg { get; }
        public IntPtr LParam { get; }
    }
}
