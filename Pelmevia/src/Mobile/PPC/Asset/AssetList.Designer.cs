using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC.Asset
{
    /// <summary>
    /// Display and manage assets list
    /// </summary>
    public partial class AssetList : ScannableBaseForm
    {
        #region Attributes
        // The following define the non-pelmevia controls
        private ClickableLabel SiteLabel;   // added image
        private ClickableLabel LocationLabel;   // added image
        private ClickableLabel DescriptionLabel;
        private ClickableLabel AssetLabel;
        private ImageButton AssetInfoLabel;
        private ImageButton SiteInfoLabel;
        private ImageButton LocationInfoLabel;
        private ImageButton EditButton ;
        private TextBox SiteEdit;
        private TextBox LocationEdit;
        private TextBox AssetEdit;
        private ImageButton CloseButton ;       // added image
        private Label ListHeaderLabel;
        private ListView AssetListView;
        private ColumnHeader chAssetNo;
        private ColumnHeader chDescription;
        private CheckBox AssetCheckBox;
        private CheckBox SiteLocCheckBox;

        protected struct DataValid
        {
            public bool SiteValid;          // Must be saved
            public bool LocationValid;   // Must be saved
        };
        private DataValid m_DataValid;

        private bool bError ;
        private bool bInfoClicked;
        #endregion

        #region Destructore
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // call garbage collector 
            GC.Collect();
        }
        #endregion

        #region Windows generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.EditButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.AssetEdit = new System.Windows.Forms.TextBox();
            this.ListHeaderLabel = new System.Windows.Forms.Label();
            this.AssetListView = new System.Windows.Forms.ListView();
            this.chAssetNo = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.AssetCheckBox = new System.Windows.Forms.CheckBox();
            this.SiteLocCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(104, 56);
            this.SiteEdit.Size = new System.Drawing.Size(104, 22);
            this.SiteEdit.Text = "";
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.KeyPress +=new KeyPressEventHandler(ProcessKeyPress);
            // 
            // EditButton
            // 
            this.EditButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.EditButton.Location = new System.Drawing.Point(167, 250);
            this.EditButton.Size = new System.Drawing.Size(32, 24);
            this.EditButton.Text = "_Edit";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(203, 250);
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.Text = "_Close";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(104, 80);
            this.LocationEdit.Size = new System.Drawing.Size(104, 22);
            this.LocationEdit.Text = "";
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.KeyPress +=new KeyPressEventHandler(ProcessKeyPress);
            // 
            // AssetEdit
            // 
            this.AssetEdit.Location = new System.Drawing.Point(104, 8);
            this.AssetEdit.Size = new System.Drawing.Size(104, 22);
            this.AssetEdit.Text = "";
            this.AssetEdit.LostFocus += new System.EventHandler(this.AssetEdit_LostFocus);
            this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
            this.AssetEdit.KeyPress +=new KeyPressEventHandler(ProcessKeyPress);
            // 
            // ListHeaderLabel
            // 
            this.ListHeaderLabel.Location = new System.Drawing.Point(8, 104);
            this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
            this.ListHeaderLabel.Text = "_Assets list:";
            // 
            // AssetListView
            // 
            this.AssetListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.AssetListView.Columns.Add(this.chAssetNo);
            this.AssetListView.Columns.Add(this.chDescription);
            this.AssetListView.FullRowSelect = true;
            this.AssetListView.Location = new System.Drawing.Point(8, 120);
            this.AssetListView.Size = new System.Drawing.Size(222, 112);
            this.AssetListView.View = System.Windows.Forms.View.Details;
            this.AssetListView.Activation = ItemActivation.TwoClick;
            this.AssetListView.ItemActivate += new EventHandler(AssetListView_ItemActivate);
            // 
            // chAssetNo
            // 
            this.chAssetNo.Text = "_Asset Tag";
            this.chAssetNo.Width = 68;
            // 
            // chDescription
            // 
            this.chDescription.Text = "_Description";
            this.chDescription.Width = 168;
            // 
            // AssetCheckBox
            // 
            this.AssetCheckBox.Location = new System.Drawing.Point(8, 8);
            this.AssetCheckBox.Size = new System.Drawing.Size(16, 16);
            this.AssetCheckBox.Text = "";
            this.AssetCheckBox.Click += new System.EventHandler(this.AssetCheckBox_Click);
            // 
            // SiteLocCheckBox
            // 
            this.SiteLocCheckBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.SiteLocCheckBox.Location = new System.Drawing.Point(8, 32);
            this.SiteLocCheckBox.Size = new System.Drawing.Size(16, 16);
            this.SiteLocCheckBox.Text = "";
            this.SiteLocCheckBox.Click += new System.EventHandler(this.SiteLocCheckBox_Click);
            // 
            // AssetList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 282);
            this.Controls.Add(this.AssetCheckBox);
            this.Controls.Add(this.AssetEdit);
            this.Controls.Add(this.SiteLocCheckBox);
            this.Controls.Add(this.SiteEdit);
            this.Controls.Add(this.LocationEdit);
            this.Controls.Add(this.AssetListView);
            this.Controls.Add(this.ListHeaderLabel);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.CloseButton);
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "_Asset List";
            this.Load += new System.EventHandler(this.AssetList_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
