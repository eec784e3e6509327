namespace Pelmevia.Mobile.PPC.Asset
{
    partial class IPSyncTest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnStartIPSync = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.txtChunkSize = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDownloadSize = new System.Windows.Forms.TextBox();
            this.btnUploadCmd = new System.Windows.Forms.Button();
            this.btnDownloadCmd = new System.Windows.Forms.Button();
            this.btnStartCmd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnStartIPSync
            // 
            this.btnStartIPSync.Location = new System.Drawing.Point(3, 3);
            this.btnStartIPSync.Name = "btnStartIPSync";
            this.btnStartIPSync.Size = new System.Drawing.Size(68, 20);
            this.btnStartIPSync.TabIndex = 0;
            this.btnStartIPSync.Text = "Start";
            this.btnStartIPSync.Click += new System.EventHandler(this.btnStartIPSync_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(77, 3);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(68, 20);
            this.btnUpload.TabIndex = 1;
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(151, 3);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(68, 20);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(232, 20);
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxStatus.Location = new System.Drawing.Point(3, 126);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxStatus.Size = new System.Drawing.Size(232, 113);
            this.textBoxStatus.TabIndex = 4;
            this.textBoxStatus.TabStop = false;
            // 
            // txtChunkSize
            // 
            this.txtChunkSize.Location = new System.Drawing.Point(3, 73);
            this.txtChunkSize.Name = "txtChunkSize";
            this.txtChunkSize.Size = new System.Drawing.Size(47, 21);
            this.txtChunkSize.TabIndex = 8;
            this.txtChunkSize.Text = "204800";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 20);
            this.label1.Text = "Chunk";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(3, 29);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(232, 21);
            this.txtURL.TabIndex = 11;
            this.txtURL.Text = "http://10.1.9.28/Services/PTServiceM.svc";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(132, 73);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(47, 21);
            this.txtUser.TabIndex = 15;
            this.txtUser.Text = "204800";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(132, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 20);
            this.label2.Text = "User";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(185, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 20);
            this.label3.Text = "Pass";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(185, 73);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(47, 21);
            this.txtPass.TabIndex = 19;
            this.txtPass.Text = "204800";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(56, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 20);
            this.label4.Text = "Dnld";
            // 
            // txtDownloadSize
            // 
            this.txtDownloadSize.Location = new System.Drawing.Point(56, 73);
            this.txtDownloadSize.Name = "txtDownloadSize";
            this.txtDownloadSize.Size = new System.Drawing.Size(70, 21);
            this.txtDownloadSize.TabIndex = 22;
            this.txtDownloadSize.Text = "204800";
            // 
            // btnUploadCmd
            // 
            this.btnUploadCmd.Location = new System.Drawing.Point(77, 245);
            this.btnUploadCmd.Name = "btnUploadCmd";
            this.btnUploadCmd.Size = new System.Drawing.Size(68, 20);
            this.btnUploadCmd.TabIndex = 27;
            this.btnUploadCmd.Text = "Upload2";
            this.btnUploadCmd.Click += new System.EventHandler(this.btnUploadCmd_Click);
            // 
            // btnDownloadCmd
            // 
            this.btnDownloadCmd.Location = new System.Drawing.Point(151, 245);
            this.btnDownloadCmd.Name = "btnDownloadCmd";
            this.btnDownloadCmd.Size = new System.Drawing.Size(84, 20);
            this.btnDownloadCmd.TabIndex = 28;
            this.btnDownloadCmd.Text = "Download2";
            this.btnDownloadCmd.Click += new System.EventHandler(this.btnDownloadCmd_Click);
            // 
            // btnStartCmd
            // 
            this.btnStartCmd.Location = new System.Drawing.Point(3, 245);
            this.btnStartCmd.Name = "btnStartCmd";
            this.btnStartCmd.Size = new System.Drawing.Size(68, 20);
            this.btnStartCmd.TabIndex = 34;
            this.btnStartCmd.Text = "Start2";
            this.btnStartCmd.Click += new System.EventHandler(this.btnStartCmd_Click);
            // 
            // IPSyncTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.btnStartCmd);
            this.Controls.Add(this.btnDownloadCmd);
            this.Controls.Add(this.btnUploadCmd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDownloadSize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtChunkSize);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnStartIPSync);
            this.Menu = this.mainMenu1;
            this.Name = "IPSyncTest";
            this.Text = "IPSyncTest";
            this.Load += new System.EventHandler(this.IPSyncTest_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
