using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    /// <summary>
    /// One entry of ScannableBaseForm.ControlList: a field in Tab order and its navigation state.
    /// </summary>
    public class WtControl
    {
        public Control ControlObj;
        public bool CtlEnabled;
        public bool CtlPinned;
        public string CtlName;
    }
}
