using System.Collections;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Message filter that turns WM_CONTEXTMENU messages aimed at watched controls into
    /// ContextMenuPop events carrying right-button mouse arguments.
    /// </summary>
    public class ContextMenuMessageFilter : OpenNETCF.Windows.Forms.IMessageFilter
    {
        // add list of controls to watch for WM_CONTEXTMENU messages to
        // this collection
        private ArrayList ControlList = new ArrayList();

        // handle to subscribe to for the context menu event
        public event MouseEventHandler ContextMenuPop;

        // use this method to add a list of controls to watch for the WM_CONTEXTMENU message
        public void WatchControl(Control ctrlToWatch)
        {
            // Duplicates are not checked, but a message is still raised only once because the scan
            // below returns on the first match.
            ControlList.Add(ctrlToWatch);
        }

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m)
        { 
            const int WM_CONTEXTMENU = 0x007B;

            // see if this message is a WM_CONTEXTMENU
            if (m.Msg == WM_CONTEXTMENU)
            {
                // see if we have a watch on the HWND of the WM_CONTEXTMENU message
                foreach (Control ctrl in ControlList)
                {
                    // Matching is by window handle, so a control has to own the exact window that
                    // received the message; child windows of a watched control are not matched.
                    if (m.HWnd == ctrl.Handle)
                    {
                        // Screen coordinates are packed into LParam, X in the low 16 bits and Y in
                        // the high 16 bits; for example 0x00640032 gives X 50 and Y 100.
                        uint LParam = (uint)m.LParam;
                        // low word is X coordinate
                        int xCoord = (int)(LParam & 0xffff);
                        // high word is Y coordinate
                        int yCoord = (int)((LParam >> 16) & 0xffff);

                        // create new MouseEventArgs
                        MouseEventArgs MouseArgs = new MouseEventArgs(MouseButtons.Right, 1, xCoord, yCoord, 0);

                        // see if listener is attached to context menu event
                        if (ContextMenuPop != null)
                            ContextMenuPop(ctrl, MouseArgs);

                        // we've processed the message, no need for anyone else to
                        // continue, return true
                        return true;
                    }
                }
            }
            // if message is not one we're watching, return false
            return false;
        }

        #endregion
    }
}
