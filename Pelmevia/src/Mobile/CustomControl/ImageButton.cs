namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A button showing an Image, with its ToolTip text shown when the pointer rests on it.
    /// </summary>
    public class ImageButton : System.Windows.Forms.Button
    {
        private readonly System.Windows.Forms.ToolTip m_toolTip = new System.Windows.Forms.ToolTip();

        public string ToolTip
        {
            get { return m_toolTip.GetToolTip(this); }
            set { m_toolTip.SetToolTip(this, value); }
        }
    }
}
