/*
 * Draws an optional image over the label's normal painting. Each property setter calls Invalidate,
 * so a change causes a repaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
    /// <summary>
    /// A clickable label that draws ImageContent over its background, stretched to the control
    /// when ResizeImageToFit is set.
    /// </summary>
    public class ClickableImage : ClickableLabel
    {
        private Image m_imgContent;
        private bool m_bResizeImageToFit;

        public Image ImageContent
        {
            get { return m_imgContent; }
            set { m_imgContent = value; Invalidate(); }
        }

        public bool ResizeImageToFit
        {
            get { return m_bResizeImageToFit; }
            set { m_bResizeImageToFit = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The label paints its background and text first, so the image is drawn on top of
            // them.
            base.OnPaint(e);
            if (m_imgContent == null)
                return;

            // Stretching fills ClientRectangle without keeping the aspect ratio; otherwise the
            // image is drawn at its own size from the top-left corner and may be cropped by the
            // control's bounds.
            if (m_bResizeImageToFit)
                e.Graphics.DrawImage(m_imgContent, ClientRectangle);
            else
                e.Graphics.DrawImageUnscaled(m_imgContent, 0, 0);
        }
    }
}
