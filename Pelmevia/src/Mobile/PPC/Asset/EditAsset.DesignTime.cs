/*
 * Builds the asset edit form's labels, info buttons and user-defined field editors at run time,
 * and attaches their event handlers. InitializeOtherControls first creates twenty editors: ten
 * text boxes, five number text boxes and five date pickers. It sets their geometry and starting
 * values. It then creates a ClickableLabel for each fixed and user-defined field, and an
 * ImageButton for many of them. A second pass subscribes Click and Validating handlers and adds
 * the fixed-field labels and buttons to the tpGeneral, tpLinking, tpType and tpCheckOut pages.
 * Which label clicks get wired depends on m_nAction being 3 and, for type fields, on
 * WtPpcUtility.EditAssetTypeFields.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

using Pelmevia.Mobile.PPC.Utility;

using Keys = OpenNETCF.Windows.Forms.Keys;
using Pelmevia.Mobile.CustomControl;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;

namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset : ScannableBaseForm
    {
        #region InitializeControls
        /// <summary>
        /// Runs in two phases: every control is constructed and styled first, and only afterwards
        /// are handlers attached and fixed-field controls added to tab pages. m_nAction and
        /// WtPpcUtility.EditAssetTypeFields are read only during this call, so they must hold their
        /// final values beforehand; changing them later adds or removes no handler. The four tab
        /// pages must already exist, or the first Controls.Add throws a NullReferenceException.
        /// Each call builds fresh instances and adds them to the pages, so a second call would put
        /// a second set of labels beside the first.
        /// </summary>
        private void InitializeOtherControls()
        {
            // Shared 23 by 21 pixel size for every ImageButton below. Size is a struct, so each
            // assignment copies it and resizing one button later does not affect the others.
            System.Drawing.Size size = new System.Drawing.Size(23, 21);
            // The twenty editors are created before any property is set, so the property blocks
            // below may run in any order. This method adds none of these editors to a container;
            // it only positions them and, for the text boxes, attaches Validating handlers.
            usrdeftext2 = new TextBox();
            usrdeftext1 = new TextBox();
            usrdefnumber1 = new TextBox();
            usrdeftext10 = new TextBox();
            usrdeftext9 = new TextBox();
            usrdeftext8 = new TextBox();
            usrdeftext7 = new TextBox();
            usrdeftext6 = new TextBox();
            usrdeftext5 = new TextBox();
            usrdeftext4 = new TextBox();
            usrdeftext3 = new TextBox();
            usrdefnumber5 = new TextBox();
            usrdefnumber4 = new TextBox();
            usrdefnumber3 = new TextBox();
            usrdefnumber2 = new TextBox();
            // DateTimePicker here resolves through the using alias to
            // Pelmevia.Mobile.CustomControl.DateTimePicker, not the System.Windows.Forms control.
            // Its Value is therefore whatever that custom type accepts.
            usrdefdate1 = new DateTimePicker();
            usrdefdate2 = new DateTimePicker();
            usrdefdate3 = new DateTimePicker();
            usrdefdate4 = new DateTimePicker();
            usrdefdate5 = new DateTimePicker();

            // 
            // usrdeftext2
            // 
            this.usrdeftext2.Location = new System.Drawing.Point(104, 200);
            // All editors share X = 104, width 104 and height 22. Rows sit 24 pixels apart (8, 32,
            // 56 … 200), which leaves a 2 pixel gap between stacked boxes. The label column (x 6
            // plus width 88 ends at 94) stays clear of the box column.
            this.usrdeftext2.Size = new System.Drawing.Size(104, 22);
            // Text fields start empty, while the number fields below start at "0". Code reading
            // these boxes sees an empty string for an untouched text field but "0" for an
            // untouched number field.
            this.usrdeftext2.Text = "";
            // 
            // usrdeftext1
            // 
            this.usrdeftext1.Location = new System.Drawing.Point(104, 176);
            this.usrdeftext1.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext1.Text = "";
            // 
            // usrdefnumber1
            // 
            this.usrdefnumber1.Location = new System.Drawing.Point(104, 200);
            // usrdefnumber1 gets the same point, (104, 200), as usrdeftext2. Whether they overlap
            // on screen depends on which container each one ends up in, since neither is added to
            // a page in this method.
            this.usrdefnumber1.Size = new System.Drawing.Size(104, 22);
            // Number boxes are plain TextBox controls seeded with "0". Nothing in this method
            // restricts their input to digits, and no Validating handler is attached to the number
            // boxes here.
            this.usrdefnumber1.Text = "0";
            // 
            // usrdeftext10
            // 
            this.usrdeftext10.Location = new System.Drawing.Point(104, 176);
            // usrdeftext10 shares Y = 176 with usrdeftext1. Text fields 3 through 10 fill rows 8
            // to 176 in order, while 1 and 2 sit at 176 and 200.
            this.usrdeftext10.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext10.Text = "";
            // 
            // usrdeftext9
            // 
            this.usrdeftext9.Location = new System.Drawing.Point(104, 152);
            // usrdeftext9 at row 152: the seventh 24 pixel step down from the top row at 8 (8 + 6
            // × 24 = 152).
            this.usrdeftext9.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext9.Text = "";
            // 
            // usrdeftext8
            // 
            this.usrdeftext8.Location = new System.Drawing.Point(104, 128);
            this.usrdeftext8.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext8.Text = "";
            // 
            // usrdeftext7
            // 
            this.usrdeftext7.Location = new System.Drawing.Point(104, 104);
            this.usrdeftext7.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext7.Text = "";
            // 
            // usrdeftext6
            // 
            this.usrdeftext6.Location = new System.Drawing.Point(104, 80);
            this.usrdeftext6.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext6.Text = "";
            // 
            // usrdeftext5
            // 
            this.usrdeftext5.Location = new System.Drawing.Point(104, 56);
            this.usrdeftext5.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext5.Text = "";
            // 
            // usrdeftext4
            // 
            this.usrdeftext4.Location = new System.Drawing.Point(104, 32);
            this.usrdeftext4.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext4.Text = "";
            // 
            // usrdeftext3
            // 
            this.usrdeftext3.Location = new System.Drawing.Point(104, 8);
            // usrdeftext3 takes the top row, Y = 8. The text fields are numbered from the bottom
            // two rows and then from the top.
            this.usrdeftext3.Size = new System.Drawing.Size(104, 22);
            this.usrdeftext3.Text = "";
            // 
            // usrdefdate5
            // 
            this.usrdefdate5.Location = new System.Drawing.Point(104, 200);
            // Date pickers occupy rows 104 to 200: date1 at 104, date2 at 128, date3 at 152, date4
            // at 176, date5 at 200. Date5 therefore also shares Y = 200 with usrdeftext2 and
            // usrdefnumber1.
            this.usrdefdate5.Size = new System.Drawing.Size(104, 22);
            // Every date picker starts at DateTime.MinValue (midnight, 1 January of year 1). Any
            // reader of Value sees that value until something assigns a real date.
            this.usrdefdate5.Value = DateTime.MinValue;
            // 
            // usrdefdate4
            // 
            this.usrdefdate4.Location = new System.Drawing.Point(104, 176);
            this.usrdefdate4.Size = new System.Drawing.Size(104, 22);
            this.usrdefdate4.Value = DateTime.MinValue;
            // 
            // usrdefdate3
            // 
            this.usrdefdate3.Location = new System.Drawing.Point(104, 152);
            this.usrdefdate3.Size = new System.Drawing.Size(104, 22);
            this.usrdefdate3.Value = DateTime.MinValue;
            // 
            // usrdefdate2
            // 
            this.usrdefdate2.Location = new System.Drawing.Point(104, 128);
            this.usrdefdate2.Size = new System.Drawing.Size(104, 22);
            this.usrdefdate2.Value = DateTime.MinValue;
            // 
            // usrdefdate1
            // 
            this.usrdefdate1.Location = new System.Drawing.Point(104, 104);
            this.usrdefdate1.Size = new System.Drawing.Size(104, 22);
            this.usrdefdate1.Value = DateTime.MinValue;
            // 
            // usrdefnumber5
            // 
            this.usrdefnumber5.Location = new System.Drawing.Point(104, 80);
            // Number fields 2 through 5 take rows 8, 32, 56 and 80, and number1 sits at 200. The
            // rows between 80 and 200 in that column are where the date pickers are placed.
            this.usrdefnumber5.Size = new System.Drawing.Size(104, 22);
            this.usrdefnumber5.Text = "0";
            // 
            // usrdefnumber4
            // 
            this.usrdefnumber4.Location = new System.Drawing.Point(104, 56);
            this.usrdefnumber4.Size = new System.Drawing.Size(104, 22);
            this.usrdefnumber4.Text = "0";
            // 
            // usrdefnumber3
            // 
            this.usrdefnumber3.Location = new System.Drawing.Point(104, 32);
            this.usrdefnumber3.Size = new System.Drawing.Size(104, 22);
            this.usrdefnumber3.Text = "0";
            // 
            // usrdefnumber2
            // 
            this.usrdefnumber2.Location = new System.Drawing.Point(104, 8);
            this.usrdefnumber2.Size = new System.Drawing.Size(104, 22);
            // usrdefnumber2 at the top row, Y = 8, the same point as usrdeftext3.
            this.usrdefnumber2.Text = "0";

            // 
            // siteNameLabel
            // 
            SiteLabel = new ClickableLabel();
            // Fixed-field labels on tpGeneral use X = 6 with width 88 and height 20. Their Y
            // values match the rows used by the boxes (32, 56, 80, …), so each label lines up with
            // the editor beside it.
            this.SiteLabel.Location = new System.Drawing.Point(6,80);
            // Name is the string "SiteLable" and differs from the field name SiteLabel. Any lookup
            // of this control by Name must use that exact spelling.
            this.SiteLabel.Name = "SiteLable";
            this.SiteLabel.Size = new System.Drawing.Size(88, 20);
            this.SiteLabel.BackColor = Color.WhiteSmoke;
            // Label texts start with an underscore, for example "_Site:". The string is assigned
            // exactly as written, and whatever treats that character specially lives in
            // ClickableLabel, not here.
            this.SiteLabel.Text = "_Site:";
            // 
            // siteInfoLabel
            // 
            SiteInfoLabel = new ImageButton();
            // The info button sits at X = 207 on the same row as its label (Y = 80). With the
            // shared 23 pixel width it spans 207 to 230, right of the 104 pixel box that ends at
            // 208.
            this.SiteInfoLabel.Location = new System.Drawing.Point(207, 80);
            // Info buttons get no Name and no Text here; they are told apart only by their field
            // references and the Click handler attached below.
            this.SiteInfoLabel.Size = size;
            this.SiteInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // locationLabel
            // 
            LocationLabel = new ClickableLabel();
            // Location row at Y = 104, directly below the Site row at 80, keeping the 24 pixel
            // step.
            this.LocationLabel.Location = new System.Drawing.Point(6, 104);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(88, 20);
            this.LocationLabel.BackColor = Color.WhiteSmoke;
            this.LocationLabel.Text = "_Location:";
            // 
            // locationInfoLabel
            // 
            this.LocationInfoLabel = new ImageButton();
            // Location info button on the same 104 row at X = 207, matching the Site button's
            // column.
            this.LocationInfoLabel.Location = new System.Drawing.Point(207, 104);
            this.LocationInfoLabel.Size = size;
            this.LocationInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // itemLabel
            // 
            ItemLabel = new ClickableLabel();
            // Item row at Y = 32, the second row of the general page. Item, Description, Site,
            // Location, Serial and Dept run 32, 56, 80, 104, 128 and 152.
            this.ItemLabel.Location = new System.Drawing.Point(6, 32);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new System.Drawing.Size(88, 20);
            this.ItemLabel.BackColor = Color.WhiteSmoke;
            this.ItemLabel.Text = "_Item ID:";
            // 
            // itemInfoLabel
            // 
            this.ItemInfoLabel = new ImageButton();
            this.ItemInfoLabel.Location = new System.Drawing.Point(207, 32);
            this.ItemInfoLabel.Size = size;
            this.ItemInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // descriptionLabel
            // 
            DescriptionLabel = new ClickableLabel();
            // Description at Y = 56, between Item and Site. Unlike those two, no ImageButton is
            // created for it.
            this.DescriptionLabel.Location = new System.Drawing.Point(6, 56);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(88, 20);
            this.DescriptionLabel.BackColor = Color.WhiteSmoke;
            this.DescriptionLabel.Text = "_Description:";
            // 
            // sNLabel
            // 
            SNLabel = new ClickableLabel();
            // Serial number row at 128. Like Description, it has a label but no info button.
            this.SNLabel.Location = new System.Drawing.Point(6, 128);
            this.SNLabel.Name = "SNLabel";
            this.SNLabel.Size = new System.Drawing.Size(88, 20);
            this.SNLabel.Text = "_Serial #:";
            this.SNLabel.BackColor = Color.WhiteSmoke;
            // 
            // departmentLabel
            // 
            DepartmentLabel = new ClickableLabel();
            // Department row at 152; its info button below uses the same Y at X = 207.
            this.DepartmentLabel.Location = new System.Drawing.Point(6, 152);
            this.DepartmentLabel.Name = "DepartmentLabel";
            this.DepartmentLabel.Size = new System.Drawing.Size(88, 20);
            this.DepartmentLabel.Text = "_Dept:";
            this.DepartmentLabel.BackColor = Color.WhiteSmoke;
            // 
            // departmentInfoLabel
            // 
            DepartmentInfoLabel = new ImageButton();
            this.DepartmentInfoLabel.Location = new System.Drawing.Point(207, 152);
            this.DepartmentInfoLabel.Size = size;
            this.DepartmentInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // conditionLabel
            // 
            lblCondition = new ClickableLabel();
            // Condition is placed at Y = 178 instead of 176, two pixels off the 24 pixel grid the
            // other general-page labels use.
            this.lblCondition.Location = new System.Drawing.Point(6, 178);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Size = new System.Drawing.Size(88, 20);
            // Unlike the other labels, this text starts with "**" rather than an underscore, and
            // the field uses the lblCondition prefix.
            this.lblCondition.Text = "**Condition";
            this.lblCondition.BackColor = Color.WhiteSmoke;
            // 
            // parentLabel
            // 
            ParentLabel = new ClickableLabel();
            // ParentLabel shares the point (6, 56) with DescriptionLabel. It is added to tpLinking
            // while Description goes to tpGeneral, so the two never appear on the same page.
            this.ParentLabel.Location = new System.Drawing.Point(6, 56);
            this.ParentLabel.Name = "ParentLabel";
            this.ParentLabel.Size = new System.Drawing.Size(88, 20);
            this.ParentLabel.Text = "_Part of:";
            this.ParentLabel.BackColor = Color.WhiteSmoke;
            // 
            // parentInfoLabel
            // 
            ParentInfoLabel = new ImageButton();
            // Parent's info button sits at X = 206, one pixel left of the 207 column used by the
            // general-page buttons.
            this.ParentInfoLabel.Location = new System.Drawing.Point(206, 56);
            this.ParentInfoLabel.Size = size;
            this.ParentInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // manufacturerLabel
            // 
            ManufacturerLabel = new ClickableLabel();
            // Type-page labels use their own grid: X = 4, with Manufacturer 90 wide and the others
            // 88, on rows 59, 83 and 107 (24 pixels apart).
            this.ManufacturerLabel.Location = new System.Drawing.Point(4, 59);
            this.ManufacturerLabel.Name = "ManufacturerLabel";
            this.ManufacturerLabel.Size = new System.Drawing.Size(90, 20);
            this.ManufacturerLabel.BackColor = Color.WhiteSmoke;
            this.ManufacturerLabel.Text = "_Manufacturer:";
            // 
            // manufacturerInfoLabel
            // 
            ManufacturerInfoLabel = new ImageButton();
            // Manufacturer's info button is at (205, 57), two pixels above its label's row of 59.
            this.ManufacturerInfoLabel.Location = new System.Drawing.Point(205, 57);
            this.ManufacturerInfoLabel.Size = size;
            this.ManufacturerInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // modelNoLabel
            // 
            ModelNoLabel = new ClickableLabel();
            // Model number row at 83, between Manufacturer (59) and Supplier (107). It has no info
            // button.
            this.ModelNoLabel.Location = new System.Drawing.Point(4, 83);
            this.ModelNoLabel.Name = "ModelNoLabel";
            this.ModelNoLabel.Size = new System.Drawing.Size(88, 20);
            this.ModelNoLabel.Text = "_Model #:";
            this.ModelNoLabel.BackColor = Color.WhiteSmoke;
            // 
            // supplierLabel
            // 
            SupplierLabel = new ClickableLabel();
            // Supplier label at row 107; its info button is the field named VendorInfoLabel.
            this.SupplierLabel.Location = new System.Drawing.Point(4, 107);
            this.SupplierLabel.Name = "SupplierLabel";
            this.SupplierLabel.Size = new System.Drawing.Size(88, 20);
            this.SupplierLabel.Text = "_Supplier:";
            this.SupplierLabel.BackColor = Color.WhiteSmoke;
            // 
            // supplierInfoLabel
            // 
            VendorInfoLabel = new ImageButton();
            // VendorInfoLabel pairs with SupplierLabel despite the different name. It sits at
            // (205, 105), two pixels above the label's row, like the Manufacturer button.
            this.VendorInfoLabel.Location = new System.Drawing.Point(205, 105);
            this.VendorInfoLabel.Size = size;
            this.VendorInfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // checkOutLengthLabel
            // 
            this.CheckOutLengthLabel = new ClickableLabel();
            // Check-out page labels are 177 pixels wide at X = 7, wider than the other labels.
            // Check Out Length sits at Y = 15 and Lead Time at Y = 88.
            this.CheckOutLengthLabel.Location = new System.Drawing.Point(7, 15);
            this.CheckOutLengthLabel.Name = "CheckOutLengthLabel";
            this.CheckOutLengthLabel.Size = new System.Drawing.Size(177, 20);
            this.CheckOutLengthLabel.Text = "_Check Out Length:";
            this.CheckOutLengthLabel.BackColor = Color.WhiteSmoke;
            // 
            // leadTimeLabel
            // 
            this.LeadTimeLabel = new ClickableLabel();
            // Lead Time at Y = 88, 73 pixels below Check Out Length, leaving more space between
            // them than the 24 pixel rows elsewhere.
            this.LeadTimeLabel.Location = new System.Drawing.Point(7, 88);
            this.LeadTimeLabel.Name = "LeadTimeLabel";
            this.LeadTimeLabel.Size = new System.Drawing.Size(177, 20);
            this.LeadTimeLabel.Text = "_Lead Time:";
            this.LeadTimeLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext1Label
            // 
            this.usrdeftext1Label = new ClickableLabel();
            // User-defined labels only get Left = 8 and a 92 by 20 size. Top stays at its default
            // in this method, and none of these labels is added to a page here.
            this.usrdeftext1Label.Left = 8;
            this.usrdeftext1Label.Size = new System.Drawing.Size(92, 20);
            // Placeholder text naming the database-style field, prefixed with an underscore like
            // the fixed labels. The label shows this literal text until something replaces it.
            this.usrdeftext1Label.Text = "_usrdeftext1";
            this.usrdeftext1Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext1InfoLabel
            // 
            this.usrdeftext1InfoLabel = new ImageButton();
            // User-defined info buttons get only Left = 210, three pixels right of the fixed-field
            // buttons. Like their labels, they have no Top and no parent container assigned here.
            this.usrdeftext1InfoLabel.Left = 210;
            this.usrdeftext1InfoLabel.Size = size;
            this.usrdeftext1InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext2Label
            // 
            this.usrdeftext2Label = new ClickableLabel();
            this.usrdeftext2Label.Left = 8;
            this.usrdeftext2Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext2Label.Text = "_usrdeftext2";
            this.usrdeftext2Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext2InfoLabel
            // 
            this.usrdeftext2InfoLabel = new ImageButton();
            this.usrdeftext2InfoLabel.Left = 210;
            this.usrdeftext2InfoLabel.Size = size;
            this.usrdeftext2InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext3Label
            // 
            this.usrdeftext3Label = new ClickableLabel();
            // usrdeftext3Label sets BackColor before Text, the reverse of its neighbours. The two
            // assignments are independent, so the order has no effect.
            this.usrdeftext3Label.Left = 8;
            this.usrdeftext3Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext3Label.BackColor = Color.WhiteSmoke;
            this.usrdeftext3Label.Text = "_usrdeftext3";
            // 
            // usrdeftext3InfoLabel
            // 
            this.usrdeftext3InfoLabel = new ImageButton();
            this.usrdeftext3InfoLabel.Left = 210;
            this.usrdeftext3InfoLabel.Size = size;
            this.usrdeftext3InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext4Label
            // 
            this.usrdeftext4Label = new ClickableLabel();
            this.usrdeftext4Label.Left = 8;
            this.usrdeftext4Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext4Label.Text = "_usrdeftext4";
            this.usrdeftext4Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext4InfoLabel
            // 
            this.usrdeftext4InfoLabel = new ImageButton();
            this.usrdeftext4InfoLabel.Left = 210;
            this.usrdeftext4InfoLabel.Size = size;
            this.usrdeftext4InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext5Label
            // 
            this.usrdeftext5Label = new ClickableLabel();
            this.usrdeftext5Label.Left = 8;
            this.usrdeftext5Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext5Label.Text = "_usrdeftext5";
            this.usrdeftext5Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext5InfoLabel
            // 
            this.usrdeftext5InfoLabel = new ImageButton();
            this.usrdeftext5InfoLabel.Left = 210;
            this.usrdeftext5InfoLabel.Size = size;
            this.usrdeftext5InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext6Label
            // 
            this.usrdeftext6Label = new ClickableLabel();
            this.usrdeftext6Label.Left = 8;
            this.usrdeftext6Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext6Label.Text = "_usrdeftext6";
            this.usrdeftext6Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext6InfoLabel
            // 
            this.usrdeftext6InfoLabel = new ImageButton();
            this.usrdeftext6InfoLabel.Left = 210;
            this.usrdeftext6InfoLabel.Size = size;
            this.usrdeftext6InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext7Label
            // 
            this.usrdeftext7Label = new ClickableLabel();
            this.usrdeftext7Label.Left = 8;
            this.usrdeftext7Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext7Label.Text = "_usrdeftext7";
            this.usrdeftext7Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext7InfoLabel
            // 
            this.usrdeftext7InfoLabel = new ImageButton();
            this.usrdeftext7InfoLabel.Left = 210;
            this.usrdeftext7InfoLabel.Size = size;
            this.usrdeftext7InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext8Label
            // 
            this.usrdeftext8Label = new ClickableLabel();
            this.usrdeftext8Label.Left = 8;
            this.usrdeftext8Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext8Label.Text = "_usrdeftext8";
            this.usrdeftext8Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext8InfoLabel
            // 
            this.usrdeftext8InfoLabel = new ImageButton();
            this.usrdeftext8InfoLabel.Left = 210;
            this.usrdeftext8InfoLabel.Size = size;
            this.usrdeftext8InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext9Label
            // 
            this.usrdeftext9Label = new ClickableLabel();
            this.usrdeftext9Label.Left = 8;
            this.usrdeftext9Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext9Label.Text = "_usrdeftext9";
            this.usrdeftext9Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext9InfoLabel
            // 
            this.usrdeftext9InfoLabel = new ImageButton();
            this.usrdeftext9InfoLabel.Left = 210;
            this.usrdeftext9InfoLabel.Size = size;
            this.usrdeftext9InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext10Label
            // 
            this.usrdeftext10Label = new ClickableLabel();
            this.usrdeftext10Label.Left = 8;
            this.usrdeftext10Label.Size = new System.Drawing.Size(92, 20);
            this.usrdeftext10Label.Text = "_usrdeftext10";
            this.usrdeftext10Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdeftext10InfoLabel
            // 
            this.usrdeftext10InfoLabel = new ImageButton();
            this.usrdeftext10InfoLabel.Left = 210;
            this.usrdeftext10InfoLabel.Size = size;
            this.usrdeftext10InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate1Label
            // 
            this.usrdefdate1Label = new ClickableLabel();
            // Date-field labels follow the same pattern as the text-field labels: Left 8, 92 by
            // 20, WhiteSmoke, with the field name as placeholder text.
            this.usrdefdate1Label.Left = 8;
            this.usrdefdate1Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefdate1Label.Text = "_usrdefdate1";
            this.usrdefdate1Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate1InfoLabel
            // 
            this.usrdefdate1InfoLabel = new ImageButton();
            this.usrdefdate1InfoLabel.Left = 210;
            this.usrdefdate1InfoLabel.Size = size;
            this.usrdefdate1InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate2Label
            // 
            this.usrdefdate2Label = new ClickableLabel();
            this.usrdefdate2Label.Left = 8;
            this.usrdefdate2Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefdate2Label.Text = "_usrdefdate2";
            this.usrdefdate2Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate2InfoLabel
            // 
            this.usrdefdate2InfoLabel = new ImageButton();
            this.usrdefdate2InfoLabel.Left = 210;
            this.usrdefdate2InfoLabel.Size = size;
            this.usrdefdate2InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate3Label
            // 
            this.usrdefdate3Label = new ClickableLabel();
            this.usrdefdate3Label.Left = 8;
            this.usrdefdate3Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefdate3Label.Text = "_usrdefdate3";
            this.usrdefdate3Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate3InfoLabel
            // 
            this.usrdefdate3InfoLabel = new ImageButton();
            this.usrdefdate3InfoLabel.Left = 210;
            this.usrdefdate3InfoLabel.Size = size;
            this.usrdefdate3InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate4Label
            // 
            this.usrdefdate4Label = new ClickableLabel();
            this.usrdefdate4Label.Left = 8;
            this.usrdefdate4Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefdate4Label.Text = "_usrdefdate4";
            this.usrdefdate4Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate4InfoLabel
            // 
            this.usrdefdate4InfoLabel = new ImageButton();
            this.usrdefdate4InfoLabel.Left = 210;
            this.usrdefdate4InfoLabel.Size = size;
            this.usrdefdate4InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate5Label
            // 
            this.usrdefdate5Label = new ClickableLabel();
            this.usrdefdate5Label.Left = 8;
            this.usrdefdate5Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefdate5Label.Text = "_usrdefdate5";
            this.usrdefdate5Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefdate5InfoLabel
            // 
            this.usrdefdate5InfoLabel = new ImageButton();
            this.usrdefdate5InfoLabel.Left = 210;
            this.usrdefdate5InfoLabel.Size = size;
            this.usrdefdate5InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber1Label
            // 
            this.usrdefnumber1Label = new ClickableLabel();
            // Number-field labels repeat the same geometry. Together with the text and date
            // labels, that makes twenty user-defined labels, each with a matching info button
            // below.
            this.usrdefnumber1Label.Left = 8;
            this.usrdefnumber1Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefnumber1Label.Text = "_usrdefnumber1";
            this.usrdefnumber1Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber1InfoLabel
            // 
            this.usrdefnumber1InfoLabel = new ImageButton();
            this.usrdefnumber1InfoLabel.Left = 210;
            this.usrdefnumber1InfoLabel.Size = size;
            this.usrdefnumber1InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber2Label
            // 
            this.usrdefnumber2Label = new ClickableLabel();
            this.usrdefnumber2Label.Left = 8;
            this.usrdefnumber2Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefnumber2Label.Text = "_usrdefnumber2";
            this.usrdefnumber2Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber2InfoLabel
            // 
            this.usrdefnumber2InfoLabel = new ImageButton();
            this.usrdefnumber2InfoLabel.Left = 210;
            this.usrdefnumber2InfoLabel.Size = size;
            this.usrdefnumber2InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber3Label
            // 
            this.usrdefnumber3Label = new ClickableLabel();
            this.usrdefnumber3Label.Left = 8;
            this.usrdefnumber3Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefnumber3Label.Text = "_usrdefnumber3";
            this.usrdefnumber3Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber3InfoLabel
            // 
            this.usrdefnumber3InfoLabel = new ImageButton();
            this.usrdefnumber3InfoLabel.Left = 210;
            this.usrdefnumber3InfoLabel.Size = size;
            this.usrdefnumber3InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber4Label
            // 
            this.usrdefnumber4Label = new ClickableLabel();
            this.usrdefnumber4Label.Left = 8;
            this.usrdefnumber4Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefnumber4Label.Text = "_usrdefnumber4";
            this.usrdefnumber4Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber4InfoLabel
            // 
            this.usrdefnumber4InfoLabel = new ImageButton();
            this.usrdefnumber4InfoLabel.Left = 210;
            this.usrdefnumber4InfoLabel.Size = size;
            this.usrdefnumber4InfoLabel.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber5Label
            // 
            this.usrdefnumber5Label = new ClickableLabel();
            this.usrdefnumber5Label.Left = 8;
            this.usrdefnumber5Label.Size = new System.Drawing.Size(92, 20);
            this.usrdefnumber5Label.Text = "_usrdefnumber5";
            this.usrdefnumber5Label.BackColor = Color.WhiteSmoke;
            // 
            // usrdefnumber5InfoLabel
            // 
            this.usrdefnumber5InfoLabel = new ImageButton();
            this.usrdefnumber5InfoLabel.Left = 210;
            this.usrdefnumber5InfoLabel.Size = size;
            this.usrdefnumber5InfoLabel.BackColor = Color.WhiteSmoke;
            
            // 
            // siteNameLabel
            // 	

            if (m_nAction == 3)
            {
                // Label clicks are wired only when m_nAction equals 3. For any other value the
                // label is still created and shown on its page but does nothing when tapped.
                this.SiteLabel.Click += new EventHandler(this.SiteLabel_Click);
            }
            // SiteLabel is added to tpGeneral whether or not its Click handler was attached.
            this.tpGeneral.Controls.Add(this.SiteLabel);


            // 
            // siteInfoLabel
            // 	
            this.SiteInfoLabel.Click += new EventHandler(this.SiteInfoLabel_Click);
            // Info buttons are wired without checking m_nAction, so they respond in every action
            // mode.
            this.tpGeneral.Controls.Add(this.SiteInfoLabel);


            // 
            // locationLabel
            // 	
            if (m_nAction == 3)
            {
                this.LocationLabel.Click += new EventHandler(this.LocationLabel_Click);
            }

            // As with Site, the Location label is added to tpGeneral in every mode; only its click
            // handling depends on m_nAction.
            this.tpGeneral.Controls.Add(this.LocationLabel);


            // 
            // locationInfoLabel
            // 	
            this.LocationInfoLabel.Click += new EventHandler(this.LocationInfoLabel_Click);
            this.tpGeneral.Controls.Add(this.LocationInfoLabel);


            // 
            // itemLabel
            // 	
            if (m_nAction == 3)
            {
                // Same m_nAction == 3 gate for the Item label; its info button is wired
                // unconditionally just below.
                this.ItemLabel.Click += new EventHandler(this.ItemLabel_Click);
            }

            this.tpGeneral.Controls.Add(this.ItemLabel);


            // 
            // itemInfoLabel
            // 	
            this.ItemInfoLabel.Click += new EventHandler(this.ItemInfoLabel_Click);
            this.tpGeneral.Controls.Add(this.ItemInfoLabel);


            // 
            // sNLabel
            // 	
            if (m_nAction == 3)
            {
                // Serial number label click is gated on m_nAction == 3. There is no serial info
                // button to wire.
                this.SNLabel.Click += new EventHandler(this.SNLabel_Click);
            }
            this.tpGeneral.Controls.Add(this.SNLabel);


            // 
            // descriptionLabel
            // 	
            if (m_nAction == 3)
            {
                // Description label, gated the same way, with no info button.
                this.DescriptionLabel.Click += new EventHandler(this.DescriptionLabel_Click);
            }
            this.tpGeneral.Controls.Add(this.DescriptionLabel);


            // 
            // parentInfoLabel
            // 	
            this.ParentInfoLabel.Click += new EventHandler(this.ParentInfoLabel_Click);
            // The Parent info button is added to tpLinking before ParentLabel is configured. This
            // is the only info button among the fixed fields that goes to a page other than
            // tpGeneral or tpType.
            this.tpLinking.Controls.Add(this.ParentInfoLabel);


            // 
            // departmentLabel
            // 	
            if (m_nAction == 3)
            {
                // Department label follows the m_nAction == 3 rule; DepartmentInfoLabel is wired
                // just below regardless of mode.
                this.DepartmentLabel.Click += new EventHandler(this.DepartmentLabel_Click);
            }
            this.tpGeneral.Controls.Add(this.DepartmentLabel);


            // 
            // departmentInfoLabel
            // 	
            this.DepartmentInfoLabel.Click += new EventHandler(this.DepartmentInfoLabel_Click);
            this.tpGeneral.Controls.Add(this.DepartmentInfoLabel);


            // 
            // conditionLabel
            // 	
            if (m_nAction == 3)
            {
                // lblCondition is wired to ConditionLabel_Click; the handler name does not follow
                // the field name.
                this.lblCondition.Click += new EventHandler(this.ConditionLabel_Click);
            }
            this.tpGeneral.Controls.Add(this.lblCondition);


            // 
            // parentLabel
            // 	
            if (m_nAction == 3)
            {
                this.ParentLabel.Click += new EventHandler(this.ParentLabel_Click);
            }
            // ParentLabel goes to tpLinking, so Parent is the only relationship field shown on
            // that page by this method.
            this.tpLinking.Controls.Add(this.ParentLabel);


            // 
            // manufacturerLabel
            // 	
            if (m_nAction == 3 && WtPpcUtility.EditAssetTypeFields)
            {
                // Type-page labels need both conditions: m_nAction == 3 and
                // WtPpcUtility.EditAssetTypeFields true. If either is false, the label is added to
                // tpType but has no click handler.
                this.ManufacturerLabel.Click += new EventHandler(this.ManufacturerLabel_Click);
            }
            // ManufacturerLabel is added to tpType in every case; only its clickability is
            // conditional.
            this.tpType.Controls.Add(this.ManufacturerLabel);


            // 
            // manufacturerInfoLabel
            // 	
            if (WtPpcUtility.EditAssetTypeFields)
            {
                // Unlike the general-page buttons, the Manufacturer info button depends only on
                // EditAssetTypeFields, regardless of m_nAction. When that flag is false, the
                // button is built but neither wired nor added, so it never appears.
                this.ManufacturerInfoLabel.Click += new EventHandler(this.ManufacturerInfoLabel_Click);
                this.tpType.Controls.Add(this.ManufacturerInfoLabel);
            }

            // 
            // modelNoLabel
            // 	
            if (m_nAction == 3 && WtPpcUtility.EditAssetTypeFields)
            {
                // Model number label uses the same double gate as Manufacturer and Supplier.
                this.ModelNoLabel.Click += new EventHandler(this.ModelNoLabel_Click);
            }
            this.tpType.Controls.Add(this.ModelNoLabel);


            // 
            // supplierLabel
            // 	
            if (m_nAction == 3 && WtPpcUtility.EditAssetTypeFields)
            {
                // Supplier label: clickable only when m_nAction == 3 and EditAssetTypeFields are
                // both true, but always added to tpType.
                this.SupplierLabel.Click += new EventHandler(this.SupplierLabel_Click);
            }
            this.tpType.Controls.Add(this.SupplierLabel);


            // 
            // supplierInfoLabel
            // 	
            if (WtPpcUtility.EditAssetTypeFields)
            {
                // VendorInfoLabel is wired and placed only when EditAssetTypeFields is true,
                // mirroring the Manufacturer button. With the flag false, tpType shows the
                // Supplier label without an info button.
                this.VendorInfoLabel.Click += new EventHandler(this.VendorInfoLabel_Click);
                this.tpType.Controls.Add(this.VendorInfoLabel);
            }
            // 
            // checkOutLengthLabel
            // 	
            if (m_nAction == 3 && WtPpcUtility.EditAssetTypeFields)
            {
                // Check-out labels also require EditAssetTypeFields as well as m_nAction == 3
                // before they respond to clicks.
                this.CheckOutLengthLabel.Click += new EventHandler(this.CheckOutLengthLabel_Click);
            }
            // Both check-out labels go to tpCheckOut regardless of the flags.
            this.tpCheckOut.Controls.Add(this.CheckOutLengthLabel);


            // 
            // leadTimeLabel
            // 	
            if (m_nAction == 3 && WtPpcUtility.EditAssetTypeFields)
            {
                this.LeadTimeLabel.Click += new EventHandler(this.LeadTimeLabel_Click);
            }
            this.tpCheckOut.Controls.Add(this.LeadTimeLabel);



            // 
            // usrdeftext1Label
            // 	

            if (m_nAction == 3)
            {
                // From here on, only handlers are attached: none of the user-defined labels, info
                // buttons or editors is added to a Controls collection in this method. Labels are
                // still gated on m_nAction == 3 and info buttons are always wired.
                this.usrdeftext1Label.Click += new EventHandler(this.usrdeftext1Label_Click);
            }
            this.usrdeftext1InfoLabel.Click += new EventHandler(this.usrdeftext1InfoLabel_Click);
            // Each user-defined text box gets a Validating handler of type CancelEventHandler. The
            // handler receives a CancelEventArgs whose Cancel flag it can set when focus is
            // leaving the box.
            this.usrdeftext1.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext1_Validating);
            // 
            // usrdeftext2Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext2Label.Click += new EventHandler(this.usrdeftext2Label_Click);
            }
            this.usrdeftext2InfoLabel.Click += new EventHandler(this.usrdeftext2InfoLabel_Click);
            // usrdeftext2 is wired to Usrdeftext2_Validating; every text box from 1 to 10 has its
            // own handler rather than a shared one.
            this.usrdeftext2.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext2_Validating);
            // 
            // usrdeftext3Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext3Label.Click += new EventHandler(this.usrdeftext3Label_Click);
            }
            this.usrdeftext3InfoLabel.Click += new EventHandler(this.usrdeftext3InfoLabel_Click);
            this.usrdeftext3.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext3_Validating);
            // 
            // usrdeftext4Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext4Label.Click += new EventHandler(this.usrdeftext4Label_Click);
            }
            this.usrdeftext4InfoLabel.Click += new EventHandler(this.usrdeftext4InfoLabel_Click);
            this.usrdeftext4.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext4_Validating);
            // 
            // usrdeftext5Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext5Label.Click += new EventHandler(this.usrdeftext5Label_Click);
            }
            this.usrdeftext5InfoLabel.Click += new EventHandler(this.usrdeftext5InfoLabel_Click);
            this.usrdeftext5.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext5_Validating);
            // 
            // usrdeftext6Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext6Label.Click += new EventHandler(this.usrdeftext6Label_Click);
            }
            this.usrdeftext6InfoLabel.Click += new EventHandler(this.usrdeftext6InfoLabel_Click);
            this.usrdeftext6.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext6_Validating);
            // 
            // usrdeftext7Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext7Label.Click += new EventHandler(this.usrdeftext7Label_Click);
            }

            this.usrdeftext7InfoLabel.Click += new EventHandler(this.usrdeftext7InfoLabel_Click);
            // usrdeftext7 follows the same three-step wiring: a gated label click, an ungated
            // info-button click and a Validating handler.
            this.usrdeftext7.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext7_Validating);
            // 
            // usrdeftext8Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext8Label.Click += new EventHandler(this.usrdeftext8Label_Click);
            }
            this.usrdeftext8InfoLabel.Click += new EventHandler(this.usrdeftext8InfoLabel_Click);
            this.usrdeftext8.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext8_Validating);
            // 
            // usrdeftext9Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext9Label.Click += new EventHandler(this.usrdeftext9Label_Click);
            }
            this.usrdeftext9InfoLabel.Click += new EventHandler(this.usrdeftext9InfoLabel_Click);
            this.usrdeftext9.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext9_Validating);
            // 
            // usrdeftext10Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdeftext10Label.Click += new EventHandler(this.usrdeftext10Label_Click);
            }
            this.usrdeftext10InfoLabel.Click += new EventHandler(this.usrdeftext10InfoLabel_Click);
            // Last text field; after this the number and date sections wire only label and
            // info-button clicks.
            this.usrdeftext10.Validating += new System.ComponentModel.CancelEventHandler(this.Usrdeftext10_Validating);
            // 
            // usrdefnumber1Label
            // 	
            if (m_nAction == 3)
            {
                // Number fields get label and info-button clicks but no Validating handler, so
                // this method attaches no check on what is typed into them.
                this.usrdefnumber1Label.Click += new EventHandler(this.usrdefnumber1Label_Click);
            }
            this.usrdefnumber1InfoLabel.Click += new EventHandler(this.usrdefnumber1InfoLabel_Click);
            // 
            // usrdefnumber2Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefnumber2Label.Click += new EventHandler(this.usrdefnumber2Label_Click);
            }
            this.usrdefnumber2InfoLabel.Click += new EventHandler(this.usrdefnumber2InfoLabel_Click);
            // 
            // usrdefnumber3Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefnumber3Label.Click += new EventHandler(this.usrdefnumber3Label_Click);
            }
            this.usrdefnumber3InfoLabel.Click += new EventHandler(this.usrdefnumber3InfoLabel_Click);
            // 
            // usrdefnumber4Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefnumber4Label.Click += new EventHandler(this.usrdefnumber4Label_Click);
            }
            this.usrdefnumber4InfoLabel.Click += new EventHandler(this.usrdefnumber4InfoLabel_Click);
            // 
            // usrdefnumber5Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefnumber5Label.Click += new EventHandler(this.usrdefnumber5Label_Click);
            }
            this.usrdefnumber5InfoLabel.Click += new EventHandler(this.usrdefnumber5InfoLabel_Click);
            // 
            // usrdefdate1Label
            // 	
            if (m_nAction == 3)
            {
                // Date fields are wired like the number fields: a label click when m_nAction == 3,
                // an info-button click always, and no Validating handler.
                this.usrdefdate1Label.Click += new EventHandler(this.usrdefdate1Label_Click);
            }
            this.usrdefdate1InfoLabel.Click += new EventHandler(this.usrdefdate1InfoLabel_Click);
            // 
            // usrdefdate2Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefdate2Label.Click += new EventHandler(this.usrdefdate2Label_Click);
            }
            this.usrdefdate2InfoLabel.Click += new EventHandler(this.usrdefdate2InfoLabel_Click);
            // 
            // usrdefdate3Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefdate3Label.Click += new EventHandler(this.usrdefdate3Label_Click);
            }
            this.usrdefdate3InfoLabel.Click += new EventHandler(this.usrdefdate3InfoLabel_Click);
            // 
            // usrdefdate4Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefdate4Label.Click += new EventHandler(this.usrdefdate4Label_Click);
            }
            this.usrdefdate4InfoLabel.Click += new EventHandler(this.usrdefdate4InfoLabel_Click);
            // 
            // usrdefdate5Label
            // 	
            if (m_nAction == 3)
            {
                this.usrdefdate5Label.Click += new EventHandler(this.usrdefdate5Label_Click);
            }
            // Final subscription. After this returns, every created control has its handlers
            // attached; only the fixed-field labels and buttons have been placed on pages.
            this.usrdefdate5InfoLabel.Click += new EventHandler(this.usrdefdate5InfoLabel_Click);
        }
        #endregion InitializeControls
    }
}
