/*
 * Registers an executable on the device to be launched by Windows CE when a sync ends, through the
 * native CeRunAppAtEvent call. Activate first cancels the registration for the same path, then
 * registers it for the sync-end event, while DeActivate only cancels it.
 */
using System.Runtime.InteropServices;

namespace Pelmevia.Mobile.PPC
{
    public class LoadPCData
    {
        //Event Types:
        private int NOTIFICATION_EVENT_NONE = 0;	//Cancel an existing notification.
        private int NOTIFICATION_EVENT_SYNC_END = 2;
        private bool bRet;
        [DllImport("coredll.dll")]
        public static extern bool CeRunAppAtEvent(string AppName, int WhichEvent);
        string gsAppPath = "\\Program Files\\MobileAsset\\RefreshMobileDatabase.exe";

        public LoadPCData()
        { }

        public void Activate()
        {
            try
            {
                // The cancel call runs twenty times before the new registration is made.
                for (int i = 0; i < 20; i++)
                {
                    DeActivate();
                }
                // Passing the sync-end event code asks the OS to start gsAppPath after each sync
                // completes.
                bRet = CeRunAppAtEvent(gsAppPath, NOTIFICATION_EVENT_SYNC_END);
            }
            catch
            {
                // Exceptions from the native call are swallowed here after a generic message box.
                System.Windows.Forms.MessageBox.Show("Error");
            }
        }

        public void DeActivate()
        {
            try
            {
                bRet = CeRunAppAtEvent(gsAppPath, NOTIFICATION_EVENT_NONE);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error");
            }
        }
    }
    
}
