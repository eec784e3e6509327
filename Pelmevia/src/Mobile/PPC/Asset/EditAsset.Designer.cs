using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Asset
{
    partial class EditAsset
    {
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cboCondition = new System.Windows.Forms.ComboBox();
            this.DeptEdit = new System.Windows.Forms.TextBox();
            this.AssetLabel = new System.Windows.Forms.Label();
            this.AssetEdit = new System.Windows.Forms.TextBox();
            this.DescriptionTextLabel = new System.Windows.Forms.TextBox();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.SNEdit = new System.Windows.Forms.TextBox();
            this.tpLinking = new System.Windows.Forms.TabPage();
            this.btnUnlink = new System.Windows.Forms.Button();
            this.btnLink = new System.Windows.Forms.Button();
            this.lblContain = new System.Windows.Forms.Label();
            this.listviewContains = new System.Windows.Forms.ListView();
            this.chAssetNo = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chkTransactAsWhole = new System.Windows.Forms.CheckBox();
            this.ParentEdit = new System.Windows.Forms.TextBox();
            this.lblAssetTag = new System.Windows.Forms.Label();
            this.tabPagePicture = new System.Windows.Forms.TabPage();
            this.ctrlCapPict = new Pelmevia.Mobile.ImageCapture.CapturePicture(WtImage.LeftArrow, WtImage.RightArrow, WtImage.Delete, WtImage.Camera);
            this.tpCustom1 = new System.Windows.Forms.TabPage();
            this.tpCustom2 = new System.Windows.Forms.TabPage();
            this.tpCustom3 = new System.Windows.Forms.TabPage();
            this.tpItem = new System.Windows.Forms.TabPage();
            this.tcType = new System.Windows.Forms.TabControl();
            this.tpType = new System.Windows.Forms.TabPage();
            this.SupplierEdit = new System.Windows.Forms.TextBox();
            this.ClassLabel = new System.Windows.Forms.Label();
            this.ClassEdit = new System.Windows.Forms.TextBox();
            this.ModelNoEdit = new System.Windows.Forms.TextBox();
            this.CategoryLabel = new System.Windows.Forms.Label();
            this.CategoryEdit = new System.Windows.Forms.TextBox();
            this.ManufacturerEdit = new System.Windows.Forms.TextBox();
            this.tpCheckOut = new System.Windows.Forms.TabPage();
            this.LeadTimeHourLabel = new System.Windows.Forms.Label();
            this.LeadTimeMinuteEdit = new System.Windows.Forms.TextBox();
            this.LeadTimeMinuteLabel = new System.Windows.Forms.Label();
            this.LeadTimeHourEdit = new System.Windows.Forms.TextBox();
            this.LeadTimeDayLabel = new System.Windows.Forms.Label();
            this.LeadTimeDayEdit = new System.Windows.Forms.TextBox();
            this.CheckOutLengthHourLabel = new System.Windows.Forms.Label();
            this.CheckOutLengthMinuteEdit = new System.Windows.Forms.TextBox();
            this.CheckOutLengthMinuteLabel = new System.Windows.Forms.Label();
            this.CheckOutLengthHourEdit = new System.Windows.Forms.TextBox();
            this.CheckOuLengthDayLabel = new System.Windows.Forms.Label();
            this.CheckOutLengthDayEdit = new System.Windows.Forms.TextBox();
            this.tpDynamicField = new System.Windows.Forms.TabPage();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.PrintButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DownloadPictureButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.tabControl1.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpLinking.SuspendLayout();
            this.tabPagePicture.SuspendLayout();
            this.tpItem.SuspendLayout();
            this.tcType.SuspendLayout();
            this.tpType.SuspendLayout();
            this.tpCheckOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tabControl1.Controls.Add(this.tpLinking);
            this.tabControl1.Controls.Add(this.tabPagePicture);
            this.tabControl1.Controls.Add(this.tpCustom1);
            this.tabControl1.Controls.Add(this.tpCustom2);
            this.tabControl1.Controls.Add(this.tpCustom3);
            this.tabControl1.Controls.Add(this.tpItem);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(242, 246);
            this.tabControl1.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.cboCondition);
            this.tpGeneral.Controls.Add(this.DeptEdit);
            this.tpGeneral.Controls.Add(this.AssetLabel);
            this.tpGeneral.Controls.Add(this.AssetEdit);
            this.tpGeneral.Controls.Add(this.DescriptionTextLabel);
            this.tpGeneral.Controls.Add(this.SiteEdit);
            this.tpGeneral.Controls.Add(this.LocationEdit);
            this.tpGeneral.Controls.Add(this.ItemEdit);
            this.tpGeneral.Controls.Add(this.SNEdit);
            this.tpGeneral.Location = new System.Drawing.Point(4, 25);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(232, 222);
            this.tpGeneral.Text = "_General";
            // 
            // cboCondition
            // 
            this.cboCondition.Location = new System.Drawing.Point(102, 177);
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(104, 23);
            this.cboCondition.TabIndex = 16;
            this.cboCondition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // DeptEdit
            // 
            this.DeptEdit.Location = new System.Drawing.Point(102, 152);
            this.DeptEdit.Name = "DeptEdit";
            this.DeptEdit.Size = new System.Drawing.Size(104, 23);
            this.DeptEdit.TabIndex = 14;
            this.DeptEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DeptEdit_Validating);
            this.DeptEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // AssetLabel
            // 
            this.AssetLabel.Location = new System.Drawing.Point(6, 8);
            this.AssetLabel.Name = "AssetLabel";
            this.AssetLabel.Size = new System.Drawing.Size(88, 20);
            this.AssetLabel.Text = "_Asset Tag:";
            this.AssetLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // AssetEdit
            // 
            this.AssetEdit.Location = new System.Drawing.Point(102, 8);
            this.AssetEdit.Name = "AssetEdit";
            this.AssetEdit.Size = new System.Drawing.Size(104, 23);
            this.AssetEdit.TabIndex = 2;
            this.AssetEdit.GotFocus += new System.EventHandler(this.AssetEdit_GotFocus);
            this.AssetEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssetEdit_Validating);
            this.AssetEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // DescriptionTextLabel
            // 
            this.DescriptionTextLabel.Location = new System.Drawing.Point(102, 56);
            this.DescriptionTextLabel.Name = "DescriptionTextLabel";
            this.DescriptionTextLabel.ReadOnly = false;
            this.DescriptionTextLabel.Size = new System.Drawing.Size(104, 23);
            this.DescriptionTextLabel.TabIndex = 6;
            this.DescriptionTextLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(102, 80);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 8;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(102, 104);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 10;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.LostFocus += new System.EventHandler(this.LocationEdit_LostFocus);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(102, 32);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 4;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.LostFocus += new System.EventHandler(this.ItemEdit_LostFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.TextChanged += new System.EventHandler(this.ItemEdit_TextChanged);
            // 
            // SNEdit
            // 
            this.SNEdit.Location = new System.Drawing.Point(102, 128);
            this.SNEdit.Name = "SNEdit";
            this.SNEdit.Size = new System.Drawing.Size(104, 23);
            this.SNEdit.TabIndex = 12;
            this.SNEdit.GotFocus += new System.EventHandler(this.SNEdit_GotFocus);
            this.SNEdit.LostFocus += new System.EventHandler(this.SNEdit_LostFocus);
            this.SNEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // tpLinking
            // 
            this.tpLinking.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpLinking.Controls.Add(this.btnUnlink);
            this.tpLinking.Controls.Add(this.btnLink);
            this.tpLinking.Controls.Add(this.lblContain);
            this.tpLinking.Controls.Add(this.listviewContains);
            this.tpLinking.Controls.Add(this.chkTransactAsWhole);
            this.tpLinking.Controls.Add(this.ParentEdit);
            this.tpLinking.Controls.Add(this.lblAssetTag);
            this.tpLinking.Location = new System.Drawing.Point(4, 25);
            this.tpLinking.Name = "tpLinking";
            this.tpLinking.Size = new System.Drawing.Size(232, 222);
            this.tpLinking.Text = "Linking";
            // 
            // btnUnlink
            // 
            this.btnUnlink.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnUnlink.Location = new System.Drawing.Point(152, 196);
            this.btnUnlink.Name = "btnUnlink";
            this.btnUnlink.Size = new System.Drawing.Size(64, 20);
            this.btnUnlink.TabIndex = 1;
            this.btnUnlink.Text = "_Unlink";
            this.btnUnlink.Click += new System.EventHandler(this.btnUnlink_Click);
            // 
            // btnLink
            // 
            this.btnLink.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnLink.Location = new System.Drawing.Point(80, 196);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(64, 20);
            this.btnLink.TabIndex = 2;
            this.btnLink.Text = "_Link";
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // lblContain
            // 
            this.lblContain.Location = new System.Drawing.Point(6, 80);
            this.lblContain.Name = "lblContain";
            this.lblContain.Size = new System.Drawing.Size(216, 20);
            this.lblContain.Text = "_Contains:";
            // 
            // listviewContains
            // 
            this.listviewContains.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listviewContains.Columns.Add(this.chAssetNo);
            this.listviewContains.Columns.Add(this.chDescription);
            this.listviewContains.FullRowSelect = true;
            this.listviewContains.Location = new System.Drawing.Point(6, 104);
            this.listviewContains.Name = "listviewContains";
            this.listviewContains.Size = new System.Drawing.Size(212, 84);
            this.listviewContains.TabIndex = 4;
            this.listviewContains.View = System.Windows.Forms.View.Details;
            // 
            // chAssetNo
            // 
            this.chAssetNo.Text = "_Asset No";
            this.chAssetNo.Width = 70;
            // 
            // chDescription
            // 
            this.chDescription.Text = "_Description";
            this.chDescription.Width = 130;
            // 
            // chkTransactAsWhole
            // 
            this.chkTransactAsWhole.Location = new System.Drawing.Point(6, 32);
            this.chkTransactAsWhole.Name = "chkTransactAsWhole";
            this.chkTransactAsWhole.Size = new System.Drawing.Size(208, 20);
            this.chkTransactAsWhole.TabIndex = 18;
            this.chkTransactAsWhole.Text = "_Transact As Whole";
            // 
            // ParentEdit
            // 
            this.ParentEdit.Location = new System.Drawing.Point(102, 56);
            this.ParentEdit.Name = "ParentEdit";
            this.ParentEdit.Size = new System.Drawing.Size(100, 23);
            this.ParentEdit.TabIndex = 20;
            this.ParentEdit.LostFocus += new System.EventHandler(this.ParentEdit_LostFocus);
            this.ParentEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // lblAssetTag
            // 
            this.lblAssetTag.Location = new System.Drawing.Point(6, 8);
            this.lblAssetTag.Name = "lblAssetTag";
            this.lblAssetTag.Size = new System.Drawing.Size(216, 20);
            this.lblAssetTag.Text = "_Asset:   1234";
            // 
            // DownloadPictureButton
            // 
            this.DownloadPictureButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.DownloadPictureButton.Location = new System.Drawing.Point(4, 182);
            this.DownloadPictureButton.Name = "DownloadPictureButton";
            this.DownloadPictureButton.Size = new System.Drawing.Size(32, 24);
            this.DownloadPictureButton.TabIndex = 2;
            this.DownloadPictureButton.ToolTip = "";
            this.DownloadPictureButton.Click += new System.EventHandler(this.DownloadPictureButton_Click);
            // 
            // tabPagePicture
            // 
            this.tabPagePicture.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPagePicture.Controls.Add(this.ctrlCapPict);
            this.tabPagePicture.Controls.Add(this.DownloadPictureButton);
            this.tabPagePicture.Location = new System.Drawing.Point(4, 25);
            this.tabPagePicture.Name = "tabPagePicture";
            this.tabPagePicture.Size = new System.Drawing.Size(232, 210);
            this.tabPagePicture.Text = "_Picture";
            // 
            // ctrlCapPict
            // 
            this.ctrlCapPict.Location = new System.Drawing.Point(0, 0);
            this.ctrlCapPict.Name = "ctrlCapPict";
            this.ctrlCapPict.Size = new System.Drawing.Size(232, 208);
            this.ctrlCapPict.TabIndex = 0;
            // 
            // tpCustom1
            // 
            this.tpCustom1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCustom1.Location = new System.Drawing.Point(4, 25);
            this.tpCustom1.Name = "tpCustom1";
            this.tpCustom1.Size = new System.Drawing.Size(232, 222);
            this.tpCustom1.Text = "_Custom";
            // 
            // tpCustom2
            // 
            this.tpCustom2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCustom2.Location = new System.Drawing.Point(4, 25);
            this.tpCustom2.Name = "tpCustom2";
            this.tpCustom2.Size = new System.Drawing.Size(232, 222);
            this.tpCustom2.Text = "_Custom";
            // 
            // tpCustom3
            // 
            this.tpCustom3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCustom3.Location = new System.Drawing.Point(4, 25);
            this.tpCustom3.Name = "tpCustom3";
            this.tpCustom3.Size = new System.Drawing.Size(232, 222);
            this.tpCustom3.Text = "_Custom";
            // 
            // tpItem
            // 
            this.tpItem.Controls.Add(this.tcType);
            this.tpItem.Location = new System.Drawing.Point(4, 25);
            this.tpItem.Name = "tpItem";
            this.tpItem.Size = new System.Drawing.Size(232, 222);
            this.tpItem.Text = "_Type";
            // 
            // tcType
            // 
            this.tcType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tcType.Controls.Add(this.tpType);
            this.tcType.Controls.Add(this.tpCheckOut);
            this.tcType.Location = new System.Drawing.Point(0, 0);
            this.tcType.Name = "tcType";
            this.tcType.SelectedIndex = 0;
            this.tcType.Size = new System.Drawing.Size(240, 222);
            this.tcType.TabIndex = 12;
            this.tcType.Tag = "";
            // 
            // tpType
            // 
            this.tpType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpType.Controls.Add(this.SupplierEdit);
            this.tpType.Controls.Add(this.ClassLabel);
            this.tpType.Controls.Add(this.ClassEdit);
            this.tpType.Controls.Add(this.ModelNoEdit);
            this.tpType.Controls.Add(this.CategoryLabel);
            this.tpType.Controls.Add(this.CategoryEdit);
            this.tpType.Controls.Add(this.ManufacturerEdit);
            this.tpType.Location = new System.Drawing.Point(4, 25);
            this.tpType.Name = "tpType";
            this.tpType.Size = new System.Drawing.Size(230, 170);
            this.tpType.Text = "_Type";
            // 
            // SupplierEdit
            // 
            this.SupplierEdit.Location = new System.Drawing.Point(100, 105);
            this.SupplierEdit.Name = "SupplierEdit";
            this.SupplierEdit.ReadOnly = true;
            this.SupplierEdit.Size = new System.Drawing.Size(104, 23);
            this.SupplierEdit.TabIndex = 88;
            this.SupplierEdit.LostFocus += new System.EventHandler(this.SupplierEdit_LostFocus);
            this.SupplierEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ClassLabel
            // 
            this.ClassLabel.Location = new System.Drawing.Point(4, 9);
            this.ClassLabel.Name = "ClassLabel";
            this.ClassLabel.Size = new System.Drawing.Size(88, 20);
            this.ClassLabel.Text = "_Class:";
            // 
            // ClassEdit
            // 
            this.ClassEdit.Location = new System.Drawing.Point(100, 9);
            this.ClassEdit.Name = "ClassEdit";
            this.ClassEdit.ReadOnly = true;
            this.ClassEdit.Size = new System.Drawing.Size(104, 23);
            this.ClassEdit.TabIndex = 80;
            this.ClassEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ModelNoEdit
            // 
            this.ModelNoEdit.Location = new System.Drawing.Point(100, 81);
            this.ModelNoEdit.Name = "ModelNoEdit";
            this.ModelNoEdit.ReadOnly = true;
            this.ModelNoEdit.Size = new System.Drawing.Size(104, 23);
            this.ModelNoEdit.TabIndex = 86;
            this.ModelNoEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // CategoryLabel
            // 
            this.CategoryLabel.Location = new System.Drawing.Point(4, 34);
            this.CategoryLabel.Name = "CategoryLabel";
            this.CategoryLabel.Size = new System.Drawing.Size(88, 20);
            this.CategoryLabel.Text = "_Category:";
            // 
            // CategoryEdit
            // 
            this.CategoryEdit.Location = new System.Drawing.Point(100, 33);
            this.CategoryEdit.Name = "CategoryEdit";
            this.CategoryEdit.ReadOnly = true;
            this.CategoryEdit.Size = new System.Drawing.Size(104, 23);
            this.CategoryEdit.TabIndex = 82;
            this.CategoryEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ManufacturerEdit
            // 
            this.ManufacturerEdit.Location = new System.Drawing.Point(100, 57);
            this.ManufacturerEdit.Name = "ManufacturerEdit";
            this.ManufacturerEdit.ReadOnly = true;
            this.ManufacturerEdit.Size = new System.Drawing.Size(104, 23);
            this.ManufacturerEdit.TabIndex = 84;
            this.ManufacturerEdit.LostFocus += new System.EventHandler(this.ManufacturerEdit_LostFocus);
            this.ManufacturerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // tpCheckOut
            // 
            this.tpCheckOut.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCheckOut.Controls.Add(this.LeadTimeHourLabel);
            this.tpCheckOut.Controls.Add(this.LeadTimeMinuteEdit);
            this.tpCheckOut.Controls.Add(this.LeadTimeMinuteLabel);
            this.tpCheckOut.Controls.Add(this.LeadTimeHourEdit);
            this.tpCheckOut.Controls.Add(this.LeadTimeDayLabel);
            this.tpCheckOut.Controls.Add(this.LeadTimeDayEdit);
            this.tpCheckOut.Controls.Add(this.CheckOutLengthHourLabel);
            this.tpCheckOut.Controls.Add(this.CheckOutLengthMinuteEdit);
            this.tpCheckOut.Controls.Add(this.CheckOutLengthMinuteLabel);
            this.tpCheckOut.Controls.Add(this.CheckOutLengthHourEdit);
            this.tpCheckOut.Controls.Add(this.CheckOuLengthDayLabel);
            this.tpCheckOut.Controls.Add(this.CheckOutLengthDayEdit);
            this.tpCheckOut.Location = new System.Drawing.Point(4, 25);
            this.tpCheckOut.Name = "tpCheckOut";
            this.tpCheckOut.Size = new System.Drawing.Size(230, 170);
            this.tpCheckOut.Text = "_Check Out";
            // 
            // LeadTimeHourLabel
            // 
            this.LeadTimeHourLabel.Location = new System.Drawing.Point(87, 136);
            this.LeadTimeHourLabel.Name = "LeadTimeHourLabel";
            this.LeadTimeHourLabel.Size = new System.Drawing.Size(60, 20);
            this.LeadTimeHourLabel.Text = "_Hour(s)";
            // 
            // LeadTimeMinuteEdit
            // 
            this.LeadTimeMinuteEdit.Location = new System.Drawing.Point(151, 110);
            this.LeadTimeMinuteEdit.Name = "LeadTimeMinuteEdit";
            this.LeadTimeMinuteEdit.Size = new System.Drawing.Size(60, 23);
            this.LeadTimeMinuteEdit.TabIndex = 98;
            this.LeadTimeMinuteEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.LeadTimeMinuteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // LeadTimeMinuteLabel
            // 
            this.LeadTimeMinuteLabel.Location = new System.Drawing.Point(151, 136);
            this.LeadTimeMinuteLabel.Name = "LeadTimeMinuteLabel";
            this.LeadTimeMinuteLabel.Size = new System.Drawing.Size(77, 20);
            this.LeadTimeMinuteLabel.Text = "_Minute(s)";
            // 
            // LeadTimeHourEdit
            // 
            this.LeadTimeHourEdit.Location = new System.Drawing.Point(86, 110);
            this.LeadTimeHourEdit.Name = "LeadTimeHourEdit";
            this.LeadTimeHourEdit.Size = new System.Drawing.Size(61, 23);
            this.LeadTimeHourEdit.TabIndex = 96;
            this.LeadTimeHourEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.LeadTimeHourEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // LeadTimeDayLabel
            // 
            this.LeadTimeDayLabel.Location = new System.Drawing.Point(22, 136);
            this.LeadTimeDayLabel.Name = "LeadTimeDayLabel";
            this.LeadTimeDayLabel.Size = new System.Drawing.Size(61, 20);
            this.LeadTimeDayLabel.Text = "_Day(s)";
            // 
            // LeadTimeDayEdit
            // 
            this.LeadTimeDayEdit.Location = new System.Drawing.Point(22, 110);
            this.LeadTimeDayEdit.Name = "LeadTimeDayEdit";
            this.LeadTimeDayEdit.Size = new System.Drawing.Size(60, 23);
            this.LeadTimeDayEdit.TabIndex = 94;
            this.LeadTimeDayEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.LeadTimeDayEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // CheckOutLengthHourLabel
            // 
            this.CheckOutLengthHourLabel.Location = new System.Drawing.Point(86, 62);
            this.CheckOutLengthHourLabel.Name = "CheckOutLengthHourLabel";
            this.CheckOutLengthHourLabel.Size = new System.Drawing.Size(61, 20);
            this.CheckOutLengthHourLabel.Text = "_Hour(s)";
            // 
            // CheckOutLengthMinuteEdit
            // 
            this.CheckOutLengthMinuteEdit.Location = new System.Drawing.Point(151, 38);
            this.CheckOutLengthMinuteEdit.Name = "CheckOutLengthMinuteEdit";
            this.CheckOutLengthMinuteEdit.Size = new System.Drawing.Size(60, 23);
            this.CheckOutLengthMinuteEdit.TabIndex = 92;
            this.CheckOutLengthMinuteEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.CheckOutLengthMinuteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // CheckOutLengthMinuteLabel
            // 
            this.CheckOutLengthMinuteLabel.Location = new System.Drawing.Point(151, 62);
            this.CheckOutLengthMinuteLabel.Name = "CheckOutLengthMinuteLabel";
            this.CheckOutLengthMinuteLabel.Size = new System.Drawing.Size(71, 20);
            this.CheckOutLengthMinuteLabel.Text = "_Minute(s)";
            // 
            // CheckOutLengthHourEdit
            // 
            this.CheckOutLengthHourEdit.Location = new System.Drawing.Point(87, 38);
            this.CheckOutLengthHourEdit.Name = "CheckOutLengthHourEdit";
            this.CheckOutLengthHourEdit.Size = new System.Drawing.Size(60, 23);
            this.CheckOutLengthHourEdit.TabIndex = 90;
            this.CheckOutLengthHourEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.CheckOutLengthHourEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // CheckOuLengthDayLabel
            // 
            this.CheckOuLengthDayLabel.Location = new System.Drawing.Point(22, 62);
            this.CheckOuLengthDayLabel.Name = "CheckOuLengthDayLabel";
            this.CheckOuLengthDayLabel.Size = new System.Drawing.Size(61, 20);
            this.CheckOuLengthDayLabel.Text = "_Day(s)";
            // 
            // CheckOutLengthDayEdit
            // 
            this.CheckOutLengthDayEdit.Location = new System.Drawing.Point(22, 38);
            this.CheckOutLengthDayEdit.Name = "CheckOutLengthDayEdit";
            this.CheckOutLengthDayEdit.Size = new System.Drawing.Size(60, 23);
            this.CheckOutLengthDayEdit.TabIndex = 88;
            this.CheckOutLengthDayEdit.GotFocus += new System.EventHandler(this.CheckOutTimeEditBox_GotFocus);
            this.CheckOutLengthDayEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // tpDynamicField
            // 
            this.tpDynamicField.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpDynamicField.Location = new System.Drawing.Point(4, 25);
            this.tpDynamicField.Name = "tpDynamicField";
            this.tpDynamicField.Size = new System.Drawing.Size(232, 222);
            this.tpDynamicField.Text = "_DynamicField";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OKButton.Location = new System.Drawing.Point(168, 250);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(32, 24);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "_OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CloseButton.Location = new System.Drawing.Point(204, 250);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(32, 24);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "_Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PrintButton.Location = new System.Drawing.Point(8, 250);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(32, 24);
            this.PrintButton.TabIndex = 2;
            this.PrintButton.Text = "Print";
            this.PrintButton.ToolTip = "";
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // EditAsset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(242, 282);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAsset";
            this.Text = "_Edit Asset";
            this.Load += new System.EventHandler(this.EditAsset_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpLinking.ResumeLayout(false);
            this.tabPagePicture.ResumeLayout(false);
            this.tpItem.ResumeLayout(false);
            this.tcType.ResumeLayout(false);
            this.tpType.ResumeLayout(false);
            this.tpCheckOut.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
