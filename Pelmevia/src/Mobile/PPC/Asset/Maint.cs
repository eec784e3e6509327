/*
 * Records one maintenance transaction against an asset on a Windows CE device. The constructor
 * builds the designer controls and then adds clickable labels, a date picker and info buttons. The
 * Load handler fills labels, icons and the condition list, and validates any asset tag passed to
 * the constructor. When the tag box loses focus, the asset is looked up, access is checked and its
 * schedules are loaded, which sets the shared m_bAssetValid flag. The OK path writes the notes,
 * the transaction row and the pictures in one SQL CE transaction and commits only if all of them
 * succeed; it then resets the form and deletes temporary camera files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.ImageCapture;
using System.IO;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Asset
{
    public class Maint : ScannableBaseForm
    {
        /// <summary>
        /// While true, editAssetTag_LostFocus skips the asset lookup. It is set while the asset
        /// search dialog is open and when the form is cancelled.
        /// </summary>
        private bool bInfoClicked = false;
        private ClickableLabel lblCompletedOn;
        private ClickableLabel lblCondition;
        private ClickableLabel lblNotes;
        private Pelmevia.Mobile.CustomControl.ImageButton lblAssetInfo;
        private Pelmevia.Mobile.CustomControl.ImageButton lblAddType;
        /// <summary>
        /// True only after editAssetTag_LostFocus has found the asset and HasAccessTo passed. A
        /// failed lookup, an exception or ResetFields clears it, and ClickOKButton refuses to save
        /// while it is false.
        /// </summary>
        public bool m_bAssetValid = false;
        private ClickableLabel lblCompleted;
        /// <summary>
        /// Filled by the tag constructor; if non-empty, Maint_Load copies it into the tag box and
        /// validates it.
        /// </summary>
        private string m_sPreFillAssetTag = "";
        private Pelmevia.Mobile.CustomControl.ImageButton lblScheduleInfo;
        private System.Windows.Forms.DateTimePicker dtCompletedOn;
        private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        private System.Windows.Forms.TextBox editAssetTag;
        private System.Windows.Forms.Label lblAssetTag;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.CheckBox chkComplete;
        private System.Windows.Forms.Label labelCompletedOn;
        private System.Windows.Forms.TextBox textCompletedOn;
        private System.Windows.Forms.Label labelCondition;
        private System.Windows.Forms.ComboBox cboCondition;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.TextBox editDescription;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.Label labelAddType;
        private System.Windows.Forms.ComboBox cboSchedule;
        private System.Windows.Forms.Label ScheduleLabel;
        private System.Windows.Forms.Label labelComplete;
        private Pelmevia.Mobile.CustomControl.ImageButton btnPicture;
        private WtAsset m_asset;

        public WtAsset CurrentAsset
        {
            get { return m_asset; }
            set { m_asset = value; }

        }

        private WtItem m_item;

        public WtItem CurrentItem
        {
            get { return m_item; }
            set { m_item = value; }

        }



        /// <summary>
        /// Order matters: InitializeComponent creates the designer controls and wires the Load
        /// event, and LoadAllControls then adds further controls to the same Controls collection.
        /// </summary>
        public void Init()
        {
            InitializeComponent();

            LoadAllControls();

            m_bAssetValid = false;
            m_sPreFillAssetTag = "";

        }

        public Maint()
        {
            Init();
        }

        /// <summary>
        /// Assigned after Init because Init sets this field back to "".
        /// </summary>
        public Maint(string sAssetTag)
        {
            Init();

            m_sPreFillAssetTag = sAssetTag;

        }

        /// <summary>
        /// The four ClickableLabels sit where InitializeComponent puts its labels with Visible =
        /// false, and the date picker sits where the hidden textCompletedOn is. Each label's click
        /// passes its field to ToggleLabel. The three image buttons at x = 216 sit beside the tag,
        /// schedule and notes rows.
        /// </summary>
        private void LoadAllControls()
        {

            lblCompleted = new ClickableLabel();
            lblCompleted.BackColor = System.Drawing.Color.WhiteSmoke;
            lblCompleted.Location = new System.Drawing.Point(8, 80);
            lblCompleted.Size = new System.Drawing.Size(88, 20);
            lblCompleted.Text = "**Completed?";
            lblCompleted.Visible = true;
            lblCompleted.Click += new System.EventHandler(this.lblCompleted_Click);

            Controls.Add(lblCompleted);

            lblCompletedOn = new ClickableLabel();
            lblCompletedOn.BackColor = System.Drawing.Color.WhiteSmoke;
            lblCompletedOn.Location = new System.Drawing.Point(8, 101);
            lblCompletedOn.Size = new System.Drawing.Size(88, 20);
            lblCompletedOn.Text = "**Completed On";
            lblCompletedOn.Visible = true;
            lblCompletedOn.Click += new System.EventHandler(this.lblCompletedOn_Click);

            Controls.Add(lblCompletedOn);

            lblCondition = new ClickableLabel();
            lblCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            lblCondition.Location = new System.Drawing.Point(8, 126);
            lblCondition.Size = new System.Drawing.Size(88, 20);
            lblCondition.Text = "**Condition";
            lblCondition.Visible = true;
            lblCondition.Click += new System.EventHandler(this.lblCondition_Click);

            Controls.Add(lblCondition);

            lblNotes = new ClickableLabel();
            lblNotes.BackColor = System.Drawing.Color.WhiteSmoke;
            lblNotes.Location = new System.Drawing.Point(8, 150);
            lblNotes.Size = new System.Drawing.Size(88, 20);
            lblNotes.Text = "**Notes";
            lblNotes.Visible = true;
            lblNotes.Click += new System.EventHandler(this.lblNotes_Click);

            Controls.Add(lblNotes);

            dtCompletedOn = new System.Windows.Forms.DateTimePicker();
            dtCompletedOn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtCompletedOn.BackColor = System.Drawing.Color.WhiteSmoke;
            dtCompletedOn.Location = new System.Drawing.Point(104, 101);
            dtCompletedOn.Size = new System.Drawing.Size(112, 20);
            // Defaults to the current time; ResetFields restores this default after each save.
            dtCompletedOn.Value = DateTime.Now;

            Controls.Add(dtCompletedOn);

            lblAssetInfo = new Pelmevia.Mobile.CustomControl.ImageButton();
            lblAssetInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            lblAssetInfo.Location = new System.Drawing.Point(216, 8);
            lblAssetInfo.Size = new System.Drawing.Size(24, 21);
            lblAssetInfo.Visible = true;
            lblAssetInfo.Click += new System.EventHandler(this.lblAssetInfo_Click);

            Controls.Add(lblAssetInfo);

            lblAddType = new Pelmevia.Mobile.CustomControl.ImageButton();
            lblAddType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            lblAddType.Location = new System.Drawing.Point(216, 150);
            lblAddType.Size = new System.Drawing.Size(24, 21);
            lblAddType.Visible = true;
            lblAddType.Click += new System.EventHandler(this.lblAddType_Click);

            Controls.Add(lblAddType);

            lblScheduleInfo = new Pelmevia.Mobile.CustomControl.ImageButton();
            lblScheduleInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            lblScheduleInfo.Location = new System.Drawing.Point(216, 58);
            lblScheduleInfo.Size = new System.Drawing.Size(24, 21);
            lblScheduleInfo.Visible = true;
            lblScheduleInfo.Click += new System.EventHandler(this.lblScheduleInfo_Click);

            Controls.Add(lblScheduleInfo);
        }
        /// <summary>
        /// Designer layout. The form is maximized only when the CE platform reports Unknown.
        /// Maint_Load is wired here, so it runs when the form first loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.editDescription = new System.Windows.Forms.TextBox();
            this.chkComplete = new System.Windows.Forms.CheckBox();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.editAssetTag = new System.Windows.Forms.TextBox();
            this.lblAssetTag = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.labelCompletedOn = new System.Windows.Forms.Label();
            this.textCompletedOn = new System.Windows.Forms.TextBox();
            this.labelCondition = new System.Windows.Forms.Label();
            this.cboCondition = new System.Windows.Forms.ComboBox();
            this.labelNotes = new System.Windows.Forms.Label();
            this.labelAddType = new System.Windows.Forms.Label();
            this.cboSchedule = new System.Windows.Forms.ComboBox();
            this.ScheduleLabel = new System.Windows.Forms.Label();
            this.labelComplete = new System.Windows.Forms.Label();
            this.btnPicture = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(170, 265);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(32, 24);
            this.OKButton.TabIndex = 13;
            this.OKButton.Text = "_OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(205, 265);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "_Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // editDescription
            // 
            this.editDescription.Location = new System.Drawing.Point(104, 31);
            this.editDescription.Name = "editDescription";
            this.editDescription.ReadOnly = true;
            this.editDescription.Size = new System.Drawing.Size(112, 23);
            this.editDescription.TabIndex = 6;
            this.editDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // chkComplete
            // 
            this.chkComplete.Location = new System.Drawing.Point(105, 80);
            this.chkComplete.Name = "chkComplete";
            this.chkComplete.Size = new System.Drawing.Size(28, 20);
            this.chkComplete.TabIndex = 8;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(104, 150);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(112, 81);
            this.txtNotes.TabIndex = 14;
            this.txtNotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // editAssetTag
            // 
            this.editAssetTag.Location = new System.Drawing.Point(104, 5);
            this.editAssetTag.Name = "editAssetTag";
            this.editAssetTag.Size = new System.Drawing.Size(112, 23);
            this.editAssetTag.TabIndex = 4;
            this.editAssetTag.GotFocus += new System.EventHandler(this.editAssetTag_GotFocus);
            this.editAssetTag.LostFocus += new System.EventHandler(this.editAssetTag_LostFocus);
            this.editAssetTag.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // lblAssetTag
            // 
            this.lblAssetTag.Location = new System.Drawing.Point(8, 5);
            this.lblAssetTag.Name = "lblAssetTag";
            this.lblAssetTag.Size = new System.Drawing.Size(88, 20);
            this.lblAssetTag.Text = "**AssetTag";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(8, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(88, 20);
            this.lblDescription.Text = "**Description";
            // 
            // labelCompletedOn
            // 
            this.labelCompletedOn.Location = new System.Drawing.Point(8, 101);
            this.labelCompletedOn.Name = "labelCompletedOn";
            this.labelCompletedOn.Size = new System.Drawing.Size(88, 20);
            this.labelCompletedOn.Text = "**Completed On";
            this.labelCompletedOn.Visible = false;
            // 
            // textCompletedOn
            // 
            this.textCompletedOn.Location = new System.Drawing.Point(104, 101);
            this.textCompletedOn.Name = "textCompletedOn";
            this.textCompletedOn.Size = new System.Drawing.Size(112, 23);
            this.textCompletedOn.TabIndex = 10;
            this.textCompletedOn.Visible = false;
            this.textCompletedOn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // labelCondition
            // 
            this.labelCondition.Location = new System.Drawing.Point(8, 126);
            this.labelCondition.Name = "labelCondition";
            this.labelCondition.Size = new System.Drawing.Size(88, 20);
            this.labelCondition.Text = "**Condition";
            this.labelCondition.Visible = false;
            // 
            // cboCondition
            // 
            this.cboCondition.Location = new System.Drawing.Point(104, 126);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(112, 23);
            this.cboCondition.TabIndex = 12;
            this.cboCondition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(8, 150);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(88, 20);
            this.labelNotes.Text = "**Notes";
            this.labelNotes.Visible = false;
            // 
            // labelAddType
            // 
            this.labelAddType.Location = new System.Drawing.Point(216, 148);
            this.labelAddType.Name = "labelAddType";
            this.labelAddType.Size = new System.Drawing.Size(24, 20);
            this.labelAddType.Text = "i";
            this.labelAddType.Visible = false;
            // 
            // cboSchedule
            // 
            this.cboSchedule.Location = new System.Drawing.Point(104, 56);
            this.cboSchedule.Name = "cboSchedule";
            this.cboSchedule.Size = new System.Drawing.Size(112, 23);
            this.cboSchedule.TabIndex = 2;
            this.cboSchedule.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // ScheduleLabel
            // 
            this.ScheduleLabel.Location = new System.Drawing.Point(8, 57);
            this.ScheduleLabel.Name = "ScheduleLabel";
            this.ScheduleLabel.Size = new System.Drawing.Size(88, 20);
            this.ScheduleLabel.Text = "**Schedule";
            // 
            // labelComplete
            // 
            this.labelComplete.Location = new System.Drawing.Point(8, 79);
            this.labelComplete.Name = "labelComplete";
            this.labelComplete.Size = new System.Drawing.Size(88, 20);
            this.labelComplete.Text = "**Completed?";
            this.labelComplete.Visible = false;
            // 
            // btnPicture
            // 
            this.btnPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPicture.Location = new System.Drawing.Point(8, 265);
            this.btnPicture.Name = "btnPicture";
            this.btnPicture.Size = new System.Drawing.Size(32, 24);
            this.btnPicture.TabIndex = 28;
            this.btnPicture.Text = "_Picture";
            this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
            // 
            // Maint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.btnPicture);
            this.Controls.Add(this.labelComplete);
            this.Controls.Add(this.cboSchedule);
            this.Controls.Add(this.ScheduleLabel);
            this.Controls.Add(this.labelAddType);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.cboCondition);
            this.Controls.Add(this.labelCondition);
            this.Controls.Add(this.textCompletedOn);
            this.Controls.Add(this.labelCompletedOn);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblAssetTag);
            this.Controls.Add(this.editAssetTag);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.chkComplete);
            this.Controls.Add(this.editDescription);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.Unknown)
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Name = "Maint";
            this.Text = "_Maintenance";
            this.Load += new System.EventHandler(this.Maint_Load);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Order matters: ControlList must exist before the prefill lookup, because
        /// LoadScheduleCombo may move focus through it. The labels made by LoadAllControls already
        /// exist, so LoadLanguageStrings can set their text.
        /// </summary>
        private void Maint_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);

            InitializeControlArray();

            LoadLanguageStrings();

            LoadIcons();

            LoadConditionCombo();

            // capPic must exist before any save, because SavePicture reads its picture lists.
            capPic = new FormPictureCapture(WtPpcUtility.MaxPictures, WtImage.LeftArrow, WtImage.RightArrow, WtImage.Delete, WtImage.Camera);

            // The prefilled tag goes through the same handler as a typed tag. The null sender and
            // args are fine because the handler does not read them.
            if (m_sPreFillAssetTag != null && m_sPreFillAssetTag != string.Empty)
            {
                this.editAssetTag.Text = m_sPreFillAssetTag;

                editAssetTag_LostFocus(null, null);

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.Cursor.Hide();


            // Index 0 is editAssetTag in the list built by InitializeControlArray.
            gnCurrentControl = 0;
            editAssetTag.Focus();



        }

        
        /// <summary>
        /// Fills the combo with every non-empty condition description. ClickOKButton later maps the
        /// chosen text back to a ConditionId by description, so the descriptions serve as the
        /// lookup key. On a database error the combo stays empty and the error is shown.
        /// </summary>
        private void LoadConditionCombo()
        {
            cboCondition.Items.Clear();
            try
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("condition");
                select.AddSelectColumn("*");
                select.AddWhereCriteria("description", "!=", "", true);
                WtSqlResults records = select.ExecuteSql(WtPpcUtility.cn);
                for (int i = 0; i < records.GetRowCount(); i++)
                {
                    cboCondition.Items.Add(records.GetValueAsString("description", i));
                }
            }
            catch (Exception dbErr)
            {
                WtMobileUtility.HandleException(dbErr.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }
        /// <summary>
        /// The add order fixes the indices that gnCurrentControl refers to: 0 tag, 1 schedule, 2
        /// completed checkbox, 3 date, 4 condition, 5 notes. Maint_Load and editAssetTag_GotFocus
        /// use 0, and LoadScheduleCombo uses 1.
        /// </summary>
        private void InitializeControlArray()
        {
            
            ControlList.Clear();

            WtControl wtc = new WtControl();
            wtc.ControlObj = editAssetTag;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);

            wtc = new WtControl();
            wtc.ControlObj = cboSchedule;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);

            wtc = new WtControl();
            wtc.ControlObj = chkComplete;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);

            wtc = new WtControl();
            wtc.ControlObj = dtCompletedOn;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);

            wtc = new WtControl();
            wtc.ControlObj = cboCondition;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);

            wtc = new WtControl();
            wtc.ControlObj = txtNotes;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            ControlList.Add(wtc);
        }

        /// <summary>
        /// Each label is looked up as a WtLabel row keyed by form_id and field. When the row is not
        /// found or the lookup throws, the matching built-in language string is used instead.
        /// </summary>
        private void LoadLanguageStrings()
        {

            this.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            btnPicture.ToolTip = WtLanguageStrings.PIC_BUTTON;

            ScheduleLabel.Text = WtLanguageStrings.LABEL_SCHEDULE;
            
            // The key fields are declared once, and the same object is then reused for each lookup
            // by changing only Field.
            WtLabel wtl = new WtLabel();
            wtl.AddKeyField("form_id");
            wtl.FormId = 10201;
            wtl.AddKeyField("field");
            try
            {
                wtl.Field = "asset_tag";
                if (wtl.Retrieve(WtPpcUtility.cn))
                    lblAssetTag.Text = wtl.Label;
                else
                    lblAssetTag.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_ASSET;
            }
            catch (Exception)
            {
                lblAssetTag.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_ASSET;
            }

            try
            {
                wtl.Field = "description";
                if (wtl.Retrieve(WtPpcUtility.cn))
                    lblDescription.Text = wtl.Label;
                else
                    lblDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_DESC;
            }
            catch (Exception)
            {
                lblDescription.Text = WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_DESC;
            }

            // A second WtLabel with its own form id serves the four maintenance labels created in
            // LoadAllControls.
            WtLabel wtl2 = new WtLabel();
            wtl2.AddKeyField("form_id");
            wtl2.FormId = 10208;
            wtl2.AddKeyField("field");
            try
            {
                wtl2.Field = "completed";
                if (wtl2.Retrieve(WtPpcUtility.cn))
                    lblCompleted.Text = wtl2.Label;
                else
                    lblCompleted.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEASK;
            }
            catch (Exception)
            {
                lblCompleted.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEASK;
            }

            try
            {
                wtl2.Field = "completed_on";
                if (wtl2.Retrieve(WtPpcUtility.cn))
                    lblCompletedOn.Text = wtl2.Label;
                else
                    lblCompletedOn.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEDON;
            }
            catch (Exception)
            {
                lblCompletedOn.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEDON;
            }

            try
            {
                wtl2.Field = "condition";
                if (wtl2.Retrieve(WtPpcUtility.cn))
                    lblCondition.Text = wtl2.Label;
                else
                    lblCondition.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION;
            }
            catch (Exception)
            {
                lblCondition.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION;
            }

            try
            {
                wtl2.Field = "notes";
                if (wtl2.Retrieve(WtPpcUtility.cn))
                    lblNotes.Text = wtl2.Label;
                else
                    lblNotes.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_NOTES;
            }
            catch (Exception)
            {
                lblNotes.Text = WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_NOTES;
            }
            

        }

        /// <summary>
        /// A single Find bitmap is shared by all three info buttons.
        /// </summary>
        private void LoadIcons()
        {
            System.Drawing.Bitmap infoIcon = WtImage.Find;
            lblAssetInfo.Image = infoIcon;
            lblScheduleInfo.Image = infoIcon;
            lblAddType.Image = infoIcon;

            OKButton.Image = WtImage.Save;
            CloseButton.Image = WtImage.Cancel;
            btnPicture.Image = WtImage.Camera;

        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Checks run in order: a validated and non-empty asset tag, then a schedule, then notes.
        /// The first failure shows its message and returns without touching the database.
        /// Condition, completed flag and date are optional.
        /// </summary>
        protected override void ClickOKButton()
        {
            if (m_bAssetValid == false || editAssetTag.Text.Trim() == string.Empty)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_ASSET, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                return;

            }
            else if(cboSchedule.SelectedIndex==-1 || cboSchedule.Text.Trim()==string.Empty)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_SCHEDULE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                return;

            }
            else if(txtNotes.Text.Trim()==string.Empty)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_NOTE, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                return;
            }
            
            try
            {
                WtAsset asset = new WtAsset();
                WtAssetRules wtRule = new WtAssetRules();
                // The asset is fetched again by the current tag text to get its AssetId. If it is
                // not found, a message is shown and focus returns to the tag box.
                if (wtRule.GetAsset(editAssetTag.Text.Trim(), ref asset))
                {

                    // Stays 0 when the condition combo is blank or its text matches no condition
                    // row.
                    int conditionID = 0;
                    if (cboCondition.Text.Trim().Length > 0)
                    {
                        WtCondition condition = new WtCondition();
                        condition.AddKeyField("description");
                        condition.Description = cboCondition.Text;
                        if (condition.Retrieve(WtPpcUtility.cn))
                            conditionID = condition.ConditionId;
                    }
                    
                    // Items are WtDualObject. The "unscheduled" entry added by LoadScheduleCombo
                    // has Id -1, so an unscheduled job is saved with ScheduleId -1.
                    int scheduleID = 0;                    
                    if (cboSchedule.SelectedItem != null)
                    {
                        scheduleID = ((WtDualObject)cboSchedule.SelectedItem).Id;
                    }

                    // The notes row, the transaction row and the pictures share this transaction,
                    // so a failure in any of them rolls back all three.
                    SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
                    bool bOK = false;
                    try
                    {
                        // Line breaks are encoded before storage: "\r\n" becomes "\n" first, then
                        // every "\n" becomes "_._". For example, "a\r\nb" becomes "a\nb" and then
                        // "a_._b". A returned id of 0 is treated as failure, and the throw sends
                        // control to the rollback below.
                        int notesID = WtNotesRules.Insert(trans, "asset_transactions", txtNotes.Text.Trim().Replace("\r\n", "\n").Replace("\n", "_._"));
                        if (notesID == 0)
                            throw new Exception(WtLanguageStrings.MOBILEASSET_PPC_NEWMAINT_DB_ERROR);

                        WtTrans transaction = new WtTrans();
                        transaction.TransDate = dtCompletedOn.Value;
                        transaction.TransType = (int)WtTransType.Maintenance;
                        transaction.AssetId= asset.AssetId;
                        transaction.MaintComplete = chkComplete.Checked ? "1" : "0";
                        transaction.ConditionId = conditionID;
                        transaction.MaintNoteId = notesID;
                        transaction.UserId = WtPpcUtility.UserLoggedOn.UserID;
                        transaction.SyncStatus = (int)WtSyncStatus.Dirty;  //mobile = 1  desktop = 0                        
                        // The same GUID is passed to SavePicture, which ties the stored pictures
                        // to this transaction.
                        string guid = System.Guid.NewGuid().ToString();
                        transaction.GUID = guid;
                        transaction.ScheduleId = scheduleID;
                        transaction.Insert(WtPpcUtility.cn, trans);

                        // Commit happens only if every picture insert and removal succeeded.
                        // WtUploadChecker is told only after the commit.
                        bOK = SavePicture(guid, trans);
                        if (bOK)
                        {
                            trans.Commit();
                            WtUploadChecker.TransactionHasBeenCommitted();

                        }
                        else
                        {
                            trans.Rollback();
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_NEWMAINT_DB_ERROR, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }

                    }
                    catch (Exception dbErr)
                    {
                        // Any exception in the notes, transaction or picture writes lands here:
                        // the message is shown and all writes are rolled back.
                        bOK = false;
                        WtMobileUtility.HandleException(dbErr.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        trans.Rollback();
                    }

                  
                    // The fields are reset only after a commit, so the user's input is kept
                    // when the save failed and an error was shown.
                    if (bOK)
                    {
                        ResetFields();
                        // Camera files are deleted only after a commit. SavePicture fills this
                        // list with the camera pictures it inserted.
                        foreach (string sFile in m_cameraFilesToDelete)
                            File.Delete(sFile);
                        m_cameraFilesToDelete.Clear();
                    }
                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_INVALID_ASSET, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    editAssetTag.Focus();
                }

            }
               
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Clears the tag, its validity, the schedule list (reloaded on the next asset lookup) and
        /// the description. The completed flag, date, condition and notes are cleared only while
        /// Enabled, or for notes only while not ReadOnly, so fields in the other state keep their
        /// values for the next record.
        /// </summary>
        private void ResetFields()
        {
            editAssetTag.Text = "";
            m_bAssetValid = false;
            cboSchedule.Items.Clear();
            editDescription.Text = "";
            
            if (chkComplete.Enabled)
            {
                chkComplete.Checked = false;
            }
            if (dtCompletedOn.Enabled)
            {
                dtCompletedOn.Value = DateTime.Now;
            }
            if (cboCondition.Enabled)
            {
                cboCondition.SelectedIndex = -1;
                cboCondition.Text = "";
            }
            if (txtNotes.ReadOnly == false)
            {
                this.txtNotes.Text = "";
            }

            
            // -1 places the focus search before index 0 of ControlList.
            gnCurrentControl = -1;
            SetFocusOnNextAvailControl();
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            ClickCancelButton();
        }

        protected override void ClickCancelButton()
        {
            // Setting this first means a LostFocus on the tag box from here on skips the asset
            // lookup.
            bInfoClicked = true;

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// bInfoClicked stays true while the search dialog is open, so the tag box losing focus to
        /// the dialog does not start a lookup. Afterwards the flag is cleared and the lookup runs
        /// on the tag text, whether or not the dialog returned OK.
        /// </summary>
        private void lblAssetInfo_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            SearchForm s = new SearchForm(editAssetTag.Text.Trim(), WtObjectType.Asset);
            if (s.ShowDialog() == DialogResult.OK)
            {
                editAssetTag.Text = s.SelectedValue;
            }
            s.Dispose();
            bInfoClicked = false;
            editAssetTag_LostFocus(null, null);

        }

        private void lblCompletedOn_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblCompletedOn, dtCompletedOn);
        }

        private void lblCompleted_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblCompleted, chkComplete);
        }

        private void lblCondition_Click(object sender, EventArgs e)
        {
            ToggleLabel(lblCondition, cboCondition);
        }

        private void lblNotes_Click(object sender, EventArgs e)
        {
            // Notes also passes lblAddType, the button that appends maintenance-type text to the
            // notes.
            ToggleLabel(lblNotes, txtNotes, lblAddType);

        }

        /// <summary>
        /// The dialog result is not checked; only SelectedMaintenance is read. Each selected name
        /// is followed by "\r\n--\r\n" and its notes from WtMaintenanceTypeRules.LoadNotes, and
        /// entries are separated by a blank line. For two selections A and B the text is
        /// "A\r\n--\r\n&lt;notes A&gt;\r\n\r\nB\r\n--\r\n&lt;notes B&gt;".
        /// </summary>
        private void lblAddType_Click(object sender, EventArgs e)
        {
            MaintList list = new MaintList();
            list.ShowDialog();

            StringBuilder sb2 = new StringBuilder();
            bool bFirst = true;
            foreach (object o in list.SelectedMaintenance)
            {
                if (!bFirst)
                    sb2.Append("\r\n\r\n");

                if (bFirst)
                    bFirst = false;

                sb2.Append((string)o);
                sb2.Append("\r\n--\r\n");

                string sNote = WtMaintenanceTypeRules.LoadNotes((string)o);
                sb2.Append(sNote);

            }

            // This starts the appended block on a new line. An empty notes box does not end with
            // NewLine, so it first gets a leading line break.
            if (!txtNotes.Text.EndsWith(Environment.NewLine))
                txtNotes.Text += Environment.NewLine;
            txtNotes.Text += sb2.ToString() + Environment.NewLine;

            list.Dispose();
        }

        /// <summary>
        /// A selected schedule is required. The unscheduled entry passes this check and hands Id -1
        /// to ScheduleForm.
        /// </summary>
        private void lblScheduleInfo_Click(object sender, EventArgs e)
        {
            if (cboSchedule.SelectedIndex==-1 || cboSchedule.Text.Trim() == string.Empty || cboSchedule.SelectedItem == null)
            {
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SELECT_SCHEDULE, this.Text);
                return;
            }

            ScheduleForm schedFrm = new ScheduleForm();
            WtAsset asset = new WtAsset();
            WtAssetRules wtRule = new WtAssetRules();
            schedFrm.AssetTag = this.editAssetTag.Text.Trim();
            schedFrm.ScheduleID = ((WtDualObject)cboSchedule.SelectedItem).Id;
            schedFrm.ShowDialog();
            schedFrm.Dispose();
        }

        /// <summary>
        /// Runs only when no dialog is in progress and the tag is not blank. SearchAsset finds the
        /// asset, then HasAccessTo must also pass. Only then is the asset marked valid, its
        /// description shown and its schedules loaded; otherwise the flag and the description are
        /// cleared.
        /// </summary>
        private void editAssetTag_LostFocus(object sender, EventArgs e)
        {
            if (bInfoClicked == false && editAssetTag.Text.Trim().Length > 0)
            {
                try
                {
                    
                    WtAsset asset = new WtAsset();
                    WtAssetRules wtRule = new WtAssetRules();
                    bool bFound = SearchAsset(wtRule, editAssetTag, out asset);


                    if (bFound)
                    {
                        bFound = WtAssetRules.HasAccessTo(asset.AssetId);
                        if (bFound)
                        {
                            m_bAssetValid = true;
                            editDescription.Text = asset.AssetDescription;
                            LoadScheduleCombo(asset.AssetId);
                        }
                    }

                    if(bFound==false)
                    {
                        m_bAssetValid = false;
                        editDescription.Text = "";
                    }

                }
                catch (Exception DbErr)
                {
                    // On a database error the asset is marked invalid and the whole tag is
                    // selected, so the next scan or keystroke replaces it.
                    m_bAssetValid = false;

                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + DbErr.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    editAssetTag.SelectionStart = 0;
                    editAssetTag.SelectionLength = editAssetTag.Text.Length;
                    editAssetTag.Focus();
                }

            }

        }

        /// <summary>
        /// Keeps the focus index in step when the user taps the tag box directly.
        /// </summary>
        private void editAssetTag_GotFocus(object sender, EventArgs e)
        {
            gnCurrentControl = 0;
        }
       
        
        /// <summary>
        /// The list always begins with an "unscheduled" entry with Id -1, followed by the asset's
        /// schedules ordered by schedule_date. If the asset has no schedules, that single entry is
        /// selected automatically and focus moves on from index 1, the schedule combo.
        /// </summary>
        private void LoadScheduleCombo(int nAssetID)
        {
            cboSchedule.Items.Clear();
            try
            {
                WtDualObject a = new WtDualObject();
                a.Id = -1;
                a.Name = WtLanguageStrings.UNSCHEDULED_MAINTENANCE;
                cboSchedule.Items.Add(a);

                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("schedule");
                select.AddSelectColumn("schedule_id");
                select.AddSelectColumn("maint_description");
                select.AddWhereCriteria("asset_id", "=", nAssetID);
                select.SetOrderBy("schedule_date");
                WtSqlResults records = select.ExecuteSql(WtPpcUtility.cn);
                for (int i = 0; i < records.GetRowCount(); i++)
                {
                    WtDualObject obj = new WtDualObject();
                    obj.Id = records.GetValueAsInt("schedule_id",i);
                    obj.Name = records.GetValueAsString("maint_description",i);
                    cboSchedule.Items.Add(obj);
                }

                // A count of 1 can only mean the unscheduled entry was added and no schedule rows
                // were.
                if (cboSchedule.Items.Count == 1 && ((WtDualObject)cboSchedule.Items[0]).Name == WtLanguageStrings.UNSCHEDULED_MAINTENANCE)
                {
                    cboSchedule.SelectedIndex = 0;
                    gnCurrentControl = 1;
                    SetFocusOnNextAvailControl();
                }

            }
            catch (Exception dbErr)
            {
                WtMobileUtility.HandleException(dbErr.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }



        /******************************** Pictures **************************************************/
        public FormPictureCapture capPic;
        /// <summary>
        /// Paths of camera pictures already inserted in the current save. SavePicture fills the
        /// list and ClickOKButton deletes the files after the commit.
        /// </summary>
        private List<string> m_cameraFilesToDelete = new List<string>();

        /// <summary>
        /// The capture dialog keeps its pictures between openings until a successful SavePicture
        /// calls NewItem.
        /// </summary>
        private void btnPicture_Click(object sender, EventArgs e)
        {
            capPic.ShowDialog();
        }

        /// <summary>
        /// Runs inside the caller's transaction and returns false instead of committing or rolling
        /// back itself. The list is cleared first, so a failed earlier attempt leaves no stale
        /// paths. Only new pictures with non-empty bytes are inserted, keyed by list index, GUID
        /// and bare file name. The first failed insert or removal returns false so the caller rolls
        /// back.
        /// </summary>
        private bool SavePicture(string GUID, SqlCeTransaction trans)
        {
            WtAssetRules wtRule = new WtAssetRules();
            m_cameraFilesToDelete.Clear();

            try
            {
                //Save the new image(s):
                for (int i = 0; i < capPic.ListPictures.Count; i++)
                {
                    if (capPic.ListPictures[i].IsNewPicture)
                    {
                        byte[] bytes = capPic.GetPictureBytes(i);
                        if (bytes.Length > 0)
                        {
                            if (wtRule.InsertPicture(i, GUID, Path.GetFileName(capPic.ListPictures[i].FileName), bytes, WtFormType.Maint, trans))
                            {
                                //If the file was taken with the camera, it doesnt need to be saved locally.
                                if (capPic.ListPictures[i].IsTakenWithCamera)
                                    m_cameraFilesToDelete.Add(capPic.ListPictures[i].FileName);
                            }
                            else
                                return false;
                        }
                    }
                }

                //Remove deleted image(s):
                if (capPic.PicsToDelete.Count > 0)
                {
                    if (wtRule.RemovePictures(capPic.PicsToDelete, GUID, trans) == false)
                        return false;
                }

                // The capture state is reset only on success, so after a failure the user's
                // pictures remain for the next try.
                capPic.NewItem();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user, logged in full, and reported as false so the
                // caller rolls back.
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR_SAVE_PICTURE + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                PelmeviaLogger.Log(WtLogLevel.Error, "Maint.SavePicture(): " + ex.ToString());
                return false;
            }

        }

    }
}
