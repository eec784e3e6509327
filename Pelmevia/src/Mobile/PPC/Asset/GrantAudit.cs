/*
 * Lets the user pick a grant, either by typing its exact name or through a search dialog, and an
 * audit time. It then lists, per site and location, how many of that grant's assets were last
 * audited before that time. Choosing a row enables a button that opens the audit dialog for that
 * site and location. If that dialog reports changes, a grant_audit row for the grant and time is
 * inserted when none exists, and the list is rebuilt. ValidateGrantName sets the shared grant id
 * and name, and the query, button-enabling and audit-start code all read them, so a lookup must
 * succeed before any of them can act. A flag set around the search dialogs stops focus loss from
 * raising a not-found warning.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Asset
{
    public class GrantAudit : ScannableBaseForm
    {
        /// <summary>
        /// Named values for the single argument of ValidateGrantName, so callers read as intent;
        /// false suppresses the not-found message box and true shows it.
        /// </summary>
        private const bool DontShowNoMatchError = false;  // used in ValidateGrantName
        private const bool ShowNoMatchError = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TextBox GrantNameTextBox;
        private System.Windows.Forms.ListView GrantLocationsListView;
        private System.Windows.Forms.Button StartAuditButton;
        private System.Windows.Forms.ColumnHeader SiteColumnHeader;
        private System.Windows.Forms.ColumnHeader LocationColumnHeader;
        private System.Windows.Forms.ColumnHeader CountColumnHeader;
        private System.Windows.Forms.DateTimePicker AuditDateDateTimePicker;
        private System.Windows.Forms.Label GrantLabel;
        private System.Windows.Forms.Label AuditDateLabel;
        private ImageButton GrantInfo;
        private ImageButton AuditTimeInfo;
        private ImageButton CloseButton;

        // Stores the selected grant
        private int m_GrantId;
        /// <summary>
        /// Name as read back from the grants table, not the text box contents; passed to the audit
        /// dialog together with m_GrantId.
        /// </summary>
        private string m_GrantName;
        /// <summary>
        /// True only while a search dialog opened from an info button is showing. The text box can
        /// lose focus to that dialog, and GrantNameTextBox_LostFocus checks this flag so it does
        /// not warn about a name the user is still choosing.
        /// </summary>
        private bool bInfoClicked;

        #region SETUP

        public GrantAudit()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // On windows forms machine, the form created by the designer will not contain these settings.
            // So let's detect and correct the form size.
            if (SystemSettings.Platform == WinCEPlatform.Unknown)
                WindowState = FormWindowState.Maximized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires every event handler. The column and button texts set here are
        /// overwritten at Load by LoadLanguageStrings. StartAuditButton starts disabled, and only
        /// CheckStartAudit enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.GrantLabel = new System.Windows.Forms.Label();
            this.GrantNameTextBox = new System.Windows.Forms.TextBox();
            this.GrantInfo = new ImageButton();
            this.AuditDateLabel = new System.Windows.Forms.Label();
            this.AuditTimeInfo = new ImageButton();
            this.GrantLocationsListView = new System.Windows.Forms.ListView();
            this.SiteColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CountColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StartAuditButton = new System.Windows.Forms.Button();
            this.CloseButton = new ImageButton();
            this.AuditDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // GrantLabel
            // 
            this.GrantLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GrantLabel.Location = new System.Drawing.Point(8, 8);
            this.GrantLabel.Name = "GrantLabel";
            this.GrantLabel.Size = new System.Drawing.Size(88, 20);
            // 
            // GrantNameTextBox
            // 
            this.GrantNameTextBox.Location = new System.Drawing.Point(77, 8);
            this.GrantNameTextBox.Name = "GrantNameTextBox";
            this.GrantNameTextBox.Size = new System.Drawing.Size(137, 23);
            this.GrantNameTextBox.TabIndex = 0;
            this.GrantNameTextBox.TextChanged += new System.EventHandler(this.GrantNameTextBox_TextChanged);
            this.GrantNameTextBox.Validated += new System.EventHandler(this.GrantNameTextBox_Validated);
            this.GrantNameTextBox.LostFocus += new System.EventHandler(this.GrantNameTextBox_LostFocus);
            // 
            // GrantInfo
            // 
            this.GrantInfo.Location = new System.Drawing.Point(212, 8);
            this.GrantInfo.Name = "GrantInfo";
            this.GrantInfo.Size = new System.Drawing.Size(24, 20);
            this.GrantInfo.TabIndex = 5;
            this.GrantInfo.ToolTip = "";
            this.GrantInfo.Click += new System.EventHandler(this.GrantInfo_Click);
            // 
            // AuditDateLabel
            // 
            this.AuditDateLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.AuditDateLabel.Location = new System.Drawing.Point(8, 32);
            this.AuditDateLabel.Name = "AuditDateLabel";
            this.AuditDateLabel.Size = new System.Drawing.Size(88, 20);
            // 
            // AuditTimeInfo
            // 
            this.AuditTimeInfo.Location = new System.Drawing.Point(212, 32);
            this.AuditTimeInfo.Name = "AuditTimeInfo";
            this.AuditTimeInfo.Size = new System.Drawing.Size(24, 20);
            this.AuditTimeInfo.TabIndex = 7;
            this.AuditTimeInfo.ToolTip = "";
            this.AuditTimeInfo.Click += new System.EventHandler(this.AuditTimeInfo_Click);
            // 
            // GrantLocationsListView
            // 
            this.GrantLocationsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.GrantLocationsListView.Columns.Add(this.SiteColumnHeader);
            this.GrantLocationsListView.Columns.Add(this.LocationColumnHeader);
            this.GrantLocationsListView.Columns.Add(this.CountColumnHeader);
            this.GrantLocationsListView.FullRowSelect = true;
            this.GrantLocationsListView.Location = new System.Drawing.Point(8, 58);
            this.GrantLocationsListView.Name = "GrantLocationsListView";
            this.GrantLocationsListView.Size = new System.Drawing.Size(216, 199);
            this.GrantLocationsListView.TabIndex = 2;
            this.GrantLocationsListView.View = System.Windows.Forms.View.Details;
            this.GrantLocationsListView.SelectedIndexChanged += new System.EventHandler(this.GrantLocationsListView_SelectedIndexChanged);
            // 
            // SiteColumnHeader
            // 
            this.SiteColumnHeader.Text = "_Site";
            this.SiteColumnHeader.Width = 80;
            // 
            // LocationColumnHeader
            // 
            this.LocationColumnHeader.Text = "_Location";
            this.LocationColumnHeader.Width = 80;
            // 
            // CountColumnHeader
            // 
            this.CountColumnHeader.Text = "Count";
            this.CountColumnHeader.Width = 53;
            // 
            // StartAuditButton
            // 
            this.StartAuditButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.StartAuditButton.Enabled = false;
            this.StartAuditButton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.StartAuditButton.Location = new System.Drawing.Point(8, 265);
            this.StartAuditButton.Name = "StartAuditButton";
            this.StartAuditButton.Size = new System.Drawing.Size(87, 20);
            this.StartAuditButton.TabIndex = 3;
            this.StartAuditButton.Text = "_StartAudit";
            this.StartAuditButton.Click += new System.EventHandler(this.StartAuditButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(205, 265);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "_Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AuditDateDateTimePicker
            // 
            this.AuditDateDateTimePicker.CustomFormat = "M/d/yy h:mm tt";
            this.AuditDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.AuditDateDateTimePicker.Location = new System.Drawing.Point(77, 32);
            this.AuditDateDateTimePicker.Name = "AuditDateDateTimePicker";
            this.AuditDateDateTimePicker.Size = new System.Drawing.Size(137, 24);
            this.AuditDateDateTimePicker.TabIndex = 1;
            this.AuditDateDateTimePicker.ValueChanged += new System.EventHandler(this.AuditDateDateTimePicker_ValueChanged);
            this.AuditDateDateTimePicker.Validated += new System.EventHandler(this.AuditDateDateTimePicker_Validated);
            this.AuditDateDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.AuditDateDateTimePicker_Validating);
            this.AuditDateDateTimePicker.LostFocus += new System.EventHandler(this.AuditDateDateTimePicker_LostFocus);
            // 
            // GrantAudit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(242, 295);
            this.Controls.Add(this.AuditDateDateTimePicker);
            this.Controls.Add(this.StartAuditButton);
            this.Controls.Add(this.GrantLocationsListView);
            this.Controls.Add(this.GrantNameTextBox);
            this.Controls.Add(this.GrantLabel);
            this.Controls.Add(this.GrantInfo);
            this.Controls.Add(this.AuditDateLabel);
            this.Controls.Add(this.AuditTimeInfo);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GrantAudit";
            this.Load += new System.EventHandler(this.GrantAudit_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region PRIVATE METHODS

        // Info Data Entry
        private void AuditTimeInfo_Click(object sender, EventArgs e)
        {
            // Set before the dialog opens so any focus loss it causes on the grant text box is
            // treated as an info click.
            bInfoClicked = true;

            // The current grant id is passed as text: it is 0 before any successful lookup and -1
            // after a failed one.
            SearchForm objSearchForm =
                new SearchForm("", WtObjectType.WT_OBJECT_AUDIT_TIMES, m_GrantId.ToString());

            // objSearchForm is a dialog - need to do clean up too
            if (objSearchForm.ShowDialog() == DialogResult.OK
                && objSearchForm.SelectedObject is DateTime)
            {
                // Assigning Value raises ValueChanged, which rebuilds the location list for the
                // chosen time; a result that is not a DateTime is ignored.
                AuditDateDateTimePicker.Value = (DateTime) objSearchForm.SelectedObject;
            }
            // ShowDialog does not dispose a form when it closes, so the dialog is disposed here.
            objSearchForm.Dispose();

            bInfoClicked = false;
        }

        // Close form
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Tells a caller that opened this form modally that nothing was committed from here.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // Load labels
        private void LoadLanguageStrings()
        {
            // One label object is reused for every lookup: form_id and field are its key fields,
            // FormId stays fixed, and only Field changes before each Retrieve. Every block falls
            // back to a built-in language string both when no row is found and when Retrieve
            // throws.
            WtLabel oLabel = new WtLabel();
            oLabel.AddKeyField("form_id");
            oLabel.FormId = (int)WtFormType.GrantAudit;
            oLabel.AddKeyField("field");

            Text = WtLanguageStrings.MOBILEASSET_PPC_GRANTAUDIT_TITLE;

            // Grant Name
            try
            {
                oLabel.Field = "funding_name";
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    GrantLabel.Text = oLabel.Label;
                else
                    GrantLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_GRANT_NAME;
            }
            catch (Exception)
            {
                GrantLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_GRANT_NAME;
            }
            this.Controls.Add(GrantLabel);

            // Audit Date
            try
            {
                oLabel.Field = "grant_audit_time";
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    AuditDateLabel.Text = oLabel.Label;
                else
                    AuditDateLabel.Text = WtLanguageStrings.GRANT_AUDIT_TIME;
            }
            catch (Exception)
            {
                AuditDateLabel.Text = WtLanguageStrings.GRANT_AUDIT_TIME;
            }
            this.Controls.Add(AuditDateLabel);

            // Site
            try
            {
                // Column headers drop every colon from the label, so a stored label such as
                // "Site:" becomes "Site"; the button and field labels keep theirs.
                oLabel.Field = WtSite.cnSiteName;
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    SiteColumnHeader.Text = oLabel.Label.Replace(":", "");
                else
                    SiteColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_SITE.Replace(":", "");
            }
            catch (Exception)
            {
                SiteColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_SITE.Replace(":", "");
            }

            // Location
            try
            {
                oLabel.Field = "location";
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    LocationColumnHeader.Text = oLabel.Label.Replace(":", "");
                else
                    LocationColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_LOCATION.Replace(":", "");
            }
            catch (Exception)
            {
                LocationColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_AUDIT_LOCATION.Replace(":", "");
            }

            // Asset Count
            try
            {
                oLabel.Field = "grant_asset_count";
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    CountColumnHeader.Text = oLabel.Label.Replace(":", "");
                else
                    CountColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_ASSET_COUNT.Replace(":", "");
            }
            catch (Exception)
            {
                CountColumnHeader.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_ASSET_COUNT.Replace(":", "");
            }

            // StartAudit
            try
            {
                oLabel.Field = "grant_start_audit";
                if (oLabel.Retrieve(WtPpcUtility.cn, null))
                    StartAuditButton.Text = oLabel.Label;
                else
                    StartAuditButton.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_START_AUDIT;
            }
            catch (Exception)
            {
                StartAuditButton.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_GRANT_START_AUDIT;
            }
        }

        // Load Icons
        private void LoadIcons()
        {
            // One Find bitmap is shared by both info buttons.
            Bitmap bmp = WtImage.Find;
            GrantInfo.Image = bmp;
            AuditTimeInfo.Image = bmp;

            CloseButton.Image = WtImage.Cancel;
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }
        
        // Infor Data Entry
        private void GrantInfo_Click(object sender, EventArgs e)
        {
            DialogResult DialogResult;

            bInfoClicked = true;

            // The search opens pre-filled with the trimmed text already typed.
            SearchForm objSearchForm =
                new SearchForm(GrantNameTextBox.Text.Trim(),
                    WtObjectType.WT_OBJECT_GRANT);

            // objSearchForm is a dialog - need to do clean up too
            if ((DialogResult = objSearchForm.ShowDialog()) == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which runs ValidateGrantName without the error
                // box and reloads the list for the chosen grant.
                GrantNameTextBox.Text =
                    objSearchForm.SelectedValue;
            }
            objSearchForm.Dispose();

            bInfoClicked = false;
        }

        // Load custom configurable form
        private void GrantAudit_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);
            LoadLanguageStrings();
            LoadIcons();
        }

        // Populate Gran Location List
        private void PopulateGrantLocationList()
        {
            // Create the new select.
            WtSqlSelect oSqlSelect = new WtSqlSelect();

            // The five tables are joined through WHERE criteria: grant to its grant_assets, to
            // assets, to locations, to sites. Rows are grouped by site name and location code and
            // assets are counted. For example, three assets of the grant at one location audited
            // before the picked time and one after it give a single row with count 3.
            oSqlSelect.AddFromTable("grants");
            oSqlSelect.AddFromTable("grant_assets");
            oSqlSelect.AddFromTable("assets");
            oSqlSelect.AddFromTable("locations");
            oSqlSelect.AddFromTable(WtSite.dbTableName);
            oSqlSelect.AddSelectColumn("site_name");
            oSqlSelect.AddSelectColumn("location_code");
            oSqlSelect.AddSelectColumn("Count(grant_assets.asset_id) as cnt");
            oSqlSelect.AddWhereCriteria("grants.grant_id=grant_assets.grant_id");
            oSqlSelect.AddWhereCriteria("grant_assets.asset_id=assets.asset_id");
            oSqlSelect.AddWhereCriteria("assets.location_id=locations.location_id");
            oSqlSelect.AddWhereCriteria("locations.site_id=" + WtSite.dbTableName + "." + WtSite.cnSiteId);
            oSqlSelect.AddWhereCriteria("grants.grant_id=" + m_GrantId);
            // Only assets whose last audit date is strictly earlier than the picked time are
            // counted, so a later time can only add rows or raise counts.
            oSqlSelect.AddWhereCriteria("assets.last_audit_date", "<", AuditDateDateTimePicker.Value);
            oSqlSelect.SetGroupBy("site_name,location_code");

            WtSqlResults oSqlResults = oSqlSelect.ExecuteSql(WtPpcUtility.cn, null);

            // Cleared only after the query returns, so an exception from ExecuteSql leaves the
            // previous rows showing.
            GrantLocationsListView.Items.Clear();

            if (oSqlResults.RowCount > 0)
            {
                int nRows = oSqlResults.RowCount;
                for (int i = 0; i < nRows; i++)
                {
                    // Add item to the list.
                    ListViewItem item = new ListViewItem();
                    string strSite = oSqlResults.GetValueAsString("site_name", i);
                    string strLocation = oSqlResults.GetValueAsString("location_code", i);
                    item.Text = strSite;
                    item.SubItems.Add(strLocation);
                    item.SubItems.Add(oSqlResults.GetValueAsString("cnt", i));

                    // The site and location pair is kept on the item so CheckStartAudit and
                    // StartAuditButton_Click can read it back by unboxing; the count is not
                    // stored.
                    KeyValuePair<string, string> oSelectedObject =
                        new KeyValuePair<string, string>(strSite, strLocation);
                    item.Tag = oSelectedObject;

                    GrantLocationsListView.Items.Add(item);
                }
            }
        }

        // Validate Grant Name
        private void GrantNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Do not show the error while the user is still typing
            ValidateGrantName(DontShowNoMatchError);
        }

        private void GrantNameTextBox_LostFocus(object sender, EventArgs e)
        {
            // Focus loss normally warns on an unknown name, but not during an info click or when
            // the box is empty.
            bool bShowError = ShowNoMatchError;

            // If the last focus change is due to info click then do not show NoMatchError
            if (bInfoClicked || (GrantNameTextBox.Text == null) || (GrantNameTextBox.Text.Length <= 0))
            {
                bShowError = DontShowNoMatchError;
            }

            this.ValidateGrantName(bShowError);

        }

        private void GrantNameTextBox_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs an exact-name lookup against grants on every keystroke and on focus loss. On a
        /// match, the id and stored name are kept and the location list is rebuilt. With no match,
        /// the id becomes -1 and the list is emptied. Exceptions, including any from
        /// PopulateGrantLocationList, are reported through HandleException instead of propagating.
        /// </summary>
        private void ValidateGrantName(bool ShowNoMatchNameError)
        {
            try
            {
                WtSqlSelect oSql = new WtSqlSelect();
                oSql.AddSelectColumn("grant_id");
                oSql.AddSelectColumn("name");
                oSql.AddFromTable("grants");
                oSql.AddWhereCriteria("name", "=", GrantNameTextBox.Text, true);
                WtSqlResults oSqlResults = oSql.ExecuteSql(WtPpcUtility.cn, null);

                // If several grants share the name, the first returned row wins.
                if (oSqlResults.RowCount > 0)
                {
                    // The fund has been found.
                    m_GrantId =
                        oSqlResults.GetValueAsInt("grant_id", 0);

                    m_GrantName =
                        oSqlResults.GetValueAsString("name", 0);

                    this.PopulateGrantLocationList();
                }
                else
                {
                    // Grant was not found.
                    m_GrantId = -1;
                    // -1 fails the m_GrantId > 0 tests in CheckStartAudit and
                    // StartAuditButton_Click.
                    GrantLocationsListView.Items.Clear();

                    if (ShowNoMatchNameError)
                    {
                        // Display error message
                        MessageBox.Show(WtLanguageStrings.FUND_NOT_FOUND_ERROR,
                            WtLanguageStrings.FUND_NOT_FOUND_ERROR_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception message is appended directly after the outer one, with no
                // separator.
                string strError = ex.Message;

                if (ex.InnerException != null)
                    strError += ex.InnerException.Message;

                WtMobileUtility.HandleException(
                    WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_LOAD_GRANT_ASSETS + "\n\n" + strError,
                    WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }
        }

        private void AuditDateDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Runs on every change of the picker, including changes made by AuditTimeInfo_Click;
            // this handler catches nothing, so query failures propagate from it.
            PopulateGrantLocationList();
        }

        private void IfFutureAuditDateWarn()
        {
            // Compares the full date and time with the device clock; it only warns and leaves the
            // chosen value in place.
            if (AuditDateDateTimePicker.Value > DateTime.Now)
            {
                // Display error message
                MessageBox.Show(
                    WtLanguageStrings.FUTURE_FUND_AUDIT_DATE_ERROR,
                    WtLanguageStrings.FUTURE_FUND_AUDIT_DATE_ERROR_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }
        
        private void AuditDateDateTimePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Re-evaluates the button on validation but never sets e.Cancel, so focus can always
            // leave the picker.
            CheckStartAudit();
        }

        private void AuditDateDateTimePicker_Validated(object sender, EventArgs e)
        {
        }

        private void AuditDateDateTimePicker_LostFocus(object sender, EventArgs e)
        {
            // The future-date warning appears when focus leaves the picker, not on every value
            // change.
            IfFutureAuditDateWarn();
        }


        // Grant Locations
        private void GrantLocationsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckStartAudit();
        }

        // Enable and disable Start Audit button
        private void CheckStartAudit()
        {
            // The button is enabled only when a grant is found and the first selected row has both
            // a site and a location that are non-blank after trimming; a row whose location is
            // only spaces leaves it disabled.
            bool bEnableStartAudit = false;
            KeyValuePair<string, string> selectedObject;

            // This control may also be operated by keypad.
            if (m_GrantId > 0 && GrantLocationsListView.SelectedIndices.Count > 0)
            {
                // Get the selected item
                int iIndex = GrantLocationsListView.SelectedIndices[0];
                // Every item's Tag is set to a KeyValuePair in PopulateGrantLocationList, so this
                // unboxing matches.
                object tag = GrantLocationsListView.Items[iIndex].Tag;
                selectedObject = (KeyValuePair<string, string>) tag;
                if ((selectedObject.Key != null) && (selectedObject.Key.Trim() != String.Empty) &&
                    (selectedObject.Value != null) && (selectedObject.Value.Trim() != String.Empty))
                {
                    bEnableStartAudit = true;
                }
            }

            StartAuditButton.Enabled = bEnableStartAudit;
        }

        /// <summary>
        /// Repeats the CheckStartAudit conditions because the button state may be stale, for
        /// example after the grant name changes.
        /// </summary>
        private void StartAuditButton_Click(object sender, EventArgs e)
        {
            // The user is submitting the data
            if (m_GrantId > 0 && GrantLocationsListView.SelectedIndices.Count > 0)
            {
                // Get the selected item
                int iIndex = GrantLocationsListView.SelectedIndices[0];
                KeyValuePair<string, string> selectedObject =
                    (KeyValuePair<string, string>)
                    GrantLocationsListView.Items[iIndex].Tag;
                // Read once before the dialog opens so the audit and the grant_audit row use the
                // same time.
                DateTime dtAuditTime = (DateTime)AuditDateDateTimePicker.Value;

                if ((selectedObject.Key != null) && (selectedObject.Key.Trim() != String.Empty) &&
                    (selectedObject.Value != null) && (selectedObject.Value.Trim() != String.Empty))
                {
                    // Audit
                    Audit dlgAudit = new Audit();
                    // The dialog gets the grant id, the stored name, the time and the selected
                    // site and location.
                    dlgAudit.SetupGrantAudit(m_GrantId, m_GrantName, 
                        dtAuditTime, selectedObject.Key, selectedObject.Value);
                    dlgAudit.ShowDialog();

                    // Continue with the grant selection form.
                    if (dlgAudit.Dirty)
                    {
                        // After an audit that changed data, the grant_audit table is queried by
                        // grant_id and the exact audit_date. If no row matches, one is inserted
                        // with sync_status 1, so repeated audits at the same time add only one
                        // row.
                        try
                        {
                            // Check if grant_audit already exists, if not, create one.
                            WtGrantAudit oGrantAudit = new WtGrantAudit();
                            oGrantAudit.AddKeyField("grant_id");
                            oGrantAudit.GrantId = m_GrantId;
                            oGrantAudit.AddKeyField("audit_date");
                            oGrantAudit.AuditDate = dtAuditTime;
                            WtGrantAudit[] objGrantAudit = oGrantAudit.RetrieveArray();

                            // A null result from RetrieveArray skips the insert.
                            if (objGrantAudit != null && objGrantAudit.Count() < 1)
                            {
                                WtSqlInsert oSqlInsert = new WtSqlInsert();
                                oSqlInsert.SetTableName("grant_audit");
                                oSqlInsert.AddColumnValue("grant_id", m_GrantId);
                                oSqlInsert.AddColumnValue("audit_date", dtAuditTime);
                                oSqlInsert.AddColumnValue("sync_status", 1);

                                WtDbConnectionMgr.ExecuteSql(WtPpcUtility.cn, null, oSqlInsert);
                            }
                        }
                        catch (Exception ex)
                        {
                            WtMobileUtility.HandleException("Exception in StartAuditButton_Click" +
                                ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        }

                        // The list is re-queried with the same grant and time so counts reflect
                        // the current last audit dates; this happens even if the grant_audit step
                        // failed.
                        PopulateGrantLocationList();                        
                    }
                }
            }
        }

        #endregion

    }
}
