/*
 * Read-only window that shows one maintenance schedule entry for an asset. The caller sets
 * ScheduleID and, optionally, AssetTag before the form loads. On load, a positive id fills the
 * tag, description, date and notes from the stored schedule, while -1 shows the
 * unscheduled-maintenance text instead. The asset-tag caption comes from a per-form label table
 * when one is stored, with a built-in string otherwise. OK only closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Asset
{
    public class ScheduleForm : ScannableBaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.Label lblAssetTag;
        private System.Windows.Forms.TextBox editAssetTag;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TextBox editSchedule;

        /// <summary>
        /// Tag passed in by the caller. An empty string makes the form take the tag from the
        /// schedule's asset.
        /// </summary>
        private string m_strAssetTag;
        /// <summary>
        /// Positive for a stored schedule and -1 for unscheduled maintenance. Zero or any other
        /// value leaves the fields blank.
        /// </summary>
        private int m_nScheduleID;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.DateTimePicker dtpScheduleDate;
        private System.Windows.Forms.Label lblScheduleDate;
        private TextBox txtScheduleDate;

        public string AssetTag
        {
            set
            {
                m_strAssetTag = value;
            }
        }

        public int ScheduleID
        {
            set
            {
                m_nScheduleID = value;
            }
        }

        public ScheduleForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void ScheduleForm_Load(object sender, System.EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);

            LoadAllControls();
            LoadLanguageStrings();
            
            //bug 47872
            if (m_nScheduleID > 0)
            {
                WtSchedule schedule = WtScheduleRules.GetSchedule(m_nScheduleID);
                // A schedule that is not found leaves every field empty.
                if (schedule != null)
                {
                    // Only the empty string reaches the asset lookup. A tag that was never set is
                    // null and takes this branch.
                    if (m_strAssetTag != "")
                        editAssetTag.Text = m_strAssetTag;
                    else
                    {
                        // Without a tag from the caller, the tag is that of the schedule's asset.
                        WtAsset asset = WtAssetRules.GetAsset(schedule.AssetId);

                        if (asset != null)
                            editAssetTag.Text = asset.AssetTag;
                    }

                    editSchedule.Text = schedule.MaintDescription;
                    // 1 January 1900 is read as no date and shown blank. Any other date is shown
                    // in the device's short date format.
                    if (schedule.ScheduleDate == new DateTime(1900, 1, 1))
                        txtScheduleDate.Text = "";
                    else
                        txtScheduleDate.Text = schedule.ScheduleDate.ToShortDateString();    
                    
                    // Notes are loaded by the schedule's note id, passed along with the literal
                    // "schedule".
                    txtNotes.Text = WtNotesRules.LoadNotes(schedule.NoteId, "schedule");
                }
            }
            else if (m_nScheduleID == -1)
            {
                if (m_strAssetTag != "")
                    editAssetTag.Text = m_strAssetTag;
                editSchedule.Text = WtLanguageStrings.UNSCHEDULED_MAINTENANCE;
            }
        }

        private void LoadAllControls()
        {
            // Every field is display-only. The date picker stays hidden because the date is shown
            // as text.
            editAssetTag.ReadOnly = true;
            editSchedule.ReadOnly = true;
            txtScheduleDate.ReadOnly = true;
            dtpScheduleDate.Visible = false;
            txtNotes.ReadOnly = true;
        }

        private void LoadLanguageStrings()
        {
            //set form title
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_SCHEDULE;
            OKButton.Text = WtLanguageStrings.OK_BUTTON;

            lblSchedule.Text = WtLanguageStrings.LABEL_SCHEDULE;

            //load asset's label text
            WtLabel label = new WtLabel();
            // The label row is keyed by this form's type and the asset-tag column name, so each
            // form can carry its own caption for the tag.
            label.AddKeyField(WtLabel.cnFormId);
            label.FormId = (int)WtFormType.Schedule;
            label.AddKeyField(WtLabel.cnField);

            try
            {
                label.Field = WtAsset.cnAssetTag;
                // No stored row, or an exception while reading it, falls back to the built-in
                // asset caption.
                if (label.Retrieve(WtPpcUtility.cn, null))
                    this.lblAssetTag.Text = label.Label;
                else
                    this.lblAssetTag.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_ASSET;
            }
            catch (Exception)
            {
                //error in creating new object -- just set label text
                this.lblAssetTag.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_ASSET;
            }

            this.lblScheduleDate.Text = WtLanguageStrings.LABEL_SCHEDULE_DATE;

            this.lblInstruction.Text = WtLanguageStrings.LABEL_INSTRUCTION;
        }


        private void OKButton_Click(object sender, System.EventArgs e)
        {
            //CLOSE THE FORM
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. Controls added to the form are
            // released by the base class.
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
            this.lblInstruction = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.lblAssetTag = new System.Windows.Forms.Label();
            this.editAssetTag = new System.Windows.Forms.TextBox();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.editSchedule = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.dtpScheduleDate = new System.Windows.Forms.DateTimePicker();
            this.lblScheduleDate = new System.Windows.Forms.Label();
            this.txtScheduleDate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblInstruction
            // 
            this.lblInstruction.Location = new System.Drawing.Point(13, 86);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(208, 20);
            this.lblInstruction.Text = "**Instructions:";
            // 
            // lblSchedule
            // 
            this.lblSchedule.Location = new System.Drawing.Point(13, 32);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(88, 20);
            this.lblSchedule.Text = "**Schedule";
            // 
            // lblAssetTag
            // 
            this.lblAssetTag.Location = new System.Drawing.Point(13, 5);
            this.lblAssetTag.Name = "lblAssetTag";
            this.lblAssetTag.Size = new System.Drawing.Size(88, 20);
            this.lblAssetTag.Text = "**AssetTag";
            // 
            // editAssetTag
            // 
            this.editAssetTag.Location = new System.Drawing.Point(109, 5);
            this.editAssetTag.Name = "editAssetTag";
            this.editAssetTag.Size = new System.Drawing.Size(112, 23);
            this.editAssetTag.TabIndex = 18;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(13, 109);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(208, 125);
            this.txtNotes.TabIndex = 20;
            // 
            // editSchedule
            // 
            this.editSchedule.Location = new System.Drawing.Point(109, 30);
            this.editSchedule.Name = "editSchedule";
            this.editSchedule.Size = new System.Drawing.Size(112, 23);
            this.editSchedule.TabIndex = 19;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(163, 240);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(58, 20);
            this.OKButton.TabIndex = 21;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // dtpScheduleDate
            // 
            this.dtpScheduleDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dtpScheduleDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpScheduleDate.Location = new System.Drawing.Point(13, 240);
            this.dtpScheduleDate.Name = "dtpScheduleDate";
            this.dtpScheduleDate.Size = new System.Drawing.Size(112, 24);
            this.dtpScheduleDate.TabIndex = 22;
            this.dtpScheduleDate.Value = new System.DateTime(2009, 10, 28, 0, 0, 0, 0);
            // 
            // lblScheduleDate
            // 
            this.lblScheduleDate.Location = new System.Drawing.Point(13, 59);
            this.lblScheduleDate.Name = "lblScheduleDate";
            this.lblScheduleDate.Size = new System.Drawing.Size(90, 20);
            this.lblScheduleDate.Text = "**Schedule Date";
            // 
            // txtScheduleDate
            // 
            this.txtScheduleDate.Location = new System.Drawing.Point(109, 55);
            this.txtScheduleDate.Name = "txtScheduleDate";
            this.txtScheduleDate.Size = new System.Drawing.Size(112, 23);
            this.txtScheduleDate.TabIndex = 26;
            // 
            // ScheduleForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.txtScheduleDate);
            this.Controls.Add(this.lblScheduleDate);
            this.Controls.Add(this.dtpScheduleDate);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.lblAssetTag);
            this.Controls.Add(this.editAssetTag);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.editSchedule);
            this.MinimizeBox = false;
            this.Name = "ScheduleForm";
            this.Text = "ScheduleForm";
            this.Load += new System.EventHandler(this.ScheduleForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
