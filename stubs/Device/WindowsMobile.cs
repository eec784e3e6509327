// Stands in for Microsoft.WindowsMobile.Forms (CameraCaptureDialog, CameraCaptureMode) and
// Microsoft.WindowsMobile.Status (SystemState.CameraPresent). This machine has no device camera:
// the program then picks pictures from files.
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode
    {
        Still
    }

    /// <summary>
    /// The camera dialog. Without a camera no picture can be taken, so it answers Cancel.
    /// </summary>
    public class CameraCaptureDialog : Component
    {
        public Control Owner { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string Title { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public string FileName { get; private set; } = "";

        public DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }
    }
}

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        /// <summary>
        /// False: there is no device camera.
        /// </summary>
        public static bool CameraPresent
        {
            get { return false; }
        }
    }
}
