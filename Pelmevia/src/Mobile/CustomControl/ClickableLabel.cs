using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A label that raises Click, with its font set through FontName, FontSize and FontStyle and
    /// its text placement through TextAlignment.
    /// </summary>
    public class ClickableLabel : Label
    {
        public string FontName
        {
            get { return Font.Name; }
            set { Font = new Font(value, Font.Size, Font.Style); }
        }

        public float FontSize
        {
            get { return Font.Size; }
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }

        public FontStyle FontStyle
        {
            get { return Font.Style; }
            set { Font = new Font(Font, value); }
        }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }
}
