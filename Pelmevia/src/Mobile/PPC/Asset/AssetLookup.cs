/*
 * Shows the details of one asset on a Windows CE device and lets the user start a transaction on
 * it. On load, the form sets its localized text and builds a transaction pop-up menu from the
 * logged-on user's permissions. It then fills a two-column list view from the asset object and
 * from two queries on the shared connection WtPpcUtility.cn. Menu items are kept in step with a
 * parallel list of form types, so a click is resolved by the item's position in the menu. Each
 * transaction opens a modal form for the asset, disposes it and then closes this lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using System.Data.SqlServerCe;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Asset
{
  /// <summary>
  /// One instance holds one asset, given at construction. Everything it displays comes from that
  /// asset, from rows keyed by its AssetId and ItemId, and from label rows for form ids 10200 and
  /// 10202.
  /// </summary>
  public class AssetLookup : ScannableBaseForm
  {
      
      /// <summary>
      /// The asset being shown. Every Trans method checks it for null, and RefreshAsset sets it to
      /// null when the record cannot be retrieved or the read throws.
      /// </summary>
      private WtAsset m_asset;
      /// <summary>
      /// Holds one WtFormType per context menu item, in the order the items were added, so entry n
      /// describes menu item n. It must be cleared and refilled together with the menu.
      /// </summary>
      private ArrayList m_alListItem;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Two columns, field label and value. Its column headers carry the asset tag label and the
      /// tag itself.
      /// </summary>
      private ListView lvAssetFields;
      private ImageButton btnClose;
      /// <summary>
      /// Opens the transaction pop-up menu. It has no ContextMenu until SetupPickTransactionMenu
      /// has run from the Load handler.
      /// </summary>
      private ImageButton btnSelectTransaction;
      
      /// <summary>
      /// InitializeComponent must run first so the controls exist before anything touches them. The
      /// asset is only stored here; nothing is queried until the Load event.
      /// </summary>
      public AssetLookup(WtAsset asset)
      {
          //
          // Required for Windows Form Designer support
          //
          InitializeComponent();
          m_asset = asset;
          m_alListItem = new ArrayList();
      }
      
       /// <summary>
       /// Runs when the form loads. The menu and button images are set before LoadAssetDetails,
       /// which catches its own errors, so the buttons are in place even if the asset details
       /// cannot be read.
       /// </summary>
       private void AssetLookup_Load(object sender, EventArgs e)
       {
           WtMobileUtility.InitializeForm(this);
           LoadLanguageStrings();
           SetupPickTransactionMenu();
           
           btnClose.Image = WtImage.Cancel;
           btnSelectTransaction.Image = WtImage.PerformTransaction;

           LoadAssetDetails();
       }

       private void LoadLanguageStrings()
       {
           // Replaces the title assigned in InitializeComponent with the localized one.
           this.Text = WtLanguageStrings.ASSET_LOOKUP_TITLE;
           btnClose.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
       }

       #region Transaction menu

       /// <summary>
       /// Builds the menu from the permission flags of WtPpcUtility.UserLoggedOn, so each user sees
       /// only the transactions they are allowed. Item texts come from the label table under form
       /// id 10200, with a built-in fallback string supplied through GetLabel. The first item is
       /// always present: users who may edit get edit asset, others get view asset. Example: a user
       /// allowed only to move and check in gets three items, and m_alListItem holds Edit, Move,
       /// Checkin.
       /// </summary>
       private void SetupPickTransactionMenu()
       {
           ContextMenu ctxMenu = new ContextMenu();
           // One WtLabel is reused for every item. GetLabel changes its Field before each lookup,
           // and the form_id and field key fields identify the row.
           WtLabel dbLabel = new WtLabel ();
           dbLabel.AddKeyField ("form_id");
           dbLabel.FormId = 10200;
           dbLabel.AddKeyField ("field");

           // Emptied so the parallel list starts in step with the new, empty menu.
           m_alListItem.Clear();
           MenuItem mnuItem;
           if (WtPpcUtility.UserLoggedOn.CanEditAsset)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "edit asset", WtLanguageStrings.MOBILEASSET_PPC_MAIN_EDIT_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               // Added right after its menu item, so both lists keep the same length and order.
               m_alListItem.Add(WtFormType.Edit);
           }
           else
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "view asset", WtLanguageStrings.MOBILEASSET_PPC_MAIN_VIEW_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               // The view item uses the same form type as edit, so both lead to TransEdit and the
               // EditAsset form.
               m_alListItem.Add(WtFormType.Edit);
           }
           if (WtPpcUtility.UserLoggedOn.CanMove)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "move", WtLanguageStrings.MOBILEASSET_PPC_MAIN_MOVE_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               m_alListItem.Add(WtFormType.Move);
           }
           if (WtPpcUtility.UserLoggedOn.CanCheckOut)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "check-out", WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKOUT_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               m_alListItem.Add(WtFormType.Checkout);
           }
           if (WtPpcUtility.UserLoggedOn.CanCheckIn)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "check-in", WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKIN_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               m_alListItem.Add(WtFormType.Checkin);
           }
           if (WtPpcUtility.UserLoggedOn.CanDispose)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "dispose", WtLanguageStrings.MOBILEASSET_PPC_MAIN_DISPOSE_ASSET);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               m_alListItem.Add(WtFormType.Dispose);
           }
           if (WtPpcUtility.UserLoggedOn.CanMaintenance)
           {
               mnuItem = new MenuItem();
               mnuItem.Text = GetLabel(dbLabel, "maintenance", WtLanguageStrings.MOBILEASSET_PPC_MAIN_MAINTENANCE);
               mnuItem.Click += new EventHandler(menuItem_Click);
               ctxMenu.MenuItems.Add(mnuItem);
               m_alListItem.Add(WtFormType.Maint);
           }
           
           // Each call adds another Click handler, so this method runs only once, from the Load
           // handler.
           btnSelectTransaction.ContextMenu = ctxMenu;
           btnSelectTransaction.Click += new EventHandler(btnSelectTransaction_Click);
       }


       private void btnSelectTransaction_Click(object sender, EventArgs e)
       {
           // The menu opens at the right edge of the button, two pixels in, level with its top.
           // The point is in the form's coordinates, so the menu is shown relative to the form.
           Point pt = new Point(btnSelectTransaction.Right - 2, btnSelectTransaction.Top);
           btnSelectTransaction.ContextMenu.Show(this, pt);
       }

       /// <summary>
       /// Finds the clicked item's position in the context menu and reads the matching form type
       /// from m_alListItem. This depends on both lists being filled in the same order. Example:
       /// with items Edit, Move, Checkin, clicking the third gives n = 2 and calls TransCheckIn.
       /// Any exception, including a failed index or cast, is only logged and is not shown to the
       /// user.
       /// </summary>
       void menuItem_Click(object sender, EventArgs e)
       {
           try
           {
               int n = btnSelectTransaction.ContextMenu.MenuItems.IndexOf((MenuItem)sender);
               WtFormType formType = (WtFormType)m_alListItem[n];
               switch (formType)
               {
                   case WtFormType.Edit:
                       TransEdit();
                       break;
                   case WtFormType.Move:
                       TransMove();
                       break;
                   case WtFormType.Checkout:
                       TransCheckOut();
                       break;
                   case WtFormType.Checkin:
                       TransCheckIn();
                       break;
                   case WtFormType.Dispose:
                       TransDispose();
                       break;
                   case WtFormType.Maint:
                       TransMaint();
                       break;
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.menuItem_Click(): "+ex.ToString());
           }
       }

       #endregion Transaction menu

       /// <summary>
       /// Fills the list view in a fixed order: general fields, a blank spacer, a black item
       /// header, the item fields, then the asset custom fields and the dynamic fields. Values come
       /// partly from m_asset and partly from a join query keyed by asset_id. Nothing happens if
       /// m_asset is null. The list is cleared only when exactly one row comes back, so zero or
       /// several rows leave earlier content in place. Exceptions are logged and shown in a message
       /// box.
       /// </summary>
       private void LoadAssetDetails()
       {
           try
           {
               // pocket pc cursor
               Cursor.Current = Cursors.WaitCursor;
               Cursor.Show();
               
               if (m_asset != null)
               {
                   WtSqlSelect sel = new WtSqlSelect ();
                   // The inner joins require the asset to have an item and a location with a site.
                   // Manufacturer, supplier and condition are outer joined, so a missing one does
                   // not drop the row.
                   sel.AddFromTable ("assets a INNER JOIN items i ON i.item_id = a.item_id INNER JOIN locations l ON l.location_id = a.location_id INNER JOIN sites si ON si.site_id = l.site_id LEFT OUTER JOIN manufacturers m ON a.manufacturer_id = m.manufacturer_id LEFT OUTER JOIN suppliers s ON a.supplier_id = s.supplier_id LEFT OUTER JOIN condition c ON a.condition_id = c.condition_id");
                   sel.AddSelectColumn ("i.item_number");
                   sel.AddSelectColumn ("i.class");
                   sel.AddSelectColumn ("i.category");
                   sel.AddSelectColumn ("si.site_name");
                   sel.AddSelectColumn ("l.location_code");
                   sel.AddSelectColumn ("m.manufacturer_name");
                   sel.AddSelectColumn ("s.supplier_name");
                   // Aliased so the condition text is read by the name condition_desc below.
                   sel.AddSelectColumn ("c.description as condition_desc");
                   sel.AddWhereCriteria ("a.asset_id", "=", m_asset.AssetId);
                   WtSqlResults results = sel.ExecuteSql (WtPpcUtility.cn, null);

                   if (results.RowCount == 1)
                   {
                       lvAssetFields.Items.Clear();
                       lvAssetFields.Columns.Clear();

                       // Labels for the details use form id 10202, separate from the menu labels
                       // under 10200.
                       WtLabel dbLabel = new WtLabel ();
                       dbLabel.AddKeyField ("form_id");
                       dbLabel.FormId = 10202;
                      dbLabel.AddKeyField("field");
                      // The first column takes two fifths of the list width, with a floor of 100
                      // pixels, and the second takes three fifths. Example: at the designed width
                      // of 220, 220 / 5 = 44, so the first column gets 88, raised to 100, and the
                      // second gets 132.
                      int nColumnWidth = (lvAssetFields.Width / 5) * 2;
                      if (nColumnWidth < 100) nColumnWidth = 100;
                      
                      lvAssetFields.Columns.Add(GetLabel(dbLabel, "asset_tag", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ASSET), nColumnWidth, HorizontalAlignment.Left);
                       // The asset tag value is shown as the second column's header rather than as
                       // a row.
                       lvAssetFields.Columns.Add(m_asset.AssetTag, (lvAssetFields.Width/5)*3, HorizontalAlignment.Left);

                       AddItemToListView(GetLabel(dbLabel, "description", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC), m_asset.AssetDescription, false);
                       AddItemToListView(GetLabel(dbLabel, "serial_number", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SERIAL_NO), m_asset.SerialNumber, false);
                       AddItemToListView(GetLabel(dbLabel, "site_name", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SITE), results.GetValueAsString("site_name"), false);
                       AddItemToListView(GetLabel(dbLabel, "location", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION), results.GetValueAsString("location_code"), false);
                       AddItemToListView(GetLabel(dbLabel, "department", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_DEPARTMENT), m_asset.Department, false);
                       AddItemToListView(GetLabel(dbLabel, "condition", WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION), results.GetValueAsString("condition_desc"), false);
                       // A row of single spaces acts as a blank separator between sections.
                       AddItemToListView(" ", " ", false);

                       // Passing true draws this row in black, marking the start of the item
                       // fields.
                       AddItemToListView(GetLabel(dbLabel, "item_number", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ITEM), results.GetValueAsString("item_number"), true);

                       AddItemToListView(GetLabel(dbLabel, "class_name", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CLASS), results.GetValueAsString("class"), false);
                       AddItemToListView(GetLabel(dbLabel, "category", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CATEGORY), results.GetValueAsString("category"), false);
                       AddItemToListView(GetLabel(dbLabel, "manufacturer", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MFG), results.GetValueAsString("manufacturer_name"), false);
                       AddItemToListView(GetLabel(dbLabel, "model", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MODEL_NO), m_asset.Model, false);
                       AddItemToListView(GetLabel(dbLabel, "supplier_number", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER), results.GetValueAsString("supplier_name"), false);
                       // Check-out duration and lead time are minute counts, shown as days, hours
                       // and minutes.
                       AddItemToListView(GetLabel(dbLabel, "checkout_duration", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CHECK_OUT_LENGTH), FormatCheckOutLength(m_asset.CheckOutDuration), false);
                       AddItemToListView(GetLabel(dbLabel, "lead_time", WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LEAD_TIME), FormatCheckOutLength(m_asset.LeadTime), false);
                       
                       // add the custom fields
                       AddVisibleCustomFields(dbLabel);
                     
                       // Reads the dynamic field values for this asset. Rows must match the
                       // asset's item and the asset itself, the two criteria with a column name as
                       // the value link the three tables on DCF_id, and position sets the display
                       // order.
                       WtSqlSelect sel2 = new WtSqlSelect ();
                       sel2.AddSelectColumn ("label");
                       sel2.AddSelectColumn ("data_type");
                       sel2.AddSelectColumn ("DCF_number_value");
                       sel2.AddSelectColumn ("DCF_text_value");
                       sel2.AddSelectColumn ("DCF_date_value");
                       sel2.AddSelectColumn ("position");
                       sel2.AddFromTable ("DCF_item");
                       sel2.AddFromTable ("DCF_value");
                       sel2.AddFromTable ("custom_field_setting");
                       sel2.AddWhereCriteria ("item_id", "=", m_asset.ItemId);
                       sel2.AddWhereCriteria ("DCF_value.DCF_id", "=", "DCF_item.DCF_id", false);
                       sel2.AddWhereCriteria ("custom_field_setting.DCF_id", "=", "DCF_item.DCF_id", false);
                       sel2.AddWhereCriteria ("asset_id", "=", m_asset.AssetId);
                       sel2.SetOrderBy ("position");
                       WtSqlResults results2 = sel2.ExecuteSql (WtPpcUtility.cn, null);
                       // The spacer and dynamic fields header are added only when at least one
                       // dynamic value exists.
                       if (results2.RowCount > 0)
                       {
                           AddItemToListView(" ", " ", false);
                           AddItemToListView(WtLanguageStrings.ASSET_LOOKUP_HEADER_DYNAMIC_FIELDS, " ", true);
                       }
                       for (int i = 0; i < results2.RowCount; ++i)
                       {
                           // add to the result
                           switch (results2.GetValueAsInt("data_type", i))
                           {
                               case 1:
                                   // text data type
                                   AddItemToListView(results2.GetValueAsString ("label", i), results2.GetValueAsString ("DCF_text_value", i), false);
                                   break;
                               // Decimal.Round uses banker's rounding, so 2.345 with two decimal
                               // places becomes 2.34 and 2.355 becomes 2.36.
                               case 2:
                                   // number
                                   AddItemToListView(results2.GetValueAsString ("label", i), Decimal.Round(results2.GetValueAsDecimal ("DCF_number_value", i), WtPpcUtility.DecimalPlaces).ToString(), false);
                                   break;

                               // A date equal to DateTime.MinValue counts as unset and shows as an
                               // empty cell. Other dates use the device's short date format.
                               case 3:
                                   // date
                                   AddItemToListView(results2.GetValueAsString ("label", i), results2.GetValueAsDateTime ("DCF_date_value", i) > DateTime.MinValue ? results2.GetValueAsDateTime ("DCF_date_value", i).ToShortDateString() : "", false);
                                   break;
                           }
                       }
                   }
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.LoadAssetDetails() : " + ex.ToString());
            MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_LOADING_ASSET + ex.Message, this.Text);
           }
           
           // Placed after the try and catch, so the wait cursor is removed both after success and
           // after a caught error.
           Cursor.Current = Cursors.Default;
           Cursor.Hide();
       }

       /// <summary>
       /// Adds the asset's fixed custom fields that custom_field_setting marks visible for table
       /// assets with control Label. The spacer and Custom fields header are added whenever any
       /// setting row exists, even if none of them is visible. Fields are checked by exact name in
       /// a fixed order of ten texts, five numbers and five dates, whatever the order of the rows.
       /// </summary>
       private void AddVisibleCustomFields(WtLabel dbLabel)
       {
           WtSqlSelect sel = new WtSqlSelect ();
           sel.AddFromTable ("custom_field_setting");
           sel.AddSelectColumn ("field_name");
           sel.AddSelectColumn ("visible");
           sel.AddWhereCriteria ("table_name", "=", "assets");
           sel.AddWhereCriteria ("control", "=", "Label");
           WtSqlResults results = sel.ExecuteSql (WtPpcUtility.cn, null);
           if (results.RowCount > 0)
           {
               List<string> listVisible = new List<string>();
               for (int i = 0; i < results.RowCount; ++i)
               {
                   // Only fields whose visible text converts to true are listed. A field with no
                   // settings row never appears.
                   if (WtMobileUtility.ConvertToBoolean(results.GetValueAsString("visible", i)))
                       listVisible.Add(results.GetValueAsString("field_name", i));
               }
               AddItemToListView(" ", " ", false);
               AddItemToListView(WtLanguageStrings.ASSET_LOOKUP_HEADER_CUSTOM_FIELDS, " ", true);
               if (listVisible.Contains("usrdeftext1"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext1", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_1), m_asset.Usrdeftext1, false);
               }
               if (listVisible.Contains("usrdeftext2"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext2", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_2), m_asset.Usrdeftext2, false);
               }
               if (listVisible.Contains("usrdeftext3"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext3", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_3), m_asset.Usrdeftext3, false);
               }
               if (listVisible.Contains("usrdeftext4"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext4", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_4), m_asset.Usrdeftext4, false);
               }
               if (listVisible.Contains("usrdeftext5"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext5", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_5), m_asset.Usrdeftext5, false);
               }
               if (listVisible.Contains("usrdeftext6"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext6", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_6), m_asset.Usrdeftext6, false);
               }
               if (listVisible.Contains("usrdeftext7"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext7", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_7), m_asset.Usrdeftext7, false);
               }
               if (listVisible.Contains("usrdeftext8"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext8", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_8), m_asset.Usrdeftext8, false);
               }
               if (listVisible.Contains("usrdeftext9"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext9", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_9), m_asset.Usrdeftext9, false);
               }
               if (listVisible.Contains("usrdeftext10"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdeftext10", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_10), m_asset.Usrdeftext10, false);
               }

               // Numbers are rounded to WtPpcUtility.DecimalPlaces before display, the same rule
               // used for dynamic number fields.
               if (listVisible.Contains("usrdefnumber1"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefnumber1", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_1), Decimal.Round(m_asset.Usrdefnumber1, WtPpcUtility.DecimalPlaces).ToString(), false);
               }
               if (listVisible.Contains("usrdefnumber2"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefnumber2", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_2), Decimal.Round(m_asset.Usrdefnumber2, WtPpcUtility.DecimalPlaces).ToString(), false);
               }
               if (listVisible.Contains("usrdefnumber3"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefnumber3", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_3), Decimal.Round(m_asset.Usrdefnumber3, WtPpcUtility.DecimalPlaces).ToString(), false);
               }
               if (listVisible.Contains("usrdefnumber4"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefnumber4", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_4), Decimal.Round(m_asset.Usrdefnumber4, WtPpcUtility.DecimalPlaces).ToString(), false);
               }
               if (listVisible.Contains("usrdefnumber5"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefnumber5", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_5), Decimal.Round(m_asset.Usrdefnumber5, WtPpcUtility.DecimalPlaces).ToString(), false);
               }

               // DateTime.MinValue means no date and shows as an empty cell.
               if (listVisible.Contains("usrdefdate1"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefdate1", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_1), m_asset.Usrdefdate1 > DateTime.MinValue ? m_asset.Usrdefdate1.ToShortDateString() : "", false);
               }
               if (listVisible.Contains("usrdefdate2"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefdate2", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_2), m_asset.Usrdefdate2 > DateTime.MinValue ? m_asset.Usrdefdate2.ToShortDateString() : "", false);
               }
               if (listVisible.Contains("usrdefdate3"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefdate3", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_3), m_asset.Usrdefdate3 > DateTime.MinValue ? m_asset.Usrdefdate3.ToShortDateString() : "", false);
               }
               if (listVisible.Contains("usrdefdate4"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefdate4", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_4), m_asset.Usrdefdate4 > DateTime.MinValue ? m_asset.Usrdefdate4.ToShortDateString() : "", false);
               }
               if (listVisible.Contains("usrdefdate5"))
               {
                   AddItemToListView(GetLabel(dbLabel, "usrdefdate5", WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_5), m_asset.Usrdefdate5 > DateTime.MinValue ? m_asset.Usrdefdate5.ToShortDateString() : "", false);
               }
           }
       }

       /// <summary>
       /// Looks up a localized label by field name under the form id already set on dbLabel. It
       /// returns sDefaultLabel when no row is found or the lookup throws. It changes
       /// dbLabel.Field, so the caller's WtLabel is left pointing at the last field asked for.
       /// </summary>
       private string GetLabel(WtLabel dbLabel, string sDbField, string sDefaultLabel)
       {
           try
           {
               dbLabel.Field = sDbField;
               // no need to throw a retrieve error, so if the record is not found
               //    then the run time will use the given default label
               dbLabel.ShouldThrowRetrieveError = false;
               if (dbLabel.Retrieve(WtPpcUtility.cn, null))
                   return dbLabel.Label;
               return sDefaultLabel;
           }
           catch (Exception)
           {
               return sDefaultLabel;
           }
       }
        
       /// <summary>
       /// Splits a minute count into whole days, hours and minutes, writing only the parts above
       /// zero, singular for 1 and plural above. Example: 1565 gives 1565 / 1440 = 1 day, 125 / 60
       /// = 2 hours and 125 - 120 = 5 minutes. The result is 1 with DAY, 2 with HOURS and 5 with
       /// MINUTES. Zero gives an empty string, and so does -5, because no part is above zero.
       /// </summary>
       private string FormatCheckOutLength(int nMinutes)
       {
           int nDays = nMinutes / (60*24);
           int nHours = (nMinutes - nDays*24*60) / 60;
           int nMinutes2 = nMinutes - (nDays * 24 * 60)-(nHours*60);

           string sReturnValue = "";
           if (nDays > 1)
               sReturnValue += nDays + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_DAYS;
           else if (nDays == 1)
               sReturnValue += "1" + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_DAY;
           
           if (nHours > 1)
               sReturnValue += nHours + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_HOURS;
           else if (nHours == 1)
               sReturnValue += "1" + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_HOUR;

           if (nMinutes2 > 1)
               sReturnValue += nMinutes2 + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_MINUTES;
           else if (nMinutes2 == 1)
               sReturnValue += "1" + WtLanguageStrings.MOBILEASSET_PPC_LOOKUP_MINUTE;

           return sReturnValue;
       }

       /// <summary>
       /// Appends one row with the field name in the first column and the value in the second.
       /// Header rows are black; all others are dark gray.
       /// </summary>
       private void AddItemToListView(string sFieldName, string sValue, bool bIsHeader)
       {
           string[] sa = new string[] { sFieldName, sValue };
           Color color = Color.DarkGray;
           if (bIsHeader)
               color = Color.Black;
           ListViewItem lvi = new ListViewItem(sa);
           lvi.ForeColor = color;
           lvAssetFields.Items.Add(lvi);
       }

       private void btnClose_Click(object sender, EventArgs e)
       {
           this.Close();
       }

       /// <summary>
       /// Reloads the asset by id into a fresh WtAsset keyed on asset_id. If Retrieve returns false
       /// or the read throws, m_asset becomes null, and the Trans methods then do nothing.
       /// </summary>
       private void RefreshAsset()
       {
           try
           {
               int nAssetId = this.m_asset.AssetId;
               this.m_asset = new WtAsset ();
               m_asset.AddKeyField ("asset_id");
               m_asset.AssetId = nAssetId;
               if (!m_asset.Retrieve(WtPpcUtility.cn, null))
               {   
                   // asset was deleted
                   m_asset = null;
               }
           }
           catch (Exception ex)
           {
               MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_RETRIEVE, this.Text);
               PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.RefreshAsset(): " + ex.ToString());
               m_asset = null;
           }
       }

       /// <summary>
       /// transaction Edit menu
       /// </summary>
       private void TransEdit()
       {
           try
           {
               // Edit is the one transaction that receives the asset object itself rather than its
               // tag.
               if (m_asset != null)
               {
                   EditAsset editFrm = new EditAsset(m_asset);
                   editFrm.ShowDialog();
                   editFrm.Dispose();

                   // The lookup closes as soon as the modal dialog returns, whatever the user did
                   // in it.
                   this.Close();
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransEdit(): "+ex.ToString());
            // Errors are logged in full and also reported to the user through HandleException with
            // the localized error title.
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

       /// <summary>
       /// Transaction Move
       /// </summary>
       private void TransMove()
       {
           try
           {
               if (m_asset != null)
               {
                   Cursor.Current = Cursors.WaitCursor;
                   Cursor.Show();
                   // Move, like the transactions below it, receives only the asset tag, not the
                   // asset object.
                   MoveAsset moveAssetFrm = new MoveAsset(m_asset.AssetTag);
                   moveAssetFrm.ShowDialog();
                   moveAssetFrm.Dispose();

                   this.Close();
               }
           }
           catch (Exception ex)
           {
               PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransMove(): " + ex.ToString());
               WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

       /// <summary>
       /// Transaction check out
       /// </summary>
       private void TransCheckOut()
       {
           try
           {
               if (m_asset != null)
               {
                   Cursor.Current = Cursors.WaitCursor;
                   Cursor.Show();
                   CheckOut checkOutFrm = new CheckOut(m_asset.AssetTag);
                   // Quick mode is chosen only when the configured check-out type is not exactly
                   // Advanced and RequireSignature is not exactly yes. Equals is case-sensitive
                   // here, so Basic with no gives Quick, and any type with yes does not.
                   if (!WtConfigData.CheckoutType.Equals("Advanced") && !WtPpcUtility.RequireSignature.Equals("yes"))
                       checkOutFrm.Quick = true;
                   else
                       checkOutFrm.Quick = false;

                   checkOutFrm.ShowDialog();
                   checkOutFrm.Dispose();

                   this.Close();
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransCheckOut(): "+ex.ToString());
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

       /// <summary>
       /// Transaction check in
       /// </summary>
       private void TransCheckIn()
       {
           try
           {
               if (m_asset != null)
               {
                   Cursor.Current = Cursors.WaitCursor;
                   Cursor.Show();
                   CheckIn checkInFrm = new CheckIn(m_asset.AssetTag);
                   // Same rule as check-out, but driven by the configured check-in type.
                   if(!WtConfigData.CheckinType.Equals("Advanced") && !WtPpcUtility.RequireSignature.Equals("yes"))
                       checkInFrm.Quick = true;
                   else
                       checkInFrm.Quick = false;
                   
                   checkInFrm.ShowDialog();
                   checkInFrm.Dispose();

                   this.Close();
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransCheckIn(): "+ex.ToString());
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

       /// <summary>
       /// Transaction dispose
       /// </summary>
       private void TransDispose()
       {
           try
           {
               if (m_asset != null)
               {
                   Cursor.Current = Cursors.WaitCursor;
                   Cursor.Show();
                   // The dispose form receives the asset tag, and the lookup closes after it
                   // returns.
                   DisposeAsset disposeAssetFrm = new DisposeAsset(m_asset.AssetTag);
                   disposeAssetFrm.ShowDialog();
                   disposeAssetFrm.Dispose();

                   this.Close();
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransDispose(): "+ex.ToString());
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

       /// <summary>
       /// Transaction maintenance
       /// </summary>
       private void TransMaint()
       {
           try
           {
               if (m_asset != null)
               {
                   Cursor.Current = Cursors.WaitCursor;
                   Cursor.Show();
                   // The maintenance form receives the asset tag, and the lookup closes after it
                   // returns.
                   Maint b = new Maint(m_asset.AssetTag);
                   b.ShowDialog();
                   b.Dispose();

                   this.Close();
               }
           }
           catch (Exception ex)
           {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "AssetLookup.TransMaint(): "+ex.ToString());
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_ERROR+ ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
           }
       }

		#region Component designer generated code
      
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The designer components are released only on explicit disposal; the finalizer path goes
         // straight to the base class.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
		#endregion
      
      /// <summary>
      /// Lays out a 234 by 295 client area. The list fills the top and stretches with the form, and
      /// the two 32 by 24 buttons stay anchored to the bottom corners. The title set here is
      /// replaced in LoadLanguageStrings. btnSelectTransaction gets its Click handler later, in
      /// SetupPickTransactionMenu. On the generic Windows CE platform the form opens maximized.
      /// </summary>
      private void InitializeComponent()
      {
          this.lvAssetFields = new System.Windows.Forms.ListView();
          this.btnClose = new Pelmevia.Mobile.CustomControl.ImageButton();
          this.btnSelectTransaction = new Pelmevia.Mobile.CustomControl.ImageButton();
          this.SuspendLayout();
          // 
          // lvAssetFields
          // 
          this.lvAssetFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right));
          this.lvAssetFields.Location = new System.Drawing.Point(6, 8);
          this.lvAssetFields.Name = "lvAssetFields";
          this.lvAssetFields.Size = new System.Drawing.Size(220, 254);
          this.lvAssetFields.TabIndex = 3;
          this.lvAssetFields.View = System.Windows.Forms.View.Details;
          // 
          // btnClose
          // 
          this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
          this.btnClose.Location = new System.Drawing.Point(200, 265);
          this.btnClose.Name = "btnClose";
          this.btnClose.Size = new System.Drawing.Size(32, 24);
          this.btnClose.TabIndex = 4;
          this.btnClose.Text = "**Close";
          this.btnClose.ToolTip = "";
          this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
          // 
          // btnSelectTransaction
          // 
          this.btnSelectTransaction.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
          this.btnSelectTransaction.Location = new System.Drawing.Point(2, 265);
          this.btnSelectTransaction.Name = "btnSelectTransaction";
          this.btnSelectTransaction.Size = new System.Drawing.Size(32, 24);
          this.btnSelectTransaction.TabIndex = 4;
          // 
          // AssetLookup
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
          this.AutoScroll = true;
          this.BackColor = System.Drawing.Color.WhiteSmoke;
          this.ClientSize = new System.Drawing.Size(234, 295);
          this.Controls.Add(this.btnClose);
          this.Controls.Add(this.btnSelectTransaction);
          this.Controls.Add(this.lvAssetFields);
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
              this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
          this.Name = "AssetLookup";
          this.Text = "**Asset Lookup";
          this.Load += new System.EventHandler(this.AssetLookup_Load);
          this.ResumeLayout(false);

      }
  }

}
