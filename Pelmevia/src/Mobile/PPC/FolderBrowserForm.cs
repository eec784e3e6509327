/*
 * A folder picker dialog. The constructor lists the program's base directory. Each double-tap on a
 * list entry joins that entry to the current path and relists the result. OK or Cancel closes the
 * form with the matching DialogResult, and SelectedPath returns whatever the text box holds at
 * that moment.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// Small folder picker: the path can be typed, or reached by double-tapping folders in the
    /// list (".." goes up). OK returns the path in SelectedPath.
    /// </summary>
    public class FolderBrowserForm : Form
    {
        private TextBox PathEdit;
        private ListBox FolderList;
        private Button OKButton;
        private Button CancelBtn;

        public FolderBrowserForm()
        {
            InitializeComponent();
            ShowFolder(AppDomain.CurrentDomain.BaseDirectory);
        }

        public string SelectedPath
        {
            get { return PathEdit.Text; }
        }

        private void InitializeComponent()
        {
            this.PathEdit = new TextBox();
            this.FolderList = new ListBox();
            this.OKButton = new Button();
            this.CancelBtn = new Button();

            this.PathEdit.Location = new System.Drawing.Point(4, 4);
            this.PathEdit.Size = new System.Drawing.Size(226, 21);
            this.FolderList.Location = new System.Drawing.Point(4, 30);
            this.FolderList.Size = new System.Drawing.Size(226, 236);
            this.FolderList.DoubleClick += new EventHandler(FolderList_DoubleClick);
            this.OKButton.Location = new System.Drawing.Point(4, 272);
            this.OKButton.Size = new System.Drawing.Size(110, 24);
            this.OKButton.Text = "OK";
            this.OKButton.DialogResult = DialogResult.OK;
            this.CancelBtn.Location = new System.Drawing.Point(120, 272);
            this.CancelBtn.Size = new System.Drawing.Size(110, 24);
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.DialogResult = DialogResult.Cancel;

            this.ClientSize = new System.Drawing.Size(234, 300);
            this.Controls.Add(this.PathEdit);
            this.Controls.Add(this.FolderList);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelBtn);
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelBtn;
            this.Text = "Select folder";
        }

        private void ShowFolder(string sPath)
        {
            PathEdit.Text = sPath;
            FolderList.Items.Clear();
            // GetParent returns null at a root, so the ".." entry is left out there.
            if (Directory.GetParent(sPath) != null)
                FolderList.Items.Add("..");
            foreach (string sFolder in Directory.GetDirectories(sPath))
                FolderList.Items.Add(Path.GetFileName(sFolder));
        }

        private void FolderList_DoubleClick(object sender, EventArgs e)
        {
            if (FolderList.SelectedItem != null)
                ShowFolder(Path.GetFullPath(Path.Combine(PathEdit.Text, FolderList.SelectedItem.ToString())));
        }
    }
}
