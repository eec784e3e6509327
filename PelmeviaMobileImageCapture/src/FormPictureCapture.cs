/*
 * Hosts a CapturePicture control in a fixed-size dialog with one OK button, which closes the form
 * with DialogResult.OK. The picture list, current index and pending deletions are all held by the
 * CapturePicture instance. The form's properties and its GetPictureBytes and NewItem methods only
 * pass through to that control and keep no state of their own.
 */
namespace Pelmevia.Mobile.ImageCapture
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Utility;
    using Pelmevia.Mobile;
    using System.Collections.Generic;

    public class FormPictureCapture : System.Windows.Forms.Form
    {
        private System.Drawing.Image LeftArrow;
        private System.Drawing.Image RightArrow;
        private System.Drawing.Image Delete;
        private System.Drawing.Image Camera;
        private System.ComponentModel.IContainer components;
        public List<CapturePicture.PictureProperties> ListPictures { get { return capPic.ListPictures; } set { capPic.ListPictures = value; } }
        public int CurrentPicIndex { get { return capPic.CurrentPicIndex; } set { capPic.CurrentPicIndex = value; } }
        public List<int> PicsToDelete { get { return capPic.PicsToDelete; } set { capPic.PicsToDelete = value; } }
        private CapturePicture capPic;
        private System.Windows.Forms.Button OKButton;

        public FormPictureCapture(int maxPics, Image iLeftArrow, Image iRightArrow, Image iDelete, Image iCamera)
        {
            // The four images must be stored before InitializeComponent runs, because it passes
            // these fields to the CapturePicture constructor; if they were assigned afterwards,
            // the control would receive nulls.
            this.LeftArrow = iLeftArrow;
            this.RightArrow = iRightArrow;
            this.Delete = iDelete;
            this.Camera = iCamera;
            // 
            // Required for Windows Form Designer support
            // 
            InitializeComponent();
            // This must come after InitializeComponent, since capPic is created there; any
            // earlier, capPic is null and this line would throw.
            capPic.MaxPics = maxPics;
        }

        private void FormPictureCapture_Load(object sender, EventArgs e)
        {
            // Replaces the designer text "_OK" when the form loads.
            this.OKButton.Text = "OK";
            this.Text = "Capture Picture";
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public byte[] GetPictureBytes(int nIndex)
        {
            return capPic.GetPictureBytes(nIndex);
        }

        public void NewItem()
        {
            capPic.NewItem();
        }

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
            this.OKButton = new System.Windows.Forms.Button();
            this.capPic = new Pelmevia.Mobile.ImageCapture.CapturePicture(LeftArrow, RightArrow, Delete, Camera);
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(186, 245);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(48, 20);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // capPic
            // 
            this.capPic.Location = new System.Drawing.Point(5,3);
            this.capPic.Name = "capPic";
            this.capPic.Size = new System.Drawing.Size(230, 236);
            this.capPic.TabIndex = 0;
            // 
            // FormPictureCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true; //Added because the buttons are getting cut off in low resolution. These changes allow you to accessed the lower buttons.
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.capPic);
            this.Controls.Add(this.OKButton);
            this.Name = "FormPictureCapture";
            this.Text = "FormPictureCapture";
            this.Load += new System.EventHandler(this.FormPictureCapture_Load);
            this.ResumeLayout(false);

        }
    }
}
