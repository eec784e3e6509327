/*
 * Collects a short name and description for a new maintenance type and saves it through the
 * maintenance-type rules. When the form loads it applies auto-scale settings and then replaces the
 * designer's placeholder texts with localized strings. OK first looks up the typed short name
 * through the shared connection and refuses a duplicate. Otherwise it calls the rules' Update with
 * the short name and notes, and records the name in NewlyAdded only when Update returns nonzero.
 * Cancel just closes the form.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
    #region using directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelmevia.Generated;
    using Pelmevia.Mobile.PPC.Asset.Rules;
    using Pelmevia.Mobile.PPC.Utility;
    using Microsoft.WindowsCE.Forms;
    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.Utility;

    #endregion

    /// <summary>
    /// Screen for entering a new maintenance type. On a successful save, NewlyAdded holds the new
    /// short name; it stays empty if the user cancels or the save fails.
    /// </summary>
    public class MaintNew : ScannableBaseForm
    {
        #region Class-Level Declarations
        private Pelmevia.Mobile.CustomControl.ImageButton btnOK;
        private System.Windows.Forms.Label lblShortName;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TextBox txtShort;
        private System.Windows.Forms.Label lblNotes;
        private Pelmevia.Mobile.CustomControl.ImageButton btnCancel;
        /// <summary>
        /// Backing field for NewlyAdded; starts as string.Empty and is written only in btnOK_Click
        /// after a nonzero Update result.
        /// </summary>
        private string m_sNewlyAdded = string.Empty;

        #endregion

        #region Constructors

        public MaintNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The starred and underscored designer texts are placeholders; LoadLanguageStrings
        /// overwrites every one of them (both labels, both tooltips and the title) when the form
        /// loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblShortName = new System.Windows.Forms.Label();
            this.btnOK = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnCancel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.txtShort = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblShortName
            // 
            this.lblShortName.Location = new System.Drawing.Point(16, 8);
            this.lblShortName.Size = new System.Drawing.Size(208, 20);
            this.lblShortName.Text = "**Shortname";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.btnOK.Location = new System.Drawing.Point(168, 265);
            this.btnOK.Size = new System.Drawing.Size(32, 24);
            this.btnOK.ToolTip = "**OK";
            this.btnOK.Image = Pelmevia.Mobile.PPC.Utility.WtImage.OK;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.btnCancel.Location = new System.Drawing.Point(204, 265);
            this.btnCancel.Size = new System.Drawing.Size(32, 24);
            this.btnCancel.ToolTip = "**Cancel";
            this.btnCancel.Image = Pelmevia.Mobile.PPC.Utility.WtImage.Cancel;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.Location = new System.Drawing.Point(16, 80);
            this.txtNotes.Multiline = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(208, 168);
            this.txtNotes.Text = "";
            // 
            // txtShort
            // 
            this.txtShort.Location = new System.Drawing.Point(16, 32);
            this.txtShort.Size = new System.Drawing.Size(208, 22);
            this.txtShort.Text = "";
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(16, 56);
            this.lblNotes.Size = new System.Drawing.Size(200, 20);
            this.lblNotes.Text = "**Maintenance Description";
            // 
            // MaintNew
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.txtShort);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblShortName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.Unknown)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Text = "_Check-in";
            this.Load += new System.EventHandler(this.Maint_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        public string NewlyAdded
        {
            get { return m_sNewlyAdded; }
            set { m_sNewlyAdded = value; }
        }
        #endregion

        #region UIEvents
        /// <summary>
        /// Runs once the form has loaded, so the controls built in InitializeComponent already
        /// exist when scaling and strings are applied.
        /// </summary>
        private void Maint_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeAutoScaleSettings(this);
            LoadLanguageStrings();
            PopulateList();
        }

        private void LoadLanguageStrings()
        {
            lblShortName.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTSHORTNAME;
            btnCancel.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.CANCEL_BUTTON;
            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_NEWMAINTTYPE_TITLE;
            btnOK.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON;
            lblNotes.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTENANCETYPE_DESC;
        }


        private void PopulateList()
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the length is checked, so any non-empty text is accepted here. Empty text shows
            // a warning and leaves the form open.
            if (txtShort.Text.Length > 0)
            {
                WtMaintenanceTypes mt = new WtMaintenanceTypes();
                // Makes the short-name column the lookup key, so Retrieve searches by the typed
                // name. A true result means that name already exists.
                mt.AddKeyField("maint_shortname_desc");
                mt.MaintShortnameDesc = txtShort.Text;
                if (mt.Retrieve(WtPpcUtility.cn, null))
                {
                    WtMobileUtility.HandleException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_TYPE_ALREADY_EXIST, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    // Selecting the whole name and focusing the box lets the user overwrite it at
                    // once. The return keeps the form open without saving.
                    txtShort.SelectionStart = 0;
                    txtShort.SelectionLength = txtShort.Text.Length;
                    txtShort.Focus();
                    return;
                }
                // A failed save (0) leaves NewlyAdded empty, but the form still closes. The caller
                // should treat an empty NewlyAdded as nothing added.
                if (WtMaintenanceTypeRules.Update(txtShort.Text, txtNotes.Text) != 0)
                {
                    NewlyAdded = txtShort.Text;
                }
                // Reached whether or not Update succeeded, so the caller must rely on NewlyAdded
                // rather than on the form closing.
                this.Close();   // Ok to close...                
            }
            else
            {
                MessageBox.Show(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_ERROR_SHORT_NAME,
                    Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
