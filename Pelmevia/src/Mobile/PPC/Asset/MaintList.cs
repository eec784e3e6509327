/*
 * Shows a checked list of the maintenance types read from the local database and hands the checked
 * names back to the caller through SelectedMaintenance. On load the form scales itself, takes its
 * text from the language strings and fills the list, checking every name already in
 * SelectedMaintenance. OK rebuilds that list from the check boxes and closes; Cancel only closes.
 * New saves the current checks, opens MaintNew, then refills the list from the database with the
 * added name checked as well.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Pelmevia.Mobile.CustomControl;

using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;

namespace Pelmevia.Mobile.PPC.Asset
{
    public class MaintList : Form
    {
        private Label lblSelect;
        private ImageButton btnOK;
        private ImageButton btnCancel;
        private ImageButton btnNew;
        private ColumnHeader columnHeader1;
        private ListView listMaintenanceTypes;

        /// <summary>
        /// Holds the Text of each checked item as strings; because it starts empty, PopulateList
        /// can call Contains before any caller assigns a list.
        /// </summary>
        private ArrayList m_arCheckedItems = new ArrayList();

        public MaintList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            System.GC.Collect();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem();
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem();
            this.listMaintenanceTypes = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblSelect = new System.Windows.Forms.Label();
            this.btnOK = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnCancel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnNew = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // listMaintenanceTypes
            // 
            this.listMaintenanceTypes.CheckBoxes = true;
            this.listMaintenanceTypes.Columns.Add(this.columnHeader1);
            this.listMaintenanceTypes.FullRowSelect = true;
            listViewItem1.Text = "AC Service";
            listViewItem2.Text = "Oil Change";
            listViewItem3.Text = "Radiator Flush";
            listViewItem4.Text = "Tire Rotation";
            listViewItem5.Text = "State Inspection";
            this.listMaintenanceTypes.Items.Add(listViewItem1);
            this.listMaintenanceTypes.Items.Add(listViewItem2);
            this.listMaintenanceTypes.Items.Add(listViewItem3);
            this.listMaintenanceTypes.Items.Add(listViewItem4);
            this.listMaintenanceTypes.Items.Add(listViewItem5);
            this.listMaintenanceTypes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.listMaintenanceTypes.Location = new System.Drawing.Point(8, 32);
            this.listMaintenanceTypes.Name = "listMaintenaceTypes";
            this.listMaintenanceTypes.Size = new System.Drawing.Size(216, 225);
            this.listMaintenanceTypes.TabIndex = 4;
            this.listMaintenanceTypes.View = System.Windows.Forms.View.List;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "**Maintenance Type";
            this.columnHeader1.Width = 197;
            // 
            // lblSelect
            // 
            this.lblSelect.Location = new System.Drawing.Point(8, 8);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(216, 20);
            this.lblSelect.Text = "**Select Maintenance Types";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(168, 265);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(32, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Image = WtImage.OK;
            this.btnOK.ToolTip = "**OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(204, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(32, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Image = WtImage.Cancel;
            this.btnCancel.ToolTip = "**Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNew.Location = new System.Drawing.Point(132, 265);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(32, 24);
            this.btnNew.TabIndex = 0;
            this.btnNew.Image = WtImage.Add;
            this.btnNew.ToolTip = "**New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // MaintList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.listMaintenanceTypes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
		    if(Microsoft.WindowsCE.Forms.SystemSettings.Platform ==
			    Microsoft.WindowsCE.Forms.WinCEPlatform.Unknown)
		    {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;        //call before InitializeAutoScaleSettings
		    }
            this.Name = "MaintList";
            this.Text = "_Check-in";
            this.Load += new System.EventHandler(this.Maint_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Assigning a list before the form loads pre-checks the matching names; that same
        /// ArrayList object is cleared and refilled on OK or New, so the caller sees the result in
        /// it.
        /// </summary>
        public ArrayList SelectedMaintenance
        {
            get {return m_arCheckedItems;}
            set {m_arCheckedItems = value;}
        }

        private void SaveSelectedMaintenanceList()
        {
            // Rebuilt from the check boxes each time, so pressing New and then OK does not add a
            // name twice.
            SelectedMaintenance.Clear();
            foreach (ListViewItem item in listMaintenanceTypes.Items)
            {
                // this runs the logic checked vs. unchecked and
                // saves it
                if (item.Checked)
                {
                    SelectedMaintenance.Add(item.Text);
                }
            } // end foreach
        }

        private void Maint_Load(object sender, System.EventArgs e)
        {
			Pelmevia.Mobile.Utility.WtMobileUtility.InitializeAutoScaleSettings(this);
            LoadLanguageStrings();
            PopulateList();
        }

        private void LoadLanguageStrings()
        {
            lblSelect.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_SELECTMAINTENANCE;
            btnCancel.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.CANCEL_BUTTON;
            btnOK.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON;
            btnNew.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.NEW_BUTTON;
            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_NEWMAINTTYPE_TITLE;
        }

        /// <summary>
        /// Populates the list box.
        /// </summary>
        private void PopulateList()
        {
            PopulateList(string.Empty);
        }

        private void PopulateList(string sMarkNewAsChecked)
        {
            // Removes the sample rows added in InitializeComponent and any earlier fill, so only
            // database rows remain.
            listMaintenanceTypes.Items.Clear();

            Pelmevia.DataAccess.SqlCe.WtSqlSelect stmt = WtMaintenanceTypeRules.CreateFullSqlSelect();
            Pelmevia.DataAccess.SqlCe.WtSqlResults results = stmt.ExecuteSql(WtPpcUtility.cn, null);

            for(int i = 0; i < results.RowCount; i++)
            {
                string maintDesc = results.GetValueAsString("maint_shortname_desc", i);
                
                ListViewItem item = new ListViewItem(maintDesc);

                // For example, with SelectedMaintenance holding "Oil Change" and the new dialog
                // returning "Brake Check", both rows come up checked and the rest unchecked.
                if (SelectedMaintenance.Contains(maintDesc) ||
                    maintDesc == sMarkNewAsChecked)
                {
                    item.Checked = true;
                }

                listMaintenanceTypes.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            SaveSelectedMaintenanceList();
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            // Saved before the refill because PopulateList rebuilds every item from the database,
            // so unsaved checks would otherwise be lost; it also means a later Cancel keeps the
            // checks saved here.
            SaveSelectedMaintenanceList();
            MaintNew dlg = new MaintNew();
            dlg.ShowDialog();

            PopulateList(dlg.NewlyAdded);

            // Disposed only after NewlyAdded has been read.
            dlg.Dispose();
        }
    }
}
