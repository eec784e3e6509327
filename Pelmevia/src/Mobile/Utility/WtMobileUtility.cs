using System;
using System.Drawing;
using System.Windows.Forms;

using Pelmevia.Utility;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// Helpers shared by the mobile screens: error display, memory tracing and form setup.
    /// </summary>
    public static class WtMobileUtility
    {
        public static string DataInstallPath = "";

        /// <summary>
        /// Only the MC9090 needs its own layout (MainForm moves controls up for it); any other
        /// machine, this one included, gets the plain Pocket PC layout.
        /// </summary>
        public static WtMobileDevices DevicePlatform
        {
            get { return WtMobileDevices.Pocket_PC; }
        }

        /// <summary>
        /// Logs the message as an error and shows it; the caller has already composed the text.
        /// </summary>
        public static void HandleException(string sMessage, string sTitle)
        {
            PelmeviaLogger.Log(WtLogLevel.error, sTitle + ": " + sMessage);
            MessageBox.Show(sMessage, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void GetDeviceMemory(string sTag)
        {
            GetDeviceMemory(sTag, false);
        }

        /// <summary>
        /// Logs the managed memory in use at debug level, after a full collection when
        /// bForceFullCollection is true.
        /// </summary>
        public static void GetDeviceMemory(string sTag, bool bForceFullCollection)
        {
            PelmeviaLogger.Log(WtLogLevel.debug, String.Format("Memory {0}: {1} bytes", sTag, GC.GetTotalMemory(bForceFullCollection)));
        }

        /// <summary>
        /// Called from every screen's Load: sets up scaling and, unless the screen is maximized,
        /// centres it.
        /// </summary>
        public static void InitializeForm(Form frm)
        {
            InitializeAutoScaleSettings(frm);
            if (frm.WindowState != FormWindowState.Maximized)
                CenterForm(frm);
        }

        /// <summary>
        /// The layouts are designed at 96 DPI; this scales them to the screen's DPI. Call it after
        /// maximizing the form.
        /// </summary>
        public static void InitializeAutoScaleSettings(Form frm)
        {
            frm.AutoScaleMode = AutoScaleMode.Dpi;
            frm.AutoScaleDimensions = new SizeF(96F, 96F);
        }

        public static void CenterForm(Form frm)
        {
            Rectangle rcScreen = Screen.PrimaryScreen.WorkingArea;
            frm.Location = new Point(rcScreen.Left + (rcScreen.Width - frm.Width) / 2, rcScreen.Top + (rcScreen.Height - frm.Height) / 2);
        }

        public static bool ConvertToBoolean(string sIn)
        {
            return WtPpcUtility.ConvertToBoolean(sIn);
        }
    }
}
