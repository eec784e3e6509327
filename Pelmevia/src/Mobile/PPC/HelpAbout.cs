/*
 * About box that, when loaded, fills one label with product name, version and build, the service
 * address, device name, database, active filter and company lines, all from language strings and
 * device settings. Its single OK button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Summary description for HelpAbout.
	/// </summary>
	public class HelpAbout : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds multi-line text. Each entry ends in a newline, so the label shows the entries as
        /// separate rows.
        /// </summary>
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.Button OKButton;

        public HelpAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// This form has no components container, so only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(176, 265);
            this.OKButton.Size = new System.Drawing.Size(48, 20);
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new System.Drawing.Point(8, 8);
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.InfoLabel.Size = new System.Drawing.Size(216, 224);
            // 
            // HelpAbout
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.OKButton);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                WindowState = FormWindowState.Maximized;
            }
            this.Text = "_About";
            this.Load += new System.EventHandler(this.HelpAbout_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void HelpAbout_Load(object sender, System.EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);

            // Designer placeholders such as "_OK" and "_About" are replaced here with localized
            // text.
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_HELP_TITLE;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;
            
            //load text for info area
            InfoLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_PRODUCT_NAME 
                + " \n" + WtLanguageStrings.MOBILEASSET_PPC_VERSION 
                + " " + WtLanguageStrings.APPLICATION_VERSIONNUMBER+ " [" 
                + WtLanguageStrings.MOBILEASSET_PPC_BUILD + " " 
                + WtLanguageStrings.APPLICATION_BUILDNUMBER + "]";

            //logon service url
            InfoLabel.Text += string.Format("\n\n{0} {1}\n",WtLanguageStrings.MOBILEASSET_PPC_LOGON_SERVICE_URL,WtPpcUtility.MAServiceUrl.Replace("/PelmeviaMobileAssetService",""));
            //device name
            InfoLabel.Text += string.Format("{0}   {1}\n", WtLanguageStrings.MOBILEASSET_PPC_LOGON_DEVICE_NAME, WtPpcUtility.DEVICE_NAME);

            //database
            InfoLabel.Text += string.Format("{0}   {1}\n", WtLanguageStrings.MOBILEASSET_PPC_DATABASE, WtPpcUtility.COMPANY_NAME);
            
            //filter
            InfoLabel.Text += string.Format("{0}   {1}\n",WtLanguageStrings.MOBILEASSET_PPC_FILTER, WtPpcUtility.DATABASE_FILTER.Name);

            // A blank line separates the company lines from the settings above.
            InfoLabel.Text += "\n" + WtLanguageStrings.MOBILEASSET_PPC_COPYRIGHT + "\n" + 
                WtLanguageStrings.MOBILEASSET_PPC_COMPANY + "\n" + WtLanguageStrings.MOBILEASSET_PPC_WEB;
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            //CLOSE THE FORM
            this.Close();
        }
    }
}
