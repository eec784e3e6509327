/*
 * Shows a signing pad: mouse or stylus moves are drawn as navy line segments straight onto a
 * picture box, above a black baseline whose position depends on one of four layouts. The
 * constructor picks the layout from a name string, and the rotate button steps through the four
 * layouts, clearing the pad each time. When something has been drawn, OK copies the pad's screen
 * pixels into a bitmap with BitBlt and closes the form. LoadFromTemp puts any saved bitmap back
 * into the picture box when the form loads. RemoveBaseLineFromCapture whitens the baseline's
 * pixels in a captured bitmap, using the same padding and layout the paint handler used.
 */
namespace Pelmevia.Mobile.ImageCapture
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Utility;
    using Pelmevia.Mobile;

    public class SignatureCapture : System.Windows.Forms.Form
    {
        /// <summary>
        /// Specifies a raster-operation code. These codes define how the color data for the source rectangle is to be combined with the color data for the destination rectangle to achieve the final color.
        /// </summary>
        public const int SRCCOPY = 0xCC0020; /* dest = source */

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.PictureBox pictureBoxSignature;
        private System.Windows.Forms.Panel panelSignature;
        private Pelmevia.Mobile.CustomControl.ImageButton btnRotate;
        private Pelmevia.Mobile.CustomControl.ImageButton btnClear;
        private Pelmevia.Mobile.CustomControl.ImageButton btnOk;
        private Pen pen;
        private Pen penBaseLine;
        private Image Save;
        private Image Rotate;
        private Image Clear;

        /// <summary>
        /// Gap in pixels between the picture box edges and the baseline. SetSize sets it to 5, and
        /// both the paint handler and RemoveBaseLineFromCapture read it, so the two always work
        /// from the same value.
        /// </summary>
        private int m_nPadding;
        /// <summary>
        /// Bitmap copied from the screen by SaveToTemp; it is null until OK succeeds, and
        /// ClearSignature sets it back to null.
        /// </summary>
        private Bitmap m_bmpTempSignature;
        /// <summary>
        /// Makes the paint handler draw the baseline only once; ClearSignature resets it, so the
        /// next paint draws the baseline again.
        /// </summary>
        private bool m_bIsBaseLineDrawn = false;
        /// <summary>
        /// Set by the first drawn segment and cleared by ClearSignature; OK refuses to save while
        /// it is false.
        /// </summary>
        public bool IsSignatureDrawn = false;
        private SignatureCapture.SignatureLayout m_signatureLayout;

        /// <summary>
        /// Transfers a block of pixels from a source device context into a destination device context.
        /// </summary>
        /// <remarks>
        /// When an enhancement-metafile device context is specified for one of the device context parameters, BitBlt does nothing and returns zero.
        /// Calling BitBlt with a destination device context for a display and a source device context for an enhancement-metafile generates a failure.
        /// BitBlt might not work if the device driver has an exceptionally large palette. If GetDeviceCaps specifies the RASTERCAPS and RC_BITBLT functions and there are more than 256 color entries in the color table, BitBlt will succeed. 
        /// </remarks>
        /// <param name="hdcDest">Handle to the destination device context.</param>
        /// <param name="nXDest">Specifies the logical x-coordinate of the upper-left corner of the destination rectangle.</param>
        /// <param name="nYDest">Specifies the logical y-coordinate of the upper-left corner of the destination rectangle.</param>
        /// <param name="nWidth">Specifies the width, in logical units, of the source and destination rectangles.</param>
        /// <param name="nHeight">Specifies the height, in logical units, of the source and the destination rectangles.</param>
        /// <param name="hdcSrc">Handle to the source device context.</param>
        /// <param name="nXSrc">Specifies the logical x-coordinate of the upper-left corner of the source rectangle.</param>
        /// <param name="nYSrc">Specifies the logical y-coordinate of the upper-left corner of the source rectangle.</param>
        /// <param name="dwRop">A raster-operation code. These codes define how the color data for the source rectangle is to be combined with the color data for the destination rectangle to achieve the final color.</param>
        /// <returns>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</returns>
        [DllImport("coredll.dll", EntryPoint = "BitBlt")]
        public static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        #region Public Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureCapture));
            this.pictureBoxSignature = new System.Windows.Forms.PictureBox();
            this.panelSignature = new System.Windows.Forms.Panel();
            this.btnClear = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnRotate = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnOk = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // pictureBoxSignature
            // 
            this.pictureBoxSignature.BackColor = System.Drawing.Color.White;
            this.pictureBoxSignature.Location = new System.Drawing.Point(5, 5);
            this.pictureBoxSignature.Name = "pictureBoxSignature";
            this.pictureBoxSignature.Size = new System.Drawing.Size(230, 228);
            this.pictureBoxSignature.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBoxSignature.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSignature_Paint);
            this.pictureBoxSignature.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSignature_MouseUp);
            // 
            // panelSignature
            // 
            this.panelSignature.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelSignature.Location = new System.Drawing.Point(0, 0);
            this.panelSignature.Name = "panelSignature";
            this.panelSignature.Size = new System.Drawing.Size(240, 236);
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.Location = new System.Drawing.Point(163, 237);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(28, 28);
            this.btnClear.TabIndex = 20;
            this.btnClear.Text = "_Clear";
            this.btnClear.ToolTip = "";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRotate
            // 
            this.btnRotate.Image = ((System.Drawing.Image)(resources.GetObject("btnRotate.Image")));
            this.btnRotate.Location = new System.Drawing.Point(8, 237);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(28, 28);
            this.btnRotate.TabIndex = 16;
            this.btnRotate.Text = "_Rotate";
            this.btnRotate.ToolTip = "";
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // btnOk
            // 
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(208, 237);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(28, 28);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "_Ok";
            this.btnOk.ToolTip = "";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SignatureCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.pictureBoxSignature);
            this.Controls.Add(this.panelSignature);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignatureCapture";
            this.Load += new System.EventHandler(this.SignatureCapture_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Drawing.Bitmap TempSignature { get { return m_bmpTempSignature; } }
        public SignatureCapture.SignatureLayout SigLayout { get { return m_signatureLayout; } }
        /// <summary>
        /// These are the picture box's width and height, which are also the dimensions of the
        /// bitmap that SaveToTemp produces.
        /// </summary>
        public int SigWidth { get { return pictureBoxSignature.Width; } }
        public int SigHeight { get { return pictureBoxSignature.Height; } }

        /// <summary>
        /// Previous and current pointer position; -1 in all four fields means no stroke is in
        /// progress.
        /// </summary>
        int x1 = -1;
        int y1 = -1;
        int x2 = -1;
        int y2 = -1;
        /// <summary>
        /// Stroke pen width. Field initializers run before the constructor body, so the value is
        /// already 2 when the pen is created.
        /// </summary>
        int width = 2;

        public SignatureCapture(string SignatureLayout, Image iSave, Image iClear, Image iRotate)
        {
            // 
            // Required for Windows Form Designer support
            // 
            InitializeComponent();
            Save = iSave;
            Clear = iClear;
            Rotate = iRotate;

            // A string that matches none of the other three names (compared case-sensitively)
            // leaves LandscapeLeft; a null string throws on the Equals call.
            SignatureCapture.SignatureLayout layout = SignatureCapture.SignatureLayout.LandscapeLeft;
            if (SignatureLayout.Equals(SignatureCapture.SignatureLayout.LandscapeRight.ToString()))
            {
                layout = SignatureCapture.SignatureLayout.LandscapeRight;
            }
            else if (SignatureLayout.Equals(SignatureCapture.SignatureLayout.PortraitDown.ToString()))
            {
                layout = SignatureCapture.SignatureLayout.PortraitDown;
            }
            else if (SignatureLayout.Equals(SignatureCapture.SignatureLayout.PortraitUp.ToString()))
            {
                layout = SignatureCapture.SignatureLayout.PortraitUp;
            }
            this.m_signatureLayout = layout;

            m_bIsBaseLineDrawn = false;
            this.IsSignatureDrawn = false;
            pen = new Pen(Color.Navy, width);
            penBaseLine = new Pen(Color.Black, 4);
            // This must follow InitializeComponent, because SetSize moves the controls the
            // designer code creates.
            SetSize(layout);
        }

        private void SetSize(SignatureCapture.SignatureLayout layout)
        {
            this.SuspendLayout();
            // The buttons sit 50 pixels above the form's bottom edge, and the panel ends 54 pixels
            // above it. The picture box fits inside the panel with the padding above and below, so
            // for a form 300 high the panel is 246 high and the picture box 236.
            this.btnOk.Location = new Point(btnOk.Location.X, this.Height - 50);
            this.btnClear.Location = new Point(btnClear.Location.X, this.Height - 50);
            this.btnRotate.Location = new Point(btnRotate.Location.X, this.Height - 50);

            this.m_nPadding = 5;
            this.Size = this.Size;
            this.panelSignature.Height = this.Height - 54;
            this.pictureBoxSignature.Height = this.panelSignature.Height - m_nPadding - m_nPadding;
            this.ResumeLayout();
        }

        private void LoadIcons()
        {
            // Replaces the images the designer loaded from resources with the ones passed to the
            // constructor.
            this.btnOk.Image = Save;
            this.btnRotate.Image = Rotate;
            this.btnClear.Image = Clear;
        }

        public void SignatureCapture_Load(object sender, EventArgs e)
        {
            // Restores any bitmap saved earlier, then swaps in the button images.
            LoadFromTemp();
            LoadIcons();
        }

        private void RotateLayout()
        {
            // Clearing also resets the baseline flag, so the baseline for the new layout is drawn
            // on the next paint.
            ClearSignature();
            // This relies on the enum's values 0 to 3. From PortraitDown (3) the increment gives
            // 4, which wraps to LandscapeLeft, so the cycle is LandscapeLeft, PortraitUp,
            // LandscapeRight, PortraitDown.
            this.m_signatureLayout++;
            if ((int)this.m_signatureLayout > 3) // 4 Orientation
                this.m_signatureLayout = SignatureCapture.SignatureLayout.LandscapeLeft;
        }

        private void pictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Moves the last point into the previous one. After a Reset, the first move only
            // records a point, so a stroke never starts from -1,-1.
            x1 = x2;
            y1 = y2;
            x2 = e.X;
            y2 = e.Y;
            if (x1 == -1 && y1 == -1)
                return;
            this.IsSignatureDrawn = true;
            // Segments are drawn straight to the screen, not into any bitmap, which is why
            // SaveToTemp reads the pixels back from the screen.
            this.pictureBoxSignature.CreateGraphics().DrawLine(pen, x1, y1, x2, y2);
        }

        private void pictureBoxSignature_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Forgetting the last point keeps the next stroke from being joined to this one.
            Reset();
        }

        private void Reset()
        {
            x1 = -1;
            y1 = -1;
            x2 = -1;
            y2 = -1;
        }

        private static string GetName(System.Type enumType, object value)
        {
            return System.Enum.ToObject(enumType, value).ToString();
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            RotateLayout();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearSignature();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is saved and the form stays open until at least one segment has been drawn;
            // otherwise a blank-signature message is shown.
            if (this.IsSignatureDrawn)
            {
                SaveToTemp();
                this.Close();
            }
            else
                MessageBox.Show(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_SIGNATURE_BLANK);
        }

        public void ClearSignature()
        {
            // Dropping the saved bitmap as well means a later LoadFromTemp shows nothing.
            m_bmpTempSignature = null;
            pictureBoxSignature.Image = null;
            this.pictureBoxSignature.CreateGraphics().Clear(Color.White);
            this.IsSignatureDrawn = false;
            m_bIsBaseLineDrawn = false;
        }

        public void SaveToTemp()
        {
            try
            {
                // The copy covers the whole picture box as it looks on screen, baseline included;
                // RemoveBaseLineFromCapture removes the baseline later.
                Graphics ScreenGraphic = pictureBoxSignature.CreateGraphics();
                Size size = new Size(pictureBoxSignature.Width, pictureBoxSignature.Height);
                m_bmpTempSignature = new Bitmap(size.Width, size.Height);
                Graphics TempGraphic = Graphics.FromImage(m_bmpTempSignature);
                // Both device contexts are held only for the BitBlt and released right after it,
                // because a Graphics cannot be used while its HDC is out.
                IntPtr hdcTemp = TempGraphic.GetHdc(), hdcScreen = ScreenGraphic.GetHdc();
                // SRCCOPY copies the source pixels unchanged, starting at 0,0 in both the source
                // and the destination.
                BitBlt(hdcTemp, 0, 0, size.Width, size.Height, hdcScreen, 0, 0, SRCCOPY);
                TempGraphic.ReleaseHdc(hdcTemp);
                ScreenGraphic.ReleaseHdc(hdcScreen);
            }
            catch (System.Exception ex)
            {
                WtMobileUtility.HandleException("SignatureCapture.SaveToTemp() " + ex.ToString(), Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

        public void LoadFromTemp()
        {
            try
            {
                if (m_bmpTempSignature != null)
                {
                    pictureBoxSignature.Image = (Image)m_bmpTempSignature;
                }
            }
            catch (System.Exception ex)
            {
                WtMobileUtility.HandleException("SignatureCapture.LoadFromTemp() " + ex.ToString(), Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

        private void pictureBoxSignature_Paint(object sender, PaintEventArgs e)
        {
            if (!m_bIsBaseLineDrawn)
            {
                int nStartPointX = 0;
                int nStartPointY = 0;
                int nEndPointX = m_nPadding;
                int nEndPointY = pictureBoxSignature.Height - m_nPadding;
                if (this.m_signatureLayout == SignatureCapture.SignatureLayout.LandscapeLeft)
                {
                    nStartPointX = m_nPadding * 2;
                    nStartPointY = m_nPadding * 2;
                }
                else if (this.m_signatureLayout == SignatureCapture.SignatureLayout.LandscapeRight)
                {
                    nStartPointX = pictureBoxSignature.Width - m_nPadding * 2;
                    nStartPointY = pictureBoxSignature.Width - m_nPadding * 2;
                }
                else if (this.m_signatureLayout == SignatureCapture.SignatureLayout.PortraitUp)
                {
                    nEndPointX = nEndPointY = m_nPadding * 2;
                    nStartPointX = m_nPadding;
                    nStartPointY = pictureBoxSignature.Width - m_nPadding;
                }
                else
                {
                    // This branch handles PortraitDown, the only layout left.
                    nEndPointX = nEndPointY = pictureBoxSignature.Height - m_nPadding * 2;
                    nStartPointX = m_nPadding;
                    nStartPointY = pictureBoxSignature.Width - m_nPadding;
                }
                // Drawn on the paint graphics: a double-buffered picture box covers whatever is
                // drawn beside it while it paints.
                e.Graphics.DrawLine(penBaseLine, nStartPointX, nEndPointX, nStartPointY, nEndPointY);
                m_bIsBaseLineDrawn = true;
            }
        }

        public Bitmap RemoveBaseLineFromCapture(Bitmap bitmapCapturedSignature)
        {
            // Must be called with the same layout and picture-box size that were in place when the
            // bitmap was captured. The bitmap is changed in place and the same instance is
            // returned. That also happens after a caught exception, such as reading a pixel
            // outside a smaller bitmap, in which case the bitmap may be only partly cleaned.
            try
            {
                int nBaselineStartPointX;
                int nStartPointY;
                int nEndPointY;
                // The landscape layouts are recognized by their enum names, so renaming the values
                // changes which branch runs.
                if (this.m_signatureLayout.ToString().Contains("Landscape"))
                {
                    nBaselineStartPointX = 0;
                    nStartPointY = m_nPadding;
                    nEndPointY = pictureBoxSignature.Height - m_nPadding;
                    if (this.m_signatureLayout == SignatureCapture.SignatureLayout.LandscapeLeft)
                        nBaselineStartPointX = m_nPadding * 2;
                    else
                        nBaselineStartPointX = pictureBoxSignature.Width - m_nPadding * 2;
                    // Clears a band as wide as the baseline pen around the baseline's x
                    // coordinate. With pen width 4 and LandscapeLeft, x runs from 8 to 11 for each
                    // y from 5 to H-5. Only pixels exactly the baseline color turn white, so navy
                    // strokes crossing the baseline stay.
                    for (int y = nStartPointY; y <= nEndPointY; y++)
                        for (int x = nBaselineStartPointX - (int)(penBaseLine.Width / 2); x < nBaselineStartPointX + penBaseLine.Width / 2; x++)
                        {
                            // Compared by ARGB value: a pixel read back never equals a named
                            // Color such as Color.Black.
                            if (bitmapCapturedSignature.GetPixel(x, y).ToArgb() == penBaseLine.Color.ToArgb())
                            {
                                bitmapCapturedSignature.SetPixel(x, y, Color.White);
                            }
                        }
                }
                else
                {
                    // Here x indexes rows and y indexes columns, hence GetPixel(y, x). For
                    // PortraitDown on a box 228 high, rows 216 to 219 are cleared across columns 5
                    // to 225.
                    nBaselineStartPointX = 0;
                    nStartPointY = m_nPadding;
                    nEndPointY = pictureBoxSignature.Width - m_nPadding;
                    if (this.m_signatureLayout == SignatureCapture.SignatureLayout.PortraitUp)
                        nBaselineStartPointX = m_nPadding * 2;
                    else
                        nBaselineStartPointX = pictureBoxSignature.Height - m_nPadding * 2;
                    for (int y = nStartPointY; y <= nEndPointY; y++)
                        for (int x = nBaselineStartPointX - (int)(penBaseLine.Width / 2); x < nBaselineStartPointX + penBaseLine.Width / 2; x++)
                        {
                            if (bitmapCapturedSignature.GetPixel(y, x).ToArgb() == penBaseLine.Color.ToArgb())
                            {
                                bitmapCapturedSignature.SetPixel(y, x, Color.White);
                            }
                        }
                }
            }
            catch (System.Exception ex)
            {
                WtMobileUtility.HandleException("SignatureCapture.RemoveBaseLineFromCapture() " + ex.ToString(), Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
            return bitmapCapturedSignature;
        }

        /// <summary>
        /// The numeric values set the rotation order used by RotateLayout and its wrap after 3, so
        /// reordering them changes the cycle.
        /// </summary>
        public enum SignatureLayout
        {
            LandscapeLeft = 0,
            PortraitUp = 1,
            LandscapeRight = 2,
            PortraitDown = 3,
        }
    }
}
