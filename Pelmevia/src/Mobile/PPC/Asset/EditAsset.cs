/*
 * Defines part of an asset editing form for Windows CE devices, derived from ScannableBaseForm. It
 * declares the controls for the general, linking, picture, item, custom, dynamic-field and
 * check-out pages, plus the state flags and per-field caches the form keeps. Two public
 * constructors choose the mode: passing an existing WtAsset edits it, and the parameterless one
 * creates an empty WtAsset and marks the action as New. Both call Constructor() first, which
 * adjusts the window, shows a wait cursor and builds the controls. Only after that do they set the
 * picture control's limit from WtPpcUtility.MaxPictures.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
    using Pelmevia;
    using Pelmevia.Mobile;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Web;
    using System.Windows.Forms;

    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.PPC;
    using Pelmevia.Mobile.PPC.Asset.Rules;
    using Pelmevia.Mobile.PPC.Utility;

    using Microsoft.WindowsCE.Forms;

    public partial class EditAsset : ScannableBaseForm
    {
		/// <summary>
		/// Both collections start empty and are untyped, like the other ArrayList fields below, so
		/// whatever is read back from them comes out as object and must be cast by the reader.
		/// </summary>
		private System.Collections.ArrayList m_visible_customControl_name= new System.Collections.ArrayList();
		private System.Collections.Hashtable m_all_customControls= new System.Collections.Hashtable();

        /// <summary>
        /// Holds the view action as an int, cast from Action; the setter stores any int without
        /// checking that it is a defined Action value.
        /// </summary>
        public int ActionRequested
        {
            get { return m_nAction; }
            set { m_nAction = value; }
        }

        /// <summary>
        /// Info buttons for the site, location, item, department, parent, manufacturer and vendor
        /// fields; they have no initializer, so each is null until the form's controls are
        /// assigned.
        /// </summary>
        private Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton DepartmentInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton ParentInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton ManufacturerInfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton VendorInfoLabel;

        /// <summary>
        /// The user-defined fields come in fixed groups of five dates, five numbers and ten texts.
        /// Each field has an info button here, a ClickableLabel and an editor further down, and all
        /// three share the same number suffix.
        /// </summary>
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefdate1InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefdate2InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefdate3InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefdate4InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefdate5InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefnumber1InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefnumber2InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefnumber3InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefnumber4InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdefnumber5InfoLabel;

        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext1InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext2InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext3InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext4InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext5InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext6InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext7InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext8InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext9InfoLabel;
        private Pelmevia.Mobile.CustomControl.ImageButton usrdeftext10InfoLabel;





        /// <summary>
        /// tabControl1 holds the main pages; the item, custom and dynamic-field pages are separate
        /// TabPage fields so they can be handled one by one.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpLinking;
        private System.Windows.Forms.TabPage tabPagePicture;
        private System.Windows.Forms.TabPage tpCustom1;
        private System.Windows.Forms.TabPage tpItem;
        private System.Windows.Forms.TabPage tpCustom2;
        private System.Windows.Forms.TabPage tpCustom3;
        private System.Windows.Forms.TabPage tpDynamicField;

        private Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel ItemLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel SNLabel;
        private System.Windows.Forms.Label AssetLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel DescriptionLabel;
        private System.Windows.Forms.Label lblAssetTag;
        private System.Windows.Forms.Label ClassLabel;
        private System.Windows.Forms.Label CategoryLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel ManufacturerLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel ModelNoLabel;
        private System.Windows.Forms.Label lblContain;
        private Pelmevia.Mobile.CustomControl.ClickableLabel DepartmentLabel;
        private Pelmevia.Mobile.CustomControl.ClickableLabel ParentLabel;

        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefdate1Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefdate2Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefdate3Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefdate4Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefdate5Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefnumber1Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefnumber2Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefnumber3Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefnumber4Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdefnumber5Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext1Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext2Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext3Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext4Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext5Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext6Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext7Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext8Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext9Label;
        private Pelmevia.Mobile.CustomControl.ClickableLabel usrdeftext10Label;


        /// <summary>
        /// DescriptionTextLabel is a TextBox despite its name, and is paired with the
        /// ClickableLabel DescriptionLabel like the other edit boxes here.
        /// </summary>
        private System.Windows.Forms.TextBox AssetEdit;
        private System.Windows.Forms.TextBox DescriptionTextLabel;
        private System.Windows.Forms.TextBox SiteEdit;
        private System.Windows.Forms.TextBox LocationEdit;
        private System.Windows.Forms.TextBox ItemEdit;
        private System.Windows.Forms.TextBox SNEdit;
        private System.Windows.Forms.TextBox DeptEdit;
        private System.Windows.Forms.TextBox ParentEdit;

        private System.Windows.Forms.TextBox usrdeftext1;
        private System.Windows.Forms.TextBox usrdeftext2;
        private System.Windows.Forms.TextBox usrdeftext3;
        private System.Windows.Forms.TextBox usrdeftext4;
        private System.Windows.Forms.TextBox usrdeftext5;
        private System.Windows.Forms.TextBox usrdeftext6;
        private System.Windows.Forms.TextBox usrdeftext7;
        private System.Windows.Forms.TextBox usrdeftext8;
        private System.Windows.Forms.TextBox usrdeftext9;
        private System.Windows.Forms.TextBox usrdeftext10;

        private System.Windows.Forms.TextBox usrdefnumber1;
        private System.Windows.Forms.TextBox usrdefnumber2;
        private System.Windows.Forms.TextBox usrdefnumber3;
        private System.Windows.Forms.TextBox usrdefnumber4;
        private System.Windows.Forms.TextBox usrdefnumber5;

        /// <summary>
        /// Date fields use the custom DateTimePicker from Pelmevia.Mobile.CustomControl rather than
        /// the Windows Forms one. Number fields are plain TextBoxes, so numeric input is still text
        /// at this level.
        /// </summary>
        private Pelmevia.Mobile.CustomControl.DateTimePicker usrdefdate1;         
        private Pelmevia.Mobile.CustomControl.DateTimePicker usrdefdate2;         
        private Pelmevia.Mobile.CustomControl.DateTimePicker usrdefdate3;         
        private Pelmevia.Mobile.CustomControl.DateTimePicker usrdefdate4;
        private Pelmevia.Mobile.CustomControl.DateTimePicker usrdefdate5;
        
        
        private System.Windows.Forms.TextBox CategoryEdit;
        private System.Windows.Forms.TextBox ClassEdit;
        private System.Windows.Forms.TextBox ModelNoEdit;
        private System.Windows.Forms.TextBox ManufacturerEdit;

        private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        private Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        private Pelmevia.Mobile.CustomControl.ImageButton PrintButton;

        private System.Windows.Forms.Button btnUnlink;
        private System.Windows.Forms.Button btnLink;
        private Pelmevia.Mobile.CustomControl.ImageButton DownloadPictureButton;
        private System.Windows.Forms.ListView listviewContains;
        private System.Windows.Forms.ColumnHeader chAssetNo;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.CheckBox chkTransactAsWhole;
        private Pelmevia.Mobile.ImageCapture.CapturePicture ctrlCapPict;
        private System.Windows.Forms.ComboBox cboCondition;
        private Pelmevia.Mobile.CustomControl.ClickableLabel lblCondition;
        private Pelmevia.Mobile.CustomControl.ClickableLabel SupplierLabel;
        private System.Windows.Forms.TextBox SupplierEdit;

        /// <summary>
        /// A second tab control, separate from tabControl1, with a type page and a check-out page.
        /// On that page the lead time and the check-out length are each split into day, hour and
        /// minute text boxes.
        /// </summary>
        private System.Windows.Forms.TabControl tcType;
        private System.Windows.Forms.TabPage tpType;
        private System.Windows.Forms.TabPage tpCheckOut;
        private System.Windows.Forms.Label LeadTimeHourLabel;
        private System.Windows.Forms.TextBox LeadTimeMinuteEdit;
        private System.Windows.Forms.Label LeadTimeMinuteLabel;
        private System.Windows.Forms.TextBox LeadTimeHourEdit;
        private System.Windows.Forms.Label LeadTimeDayLabel;
        private System.Windows.Forms.TextBox LeadTimeDayEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel LeadTimeLabel;
        private System.Windows.Forms.Label CheckOutLengthHourLabel;
        private System.Windows.Forms.TextBox CheckOutLengthMinuteEdit;
        private System.Windows.Forms.Label CheckOutLengthMinuteLabel;
        private System.Windows.Forms.TextBox CheckOutLengthHourEdit;
        private System.Windows.Forms.Label CheckOuLengthDayLabel;
        private System.Windows.Forms.TextBox CheckOutLengthDayEdit;
        private Pelmevia.Mobile.CustomControl.ClickableLabel CheckOutLengthLabel;




        /// <summary>
        /// Rules object of type WtDCFRules from the Asset.Rules namespace; it has no initializer
        /// and is null until assigned.
        /// </summary>
        private Pelmevia.Mobile.PPC.Asset.Rules.WtDCFRules dcfRules;

        //Dynamic Controls
        private System.Windows.Forms.TextBox DynamicText;
        /// <summary>
        /// One control of each kind (text, value picker button, number, date and label) rather than
        /// one per field.
        /// </summary>
        private Pelmevia.Mobile.CustomControl.ImageButton DynamicValues;
        private System.Windows.Forms.TextBox DynamicNumeric;
        private Pelmevia.Mobile.CustomControl.DateTimePicker DynamicDate;
        private Pelmevia.Mobile.CustomControl.ClickableLabel DynamicLabel;
	
		/// <summary>
		/// Asset list, required dynamic fields and global fields each start as an empty untyped
		/// list, so code can add to them without a null check.
		/// </summary>
		private ArrayList m_AssetLists = new ArrayList();
	    private ArrayList m_RequiredDynamicFields = new ArrayList();
        private ArrayList m_GlobalFields = new ArrayList();

        //ISSUE-IP-000199 Dynamic Enchancement Asset and WO
        private ArrayList pinnedDCF = new ArrayList();
        /// <summary>
        /// Start as empty strings rather than null, so comparing or concatenating them needs no
        /// null check.
        /// </summary>
        private string m_ParentAsset = "";
        private string m_OriginalItem = "";
        //

        #region private member variable
        private bool m_bDynamicValuesLoaded = false;
        /// <summary>
        /// Unlike the other ArrayList fields this one has no initializer and stays null until
        /// assigned; m_bDynamicValuesLoaded starting at false marks that state at construction.
        /// </summary>
        private ArrayList m_alDynamicValues;
        private bool bInfoClicked = false;
        DataValid m_DataValid; // object to store the validation messages

        Pelmevia.Generated.WtAsset m_asset; // Asset Datum Object

        /// <summary>
        /// Backing field for ActionRequested. Both constructors in this file set it, to Action.Edit
        /// or Action.New, so a form built through them does not keep the default of 0.
        /// </summary>
        int m_nAction;

        // State variables
        bool m_bDirty = false;
        bool m_bLoading = false; // flag to indicate data is carried over from previous frame


        // Used to detect duplicate SN
        bool m_bDuplicateSN;

		/// <summary>
		/// Starts false, like the other state flags here.
		/// </summary>
		bool m_bButtonClicked = false;

		// Variables to keep track if the text box values equal default and no extra set. If both conditions
		// are true then we will populate with the single value. If either false we don't
		bool m_bUsrdefText1NotExtra = false;
		/// <summary>
		/// The flags, default values, loaded flags and value lists below form parallel sets indexed
		/// 1 to 10, one entry per usrdeftext box. Changing one field's handling means keeping the
		/// matching entries of all four sets in step.
		/// </summary>
		bool m_bUsrdefText2NotExtra = false;
		bool m_bUsrdefText3NotExtra = false;
		bool m_bUsrdefText4NotExtra = false;
		bool m_bUsrdefText5NotExtra = false;
		bool m_bUsrdefText6NotExtra = false;
		bool m_bUsrdefText7NotExtra = false;
		bool m_bUsrdefText8NotExtra = false;
		bool m_bUsrdefText9NotExtra = false;
		bool m_bUsrdefText10NotExtra= false;

		/// <summary>
		/// Each default starts as an empty string rather than null.
		/// </summary>
		string m_sUsrdefText1DefaultValue = "";
        string m_sUsrdefText2DefaultValue = "";
		string m_sUsrdefText3DefaultValue = "";
		string m_sUsrdefText4DefaultValue = "";
		string m_sUsrdefText5DefaultValue = "";
		string m_sUsrdefText6DefaultValue = "";
		string m_sUsrdefText7DefaultValue = "";
		string m_sUsrdefText8DefaultValue = "";
		string m_sUsrdefText9DefaultValue = "";
		string m_sUsrdefText10DefaultValue= "";
	
		/// <summary>
		/// False at construction, so no text field's value list counts as loaded until it is set.
		/// </summary>
		bool m_bUsrdefText1ValuesLoaded = false;
		bool m_bUsrdefText2ValuesLoaded = false;
        bool m_bUsrdefText3ValuesLoaded = false;
		bool m_bUsrdefText4ValuesLoaded = false;
		bool m_bUsrdefText5ValuesLoaded = false;
        bool m_bUsrdefText6ValuesLoaded = false;
		bool m_bUsrdefText7ValuesLoaded = false;
		bool m_bUsrdefText8ValuesLoaded = false;
		bool m_bUsrdefText9ValuesLoaded = false;
		bool m_bUsrdefText10ValuesLoaded = false;

        /// <summary>
        /// Has no initializer, so it starts at the bool default of false.
        /// </summary>
        bool bOnItemEditLostFocusHandleChange;

		/// <summary>
		/// One list per user-defined text field, each created empty so adding needs no null check.
		/// </summary>
		ArrayList m_alUserdefText1Values = new ArrayList();
        ArrayList m_alUserdefText2Values = new ArrayList();
		ArrayList m_alUserdefText3Values = new ArrayList();
		ArrayList m_alUserdefText4Values = new ArrayList();
		ArrayList m_alUserdefText5Values = new ArrayList();
		ArrayList m_alUserdefText6Values = new ArrayList();
		ArrayList m_alUserdefText7Values = new ArrayList();
		ArrayList m_alUserdefText8Values = new ArrayList();
		ArrayList m_alUserdefText9Values = new ArrayList();
		ArrayList m_alUserdefText10Values = new ArrayList();

        /// <summary>
        /// Keyed by int with untyped values, so a caller must cast what it reads back; a lookup
        /// with a missing key throws KeyNotFoundException unless TryGetValue or ContainsKey is
        /// used.
        /// </summary>
        Dictionary<int, object> globalValues = new Dictionary<int, object>();

        #endregion


        #region public method
        /// <summary>
        /// Edit mode. The asset is stored only after Constructor() returns, so nothing that runs
        /// while the controls are built can see it. A null argument is stored as is.
        /// </summary>
        public EditAsset(Pelmevia.Generated.WtAsset asset)
        {
            Constructor();

            m_asset = asset;
            m_nAction = (int)Action.Edit;

            // ctrlCapPict has no field initializer, so this line must stay after Constructor();
            // run earlier, it would dereference null.
            ctrlCapPict.MaxPics = WtPpcUtility.MaxPictures;
        }

        /// <summary>
        /// New mode: gives the form a freshly created WtAsset so later code always finds m_asset
        /// set, and records Action.New as the requested action.
        /// </summary>
        public EditAsset()
        {
            Constructor();

            m_asset = new Pelmevia.Generated.WtAsset();
            m_nAction = (int)Action.New;

            ctrlCapPict.MaxPics = WtPpcUtility.MaxPictures;
        }

        /// <summary>
        /// Setup shared by both constructors. It must run before either constructor touches a
        /// control field, because those fields have no initializers.
        /// </summary>
        private void Constructor()
        {
            // The form is maximized only on the generic Windows CE platform; on other platforms
            // the window state is left as it is.
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            // Showing the wait cursor before building the controls keeps it visible while they are
            // created. This method does not restore the default cursor.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion
    }
}
