using Pelmevia.Mobile.CustomControl;
namespace Pelmevia.Mobile.ImageCapture
{
    partial class CapturePicture
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ImageButton btnPrevPicture;
        private ImageButton btnNextPicture;
        private ImageButton btnTakePicture;
        private System.Windows.Forms.PictureBox pictureBox;
        private ImageButton btnDeletePicture;
        private System.Windows.Forms.ContextMenu contextMenuPicture;
        private System.Windows.Forms.MenuItem menuItemCamera;
        private System.Windows.Forms.MenuItem menuItemBrowse;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CapturePicture));
            this.btnTakePicture = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.contextMenuPicture = new System.Windows.Forms.ContextMenu();
            this.menuItemCamera = new System.Windows.Forms.MenuItem();
            this.menuItemBrowse = new System.Windows.Forms.MenuItem();
            this.btnNextPicture = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnPrevPicture = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnDeletePicture = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnTakePicture
            // 
            this.btnTakePicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTakePicture.ContextMenu = this.contextMenuPicture;
            this.btnTakePicture.Image = ((System.Drawing.Image)(resources.GetObject("btnTakePicture.Image")));
            this.btnTakePicture.Location = new System.Drawing.Point(96, 183);
            this.btnTakePicture.Name = "btnTakePicture";
            this.btnTakePicture.Size = new System.Drawing.Size(21, 21);
            this.btnTakePicture.TabIndex = 1;
            this.btnTakePicture.ToolTip = "";
            this.btnTakePicture.Click += new System.EventHandler(this.btnAddPicture_Click);
            // 
            // contextMenuPicture
            // 
            this.contextMenuPicture.MenuItems.Add(this.menuItemCamera);
            this.contextMenuPicture.MenuItems.Add(this.menuItemBrowse);
            // 
            // menuItemCamera
            // 
            this.menuItemCamera.Text = "Camera";
            this.menuItemCamera.Click += new System.EventHandler(this.TakePicture);
            // 
            // menuItemBrowse
            // 
            this.menuItemBrowse.Text = "Browse..";
            this.menuItemBrowse.Click += new System.EventHandler(this.BrowseForPicture);
            // 
            // btnNextPicture
            // 
            this.btnNextPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPicture.Image")));
            this.btnNextPicture.Location = new System.Drawing.Point(192, 155);
            this.btnNextPicture.Name = "btnNextPicture";
            this.btnNextPicture.Size = new System.Drawing.Size(21, 21);
            this.btnNextPicture.TabIndex = 2;
            this.btnNextPicture.ToolTip = "";
            this.btnNextPicture.Click += new System.EventHandler(this.btnNextPicture_Click);
            // 
            // btnPrevPicture
            // 
            this.btnPrevPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevPicture.Image")));
            this.btnPrevPicture.Location = new System.Drawing.Point(7, 155);
            this.btnPrevPicture.Name = "btnPrevPicture";
            this.btnPrevPicture.Size = new System.Drawing.Size(21, 21);
            this.btnPrevPicture.TabIndex = 3;
            this.btnPrevPicture.ToolTip = "";
            this.btnPrevPicture.Click += new System.EventHandler(this.btnPrevPicture_Click);
            // 
            // btnDeletePicture
            // 
            this.btnDeletePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeletePicture.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletePicture.Image")));
            this.btnDeletePicture.Location = new System.Drawing.Point(96, 155);
            this.btnDeletePicture.Name = "btnDeletePicture";
            this.btnDeletePicture.Size = new System.Drawing.Size(21, 21);
            this.btnDeletePicture.TabIndex = 4;
            this.btnDeletePicture.ToolTip = "";
            this.btnDeletePicture.Click += new System.EventHandler(this.btnDeletePicture_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Location = new System.Drawing.Point(7, 7);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(216, 144);
            // 
            // CapturePicture
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.btnTakePicture);
            this.Controls.Add(this.btnNextPicture);
            this.Controls.Add(this.btnPrevPicture);
            this.Controls.Add(this.btnDeletePicture);
            this.Controls.Add(this.pictureBox);
            this.Name = "CapturePicture";
            this.Size = new System.Drawing.Size(230, 216);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
