/*
 * Windows Forms screen that takes an asset tag, typed or scanned, and a dispose reason, then
 * records the disposal in the local SQL Server CE database. The constructor builds the controls.
 * Load localizes the labels, fills the reason combo from the dispose_reason table and validates a
 * prefilled tag if one was given. AssetEdit_Validating looks the asset up, checks access, handles
 * the linking prompt for a parent set to transact as a whole, and sets m_bAssetValid, which
 * ClickOKButton requires before it saves. The save writes dispose transaction rows and deletes the
 * asset inside one SqlCe transaction, then clears the form for the next asset.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC;

namespace Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// Scannable form whose OK and Cancel behavior is supplied by overriding ClickOKButton and
	/// ClickCancelButton; gnCurrentControl indexes into ControlList, which is built in
	/// InitializeControlArray.
	/// </summary>
	public class DisposeAsset : ScannableBaseForm
	{
        private ClickableLabel TypeLabel;
        private ImageButton AssetInfoLabel;
        private ImageButton OKButton;
        private TextBox AssetEdit;
        private Label AssetLabel;
        private ImageButton CloseButton;
        private Label DescriptionLabel;
        private TextBox DescriptionTextLabel;
        private TextBox SiteTextLabel;
        private Label SiteLabel;
        private TextBox LocationTextLabel;
        private Label LocationLabel;
        private ComboBox TypeCombo;
        /// <summary>
        /// While true, AssetEdit_Validating returns at once; it is set during the search dialog and
        /// when the form is cancelled so that focus changes there do not start asset lookups.
        /// </summary>
        private bool bInfoClicked;
        /// <summary>
        /// True only after a lookup, access check and any linking prompt all succeed; cleared at
        /// the start of each lookup, on any exception and in ResetFields, and checked by
        /// ClickOKButton before anything is written.
        /// </summary>
        private bool m_bAssetValid;
        /// <summary>
        /// An empty string means no prefill; DisposeAsset_Load validates the tag only when this is
        /// non-empty.
        /// </summary>
        private string m_sPreFillAssetTag;

		public DisposeAsset()
		{
            InitializeComponent();
            LoadAllControls();
            m_bAssetValid = false;
            m_sPreFillAssetTag = string.Empty;
		}

        /// <summary>
        /// The chained constructor runs first and sets the tag to empty, so the assignment here has
        /// to come after it.
        /// </summary>
        public DisposeAsset(string sAssetTag)
            : this()
        {
            m_sPreFillAssetTag = sAssetTag;
        }

        /// <summary>
        /// Adds the search button and the clickable reason label, which InitializeComponent does
        /// not create; the label text comes from the label table, keyed by form_id and field.
        /// </summary>
        private void LoadAllControls()
        {
            WtLabel LabelData = new WtLabel();

            // Gives the keyfield names 
            LabelData.AddKeyField("form_id");
            LabelData.FormId = 10201;
            
            LabelData.AddKeyField("field");

            // asset_info
            AssetInfoLabel = new ImageButton();
            AssetInfoLabel.Location = new System.Drawing.Point(210, 8);
            AssetInfoLabel.Size = new System.Drawing.Size(24, 21);
            AssetInfoLabel.Image = WtImage.Find;
            AssetInfoLabel.Click += new System.EventHandler(this.AssetInfoLabel_Click);
            this.Controls.Add(AssetInfoLabel);

            // reason
            TypeLabel = new ClickableLabel();
            TypeLabel.Location = new System.Drawing.Point(8, 104);
            TypeLabel.Size = new System.Drawing.Size(88, 20);
            TypeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
           
            // Both a missing row and an exception fall back to the built-in language string, so
            // the reason label always has text.
            try
            {
                LabelData.Field = "reason";
                if (LabelData.Retrieve(WtPpcUtility.cn, null))
                {
                    TypeLabel.Text = LabelData.Label;
                }
                else
                {
                    TypeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_REASON;
                }
            }
            catch (Exception )
            {
                TypeLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_REASON;
            }            
            TypeLabel.Click += new System.EventHandler(this.TypeLabel_Click);
            this.Controls.Add(TypeLabel);
            
        }
        
        // This method is called to initialize components on the form.
        private void InitializeComponent()
        {
            this.OKButton = new ImageButton();
            this.CloseButton = new ImageButton();
            this.AssetEdit = new System.Windows.Forms.TextBox();
            this.AssetLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DescriptionTextLabel = new System.Windows.Forms.TextBox();
            this.SiteTextLabel = new System.Windows.Forms.TextBox();
            this.SiteLabel = new System.Windows.Forms.Label();
            this.LocationTextLabel = new System.Windows.Forms.TextBox();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.TypeCombo = new System.Windows.Forms.ComboBox();

            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(170, 265);
            this.OKButton.Size = new System.Drawing.Size(32, 24);
            this.OKButton.Text = "_OK";
            this.OKButton.Image = WtImage.Save;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(205, 265);
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.Text = "Close";
            this.CloseButton.Image = WtImage.Cancel;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AssetEdit
            // 
            this.AssetEdit.Location = new System.Drawing.Point(104, 8);
            this.AssetEdit.Size = new System.Drawing.Size(104, 22);
            this.AssetEdit.Text = "";
            this.AssetEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.AssetEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssetEdit_Validating);
            this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
            // 
            // AssetLabel
            // 
            this.AssetLabel.Location = new System.Drawing.Point(8, 8);
            this.AssetLabel.Size = new System.Drawing.Size(88, 20);
            this.AssetLabel.Text = "_Asset Tag:";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(8, 32);
            this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
            this.DescriptionLabel.Text = "_Desc:";
            // 
            // DescriptionTextLabel
            // 
            this.DescriptionTextLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.DescriptionTextLabel.Location = new System.Drawing.Point(104, 32);
            this.DescriptionTextLabel.Size = new System.Drawing.Size(104, 22);
            this.DescriptionTextLabel.ReadOnly = true;
            // 
            // SiteTextLabel
            // 
            this.SiteTextLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.SiteTextLabel.Location = new System.Drawing.Point(104, 56);
            this.SiteTextLabel.Size = new System.Drawing.Size(104, 22);
            this.SiteTextLabel.ReadOnly = true;
            // 
            // SiteLabel
            // 
            this.SiteLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.SiteLabel.Location = new System.Drawing.Point(8, 56);
            this.SiteLabel.Size = new System.Drawing.Size(88, 20);
            this.SiteLabel.Text = "_Site:";
            // 
            // LocationTextLabel
            // 
            this.LocationTextLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.LocationTextLabel.Location = new System.Drawing.Point(104, 80);
            this.LocationTextLabel.Size = new System.Drawing.Size(104, 22);
            this.LocationTextLabel.ReadOnly = true;
            // 
            // LocationLabel
            // 
            this.LocationLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.LocationLabel.Location = new System.Drawing.Point(8, 80);
            this.LocationLabel.Size = new System.Drawing.Size(88, 20);
            this.LocationLabel.Text = "_Location:";
            // 
            // TypeCombo
            // 
                       
            this.TypeCombo.Location = new System.Drawing.Point(104, 104);
            this.TypeCombo.Size = new System.Drawing.Size(104, 22);
            this.TypeCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.TypeCombo.LostFocus += new EventHandler(this.TypeCombo_LostFocus);
            this.TypeCombo.GotFocus += new EventHandler(this.TypeCombo_GotFocus);
  
            // 
            // DisposeAsset
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            //// Add the controls to the form
            //// Labels, TextBoxes and ComboBoxes
            this.Controls.Add(this.AssetLabel);
            this.Controls.Add(this.AssetEdit);
            this.Controls.Add(this.DescriptionTextLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.SiteTextLabel);
            this.Controls.Add(this.SiteLabel);
            this.Controls.Add(this.LocationTextLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.TypeCombo);
            ////Command buttons
            this.Controls.Add(OKButton);
            this.Controls.Add(CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.PocketPC)
            {
                this.WindowState = FormWindowState.Maximized; //Full screen if it's PocketPC
            }
            this.Text = "_Dispose";
            this.Load += new System.EventHandler(this.DisposeAsset_Load);
            this.ResumeLayout(false);
        }

        // IF TYPE LABEL IS CLICKED
        private void TypeLabel_Click(object sender, EventArgs e)
        {
            // Clicking the reason caption passes both the label and the combo to the base-class
            // ToggleLabel.
            ToggleLabel(TypeLabel, TypeCombo, false);
        }
        
        // IF ASSET INFO BUTTON IS CLICKED
        private void AssetInfoLabel_Click(object sender, EventArgs e)
        {
            this.bInfoClicked = true;// so that it knows to bypass validation
            // The search starts from whatever is typed now, trimmed.
            SearchForm sf = new SearchForm(AssetEdit.Text.Trim(), WtObjectType.objWtAsset);
            DialogResult dr = sf.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Only an OK result replaces the tag; on cancel the typed text stays as it was.
                AssetEdit.Text = sf.SelectedValue;
            }

            sf.Dispose();
            this.bInfoClicked = false;// so that it goes back to normal behavior
            // Focus left AssetEdit while the flag was set, so that validation did nothing; it is
            // run here by hand once the flag is clear. The null arguments are harmless because the
            // handler never reads them.
            AssetEdit_Validating(null, null);
        }
        
        // Call in Form_Load
        private void InitializeControlArray()
        {
            // The order of entries fixes the indices used by gnCurrentControl: 0 is AssetEdit and
            // 1 is TypeCombo. Clearing first stops a repeat load from adding duplicates.
            ControlList.Clear();
            WtControl Ctl = new WtControl();

            Ctl.ControlObj = AssetEdit; Ctl.CtlEnabled = true; Ctl.CtlPinned = false; ControlList.Add(Ctl);
            Ctl = new WtControl(); Ctl.ControlObj = TypeCombo; Ctl.CtlEnabled = true; Ctl.CtlPinned = false; ControlList.Add(Ctl);
        }

        // CALL IN FORM_LOAD(), initializes everything.
        private void DisposeAsset_Load(object sender, EventArgs e)
        {
            // Loading form specific things
            WtMobileUtility.InitializeForm(this);
            //Initialize the collection
            InitializeControlArray();
            LoadLanguageStrings();

            //// Populate TYPE combo
            TypeCombo.Items.Clear();
            // The combo holds reason_text strings in query order; at save time the chosen text is
            // turned back into an id by GetDisposeReasonId. If the query fails, a message is shown
            // and the combo keeps whatever rows were added before the error.
            try
            {
                WtSqlSelect ssSql = new WtSqlSelect();
                ssSql.AddFromTable("dispose_reason");
                ssSql.AddSelectColumn("reason_text");

                WtSqlResults srRes = ssSql.ExecuteSql(WtPpcUtility.cn, null);
                if (srRes.GetRowCount() > 0)
                {
                    for (int i = 0; i < srRes.GetRowCount(); i++)
                    {
                        TypeCombo.Items.Add(srRes.GetValueAsString("reason_text", i));
                    }
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
            }

            // The prefilled tag is validated after the combo is filled, so the form is fully
            // populated before any prompt the lookup might show.
            if (!string.IsNullOrEmpty(m_sPreFillAssetTag))
            {
                AssetEdit.Text = m_sPreFillAssetTag;
                AssetEdit_Validating(null, null);
            }

            // Now reset and hide the cursor
            Cursor.Current = Cursors.Default;
            // The default cursor is restored and then hidden once loading is done.
            Cursor.Hide();
            // Tell which control, the scanner default to
            gnCurrentControl = 0;

            // take focus off of the status bar
            this.AssetEdit.Focus();
        }
        
        // Label the Controls from the language file
        private void LoadLanguageStrings()
        {
            // The window title comes from the language strings, not from the label table.
            this.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_TITLE;// title of window
            // now return localized strings for all the other stuff
            WtLabel LabelData = new WtLabel();

            // Gives the keyfield names 
            LabelData.AddKeyField("form_id");
            LabelData.FormId = 10206; //PelmeviaCeDb formID for DisposeAsset
            LabelData.AddKeyField("field");

            // asset
            try
            {
                // One WtLabel is reused for every lookup: only Field changes, and form_id stays
                // 10206. Each field has its own try block, so one failure falls back to the
                // built-in string for that label alone.
                LabelData.Field = "asset_tag";
                if (LabelData.Retrieve(WtPpcUtility.cn, null))
                {
                    AssetLabel.Text = LabelData.Label;
                }
                else
                {
                    AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_ASSET;
                }
            }
            catch
            {
                AssetLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_ASSET;
            }

            // desc
            try
            {
                LabelData.Field = "description";
                if (LabelData.Retrieve(WtPpcUtility.cn, null))
                {
                    DescriptionLabel.Text = LabelData.Label;
                }
                else
                {
                    DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_DESC;
                }
            }
            catch
            {
                DescriptionLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_DESC;
            }

            // site
            try
            {
                LabelData.Field = "site_name";
                if (LabelData.Retrieve(WtPpcUtility.cn, null))
                {
                    SiteLabel.Text = LabelData.Label;
                }
                else
                {
                    SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_SITE;
                }
            }
            catch
            {
                SiteLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_SITE;
            }

            // location
            try
            {
                LabelData.Field = "location";
                if (LabelData.Retrieve(WtPpcUtility.cn, null))
                {
                    LocationLabel.Text = LabelData.Label;
                }
                else
                {
                    LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_LOCATION;
                }
            }
            catch
            {
                
                LocationLabel.Text = WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_LOCATION;
            }

            // The image buttons show tooltips rather than captions, so only their tooltips are
            // localized.
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;

        }

        // IF ASSET IS VALIDATED
        private void AssetEdit_Validating(object sender, EventArgs e)
        {
            // Lookups are skipped while the search dialog is open or the form is closing, and they
            // run only when the trimmed text is non-blank.
            if (!bInfoClicked)
            {
                if (AssetEdit.Text.Trim().Length > 0)
                {
                    try
                    {
                        // first check if the asset is even valid
                        m_bAssetValid = false;
                        // The details are cleared before the lookup, so any failure below leaves
                        // blank fields and an invalid asset.
                        DescriptionTextLabel.Text = "";
                        SiteTextLabel.Text = "";
                        LocationTextLabel.Text = "";
                        WtAsset asset = new WtAsset();
                        WtAssetRules ar = new WtAssetRules();
                        // SearchAsset reports whether the tag matched and hands back the asset
                        // through the out parameter.
                        bool status = SearchAsset(ar, AssetEdit, out asset);

                        if (status == true)
                        {
                            // If the user has no access, m_bAssetValid stays false and nothing
                            // further is shown here.
                            status = WtAssetRules.HasAccessTo(asset.AssetId);
                            if (status == true)
                            {
                                // Enhancement : Linking
                                // If asset to dispose is a child asset and the parent is set to 'Transact as Whole'
                                // then prompt the user to turn off the Transact as Whole on the parent asset
                                if (WtPpcUtility.LinkingOn && asset.ParentID != 0)
                                {
                                    // Only a child asset whose parent is set to transact as a
                                    // whole needs the prompt, and only when linking is on.
                                    if (WtAssetRules.IsParentAssetTransactAsWhole(asset.ParentID, false) == true)
                                    {
                                        // prompt
                                        DialogResult res = MessageBox.Show(String.Format(
                                            WtLanguageStrings.ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE,
                                            asset.AssetTag), this.Text, 
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                                        // The prompt defaults to No (Button2). Answering No leaves
                                        // the asset invalid, so OK will refuse to dispose it.
                                        if(res == DialogResult.No)
                                        {
	                                        return;
                                        }
                                        // update parent asset
                                        if (WtAssetRules.TurnOffTransactAsWholeForParents(asset.ParentID, false) == false)
                                        {
                                            MessageBox.Show(WtLanguageStrings.FAIL_ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE,
                                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                            // If the parent could not be updated, the asset also
                                            // stays invalid and its details stay blank.
                                            return;
                                        }
                                    }
                                }
                                // END Enhancement : Linking -----------------

                                m_bAssetValid = true;  // finally the asset is scanned and valid
                                // The details are shown only after every check has passed.
                                DescriptionTextLabel.Text = asset.AssetDescription;
                                // ammend table rows according to location and subloc
                                String site = "";
                                String location = "";
                                // The site and location names are filled in from the asset's
                                // location id through the ref arguments.
                                WtPpcUtility.GetLocation(asset.LocationId, ref location, ref site);
                                SiteTextLabel.Text = site;
                                LocationTextLabel.Text = location;
                            }// if you have access to the asset
                        }// if the asset is valid
                    }
                    catch (Exception ex)
                    {
                        // After any error the tag text is selected and focused, so the next scan
                        // or keystroke replaces it.
                        m_bAssetValid = false;
                        WtMobileUtility.HandleException(
                            WtLanguageStrings.MOBILEASSET_PPC_DB_ERROR + ": " + ex.Message,
                            WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        AssetEdit.SelectionStart = 0;
                        AssetEdit.SelectionLength = AssetEdit.Text.Length;
                        AssetEdit.Focus();
                    }
                }
            }
        }

        // IF SCANNABLE FIELDS ARE SELECTED
        private void AssetEdit_GotFocus(object sender, EventArgs e)
        {
            // Scanner input goes to index 0, which is AssetEdit in ControlList.
            gnCurrentControl = 0;
        }

        private void TypeCombo_LostFocus(object sender, EventArgs e)
        {
        }

        private void TypeCombo_GotFocus(object sender, EventArgs e)
        {
            // Index 1 is TypeCombo in ControlList.
            gnCurrentControl = 1;
        }

        /// <summary>
        /// Method to call when the
        /// O.K. button is clicked.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Method to call when 
        /// the O.K. button is clicked. It is overriden here.
        /// Save the current states of the controls, if possible.
        /// </summary>
        protected override void ClickOKButton()
        {
            OKButton.Focus();// so validate gets called and data saved.
            // A blank reason is rejected before the asset is checked, and focus moves to the
            // combo.
            if (TypeCombo.Text.Trim().Length <= 0)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DISPOSEASSET_INVALID_REASON, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                TypeCombo.Focus();
                return; // let it exit saving logic
            }
            if (m_bAssetValid == true && TypeCombo.Text.Trim().Length > 0)
            {
                // Every insert and the delete share this transaction; it is committed only after
                // all of them succeed and rolled back on a failed lookup or any exception.
                SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
                try
                {
                    WtAsset asset = new WtAsset();
                    WtAssetRules ar = new WtAssetRules();
                    // The asset is read again by its trimmed tag rather than reusing the
                    // validation result.
                    bool status = ar.GetAsset(AssetEdit.Text.Trim(), ref asset);
                    if (status == true)
                    {
                        // create transaction
                        ArrayList childAssetList = new ArrayList();
                        // Enhancement : Linking
                        if (WtPpcUtility.ConvertToBoolean(asset.TransactAsWhole))
                        {
                            // get list of child assets
                            WtAssetRules.GetAllChildAssetIDs(asset.AssetId, ref childAssetList);
                        }
                        else
                        {
                            childAssetList.Add(asset.AssetId);
                        }

                        // Each row copies the scanned asset's location id and shares the same
                        // reason, user and dispose type. Each row also gets the current time, zero
                        // customer and employee ids, a dirty sync status and its own new GUID.
                        for (int i = 0; i < childAssetList.Count; i++)
                        {
                            WtTrans trans_record = new WtTrans();
                            trans_record.AssetId = (int)childAssetList[i];
                            trans_record.LocationId = asset.LocationId;
                            trans_record.TransDate = DateTime.Now;
                            trans_record.TransType = (int)WtTransType.Dispose;
                            trans_record.DisposeReasonId = WtPpcUtility.GetDisposeReasonId(TypeCombo.Text);
                            trans_record.UserId = WtPpcUtility.UserLoggedOn.UserID;
                            trans_record.CustomerId = 0;
                            trans_record.EmployeeId = 0;
                            trans_record.SyncStatus = (int)WtSyncStatus.Dirty;
                            trans_record.GUID = Guid.NewGuid().ToString();
                            // A positive id is stored as text, for example 42 becomes "42"; a zero
                            // or negative id is replaced by the value from GetAssetGUID.
                            if (trans_record.AssetId > 0)
                            {
                                trans_record.OtherId = trans_record.AssetId.ToString();
                            }
                            else
                            {
                                trans_record.OtherId = WtAssetRules.GetAssetGUID(trans_record.AssetId);
                            }
                            trans_record.Insert(WtPpcUtility.cn, trans);
                        }

                        // now delete from asset...
                        asset.Delete(WtPpcUtility.cn, trans);

                        trans.Commit();
                        // The upload checker is told about the new rows only after the commit has
                        // succeeded.
                        WtUploadChecker.TransactionHasBeenCommitted();

                        // reset fields
                        ResetFields();
                    }
                    else
                    {
                        // The asset was not found at save time: nothing was written, so the
                        // rollback only ends the transaction.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_FAIL, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                        trans.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    trans.Rollback();
                }
                
            }
            else
            {
                // inform that there is error
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_DISPOSE_INVALID_ASSET, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                // With no valid asset, the tag text is selected and refocused so it can be scanned
                // again.
                AssetEdit.SelectionStart = 0;
                AssetEdit.SelectionLength = AssetEdit.Text.Length;
                AssetEdit.Focus();
            }

        }

        /// <summary>
        /// Method to call when 
        /// the Close button is clicked
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Method to override and call when 
        /// the Cancel button is clicked.
        /// </summary>
        protected override void ClickCancelButton()
        {
            // The flag is set before closing so that focus leaving AssetEdit does not start a
            // lookup.
            this.bInfoClicked = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ResetFields()
        {
            // Clearing the tag and m_bAssetValid together means OK cannot save again until a new
            // asset is validated.
            AssetEdit.Text = "";
            m_bAssetValid = false;
            DescriptionTextLabel.Text = "";
            SiteTextLabel.Text = "";
            LocationTextLabel.Text = "";
            // The reason is cleared only when the combo is enabled; otherwise the last chosen
            // reason stays for the next asset.
            if (TypeCombo.Enabled)
            {
                TypeCombo.SelectedIndex = -1;
                TypeCombo.Text = "";
            }
            // The index is reset to -1 before the base class chooses the next control to focus.
            gnCurrentControl = -1;
            SetFocusOnNextAvailControl();
        }
	}

}
