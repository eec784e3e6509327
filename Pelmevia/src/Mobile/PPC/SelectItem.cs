/*
 * Shows a modal list of id/name pairs with caller-supplied instruction text and preselects the
 * first row. OK, or activating a row, copies the id and name of the single selected row into
 * SelectedItem and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves
 * SelectedItem.Id at -1, so callers can detect that no choice was made.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC
{
	public class SelectItem : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblInstuctions;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListView listViewDatabases;
		/// <summary>
		/// Public result of the dialog. Its Id stays -1 unless OK completes with exactly one row
		/// selected.
		/// </summary>
		public WtDualObject SelectedItem;
		
		public SelectItem(System.Collections.Generic.List<WtDualObject> listObjects, string sInstructionText)
		{
			InitializeComponent();
			WtMobileUtility.InitializeForm(this);
			LoadLanguageStrings();
			lblInstuctions.Text = sInstructionText;
			SelectedItem = new WtDualObject();
			SelectedItem.Id = -1;

			foreach(WtDualObject oItem in listObjects)
			{		
				ListViewItem li = new ListViewItem();
				// The id is stored in the row's Tag, so btnOk_Click can unbox it back to an int.
				li.Tag = oItem.Id;
				li.Text = oItem.Name;
				listViewDatabases.Items.Add(li);
			}
			if (listViewDatabases.Items.Count > 0)
			{
				// Preselecting the first row lets OK work without a tap. An empty list leaves
				// nothing selected, so OK only shows the prompt.
				listViewDatabases.Items[0].Selected = true;
			}
			listViewDatabases.Focus();
		}
		private void LoadLanguageStrings()
		{
			this.Text = WtLanguageStrings.MOBILEASSET_PPC_MAIN_TITLE;
            this.btnCancel.Text = WtLanguageStrings.CANCEL_BUTTON;
            this.btnOk.Text = WtLanguageStrings.OK_BUTTON;
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();			
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Requires exactly one selected row. With none selected, the message is shown and the
			// form stays open.
			if (listViewDatabases.SelectedIndices.Count == 1)
			{
				ListViewItem li = listViewDatabases.Items[listViewDatabases.SelectedIndices[0]];
				SelectedItem.Id = (int)li.Tag;
				SelectedItem.Name = li.Text;
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
                MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_SELECT_ITEM, this.Text);
			}
			
		}

		private void listViewDatabases_ItemActivate(object sender, EventArgs e)
		{
			// Sends row activation through the same selection check as the OK button. The null
			// arguments are fine because btnOk_Click does not read them.
			btnOk_Click(null, null);		
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblInstuctions = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.listViewDatabases = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lblInstuctions
            // 
            this.lblInstuctions.Location = new System.Drawing.Point(4, 10);
            this.lblInstuctions.Name = "lblInstuctions";
            this.lblInstuctions.Size = new System.Drawing.Size(219, 40);
            this.lblInstuctions.Text = "**Please select database you want to access:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(84, 265);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 20);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "**Select";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(162, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 20);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "**Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listViewDatabases
            // 
            this.listViewDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDatabases.Location = new System.Drawing.Point(4, 53);
            this.listViewDatabases.Name = "listViewDatabases";
            this.listViewDatabases.Size = new System.Drawing.Size(230, 204);
            this.listViewDatabases.TabIndex = 4;
            this.listViewDatabases.View = System.Windows.Forms.View.List;
            this.listViewDatabases.ItemActivate += new System.EventHandler(this.listViewDatabases_ItemActivate);
            // 
            // SelectItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.listViewDatabases);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblInstuctions);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Name = "SelectDatabase";
            this.Text = "**SelectDatabase";
            this.ResumeLayout(false);

        }
		#endregion Windows Form Designer generated code		
	}
}
