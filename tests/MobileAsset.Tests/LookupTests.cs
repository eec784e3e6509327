/*
 * Covers finding assets by tag or serial, the detail and picker screens shown for the results, and
 * the site picker's user filtering. It also covers creating customers and items with the ids and
 * sync flags the asserts check, and the transaction menu's rights check. Each test gets a fresh
 * database, seeded as the class summary describes, plus a maker, a supplier, a condition, an item,
 * a visible custom text field and one DCF field with a value for A1. Forms are opened through
 * Open, which shows them and keeps them for Dispose. Their controls are fetched by name with
 * Control and flattened to strings with Rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// Looking up an asset (WtAssetRules.GetAssetOrSerial, then AssetLookup or SearchForm as the
    /// main screen joins them), the pickers (SearchForm) and the reference records created from
    /// them (NewCustomer, the item rules). Sites North (1) and South (2); A1 at North's STORE, A2 and
    /// A3 at South's DEPOT share the serial SN-2.
    /// </summary>
    public class LookupTests : IDisposable
    {
        /// <summary>
        /// Every form a test opens, kept so that Dispose can release it after the test.
        /// </summary>
        private readonly List<Form> m_forms = new List<Form>();

        public LookupTests()
        {
            TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 1, CanAccessAllSite = true, CanEditAsset = true, CanNewCustomer = true };
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (1, 'North')",
                "INSERT INTO sites (site_id, site_name) VALUES (2, 'South')",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (1, 'STORE', 1)",
                "INSERT INTO locations (location_id, location_code, site_id) VALUES (2, 'DEPOT', 2)",
                "INSERT INTO manufacturers (manufacturer_id, manufacturer_name) VALUES (1, 'Acme')",
                "INSERT INTO suppliers (supplier_id, supplier_number, supplier_name) VALUES (1, 'SUP-1', 'Northern Supply')",
                "INSERT INTO condition (condition_id, description) VALUES (1, 'Good')",
                "INSERT INTO items (item_id, item_number, class, category) VALUES (1, 'LAPTOP', 'IT', 'Computers')",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, location_id, manufacturer_id, supplier_id, condition_id, usrdeftext1, guid) VALUES (1, 'A1', 'SN-1', 1, 1, 1, 1, 1, 'CC-100', 'g1')",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, location_id, guid) VALUES (2, 'A2', 'SN-2', 1, 2, 'g2')",
                "INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, location_id, guid) VALUES (3, 'A3', 'SN-2', 1, 2, 'g3')",
                "INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, data_type) VALUES ('assets', 'usrdeftext1', '1', 'Label', 'Cost centre', 1)",
                "INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, data_type, DCF_id) VALUES ('DCF', 'colour', '1', 'TextBox', 'Colour', 1, 1)",
                "INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (1, 1, 1)",
                "INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (1, 1, 1)",
                "INSERT INTO DCF_value (DCF_value_id, asset_id, DCF_id, DCF_text_value) VALUES (1, 1, 1, 'Silver')");
        }

        /// <summary>
        /// xUnit calls Dispose after each test on that test's own instance, so forms never carry
        /// over between tests.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in m_forms)
                form.Dispose();
        }

        [Fact]
        public void LookupByTagShowsTheAssetWithItsPlaceMakerConditionAndFields()
        {
            WtAssetRules.MatchType eMatch = WtAssetRules.MatchType.MatchNone;
            // The lowercase "a1" still matches tag A1, and the match type reports a match by tag.
            WtAsset asset = new WtAssetRules().GetAssetOrSerial("a1", ref eMatch);
            Assert.Equal(WtAssetRules.MatchType.MatchAsset, eMatch);

            AssetLookup lookup = Open(new AssetLookup(asset));

            // Each list row is a label and its value joined by a space. The custom text row is
            // expected under the language string for custom text 1, and the DCF row "Colour
            // Silver" must be the last one.
            List<string> rows = Rows(Control<ListView>(lookup, "lvAssetFields"));
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SITE + " North", rows);
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION + " STORE", rows);
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MFG + " Acme", rows);
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER + " Northern Supply", rows);
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION + " Good", rows);
            Assert.Contains(WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_1 + " CC-100", rows);
            Assert.Equal("Colour Silver", rows.Last());
        }

        [Fact]
        public void LookupBySerialFindsTheOneAssetOrListsTheAssetsSharingIt()
        {
            WtAssetRules.MatchType eMatch = WtAssetRules.MatchType.MatchNone;
            // SN-1 belongs to A1 alone, so the asset comes back with MatchSerialOneAsset.
            Assert.Equal("A1", new WtAssetRules().GetAssetOrSerial("SN-1", ref eMatch).AssetTag);
            Assert.Equal(WtAssetRules.MatchType.MatchSerialOneAsset, eMatch);

            // SN-2 is shared by A2 and A3, so no asset is returned and the test opens the search
            // list next.
            Assert.Null(new WtAssetRules().GetAssetOrSerial("SN-2", ref eMatch));
            Assert.Equal(WtAssetRules.MatchType.MatchSerialMultipleAssets, eMatch);
            SearchForm search = Open(new SearchForm("SN-2", WtObjectType.Asset));
            // Each row holds the tag, the serial and an empty third column (the trailing space).
            Assert.Equal(new[] { "A2 SN-2 ", "A3 SN-2 " }, Rows(Control<ListView>(search, "SearchListView")));
        }

        [Fact]
        public void SitePickerListsOnlyTheSitesOfTheUsersUserSiteRows()
        {
            // User 7 gets sites 3 and 1; user 9's single row names site 0.
            JobForms.Sql("INSERT INTO sites (site_id, site_name) VALUES (3, 'East')",
                "INSERT INTO user_site (user_id, site_id) VALUES (7, 3)",
                "INSERT INTO user_site (user_id, site_id) VALUES (7, 1)",
                "INSERT INTO user_site (user_id, site_id) VALUES (9, 0)");
            // After the privileges call for user 7, the picker lists East before North: by name,
            // not by id (3 before 1).
            Assert.True(WtPpcUtility.GetUserSecurityPrivileges(7, "clerk"));

            // CheckIn's spelling of the site search.
            SearchForm search = Open(new SearchForm("", WtObjectType.wtSite));
            Assert.Equal(new[] { "East", "North" }, Rows(Control<ListView>(search, "SearchListView")));

            // Site 0 in user_site stands for every site.
            Assert.True(WtPpcUtility.GetUserSecurityPrivileges(9, "admin"));
            // With user 9, the SITE spelling lists all three sites in name order.
            search = Open(new SearchForm("", WtObjectType.SITE));
            Assert.Equal(new[] { "East", "North", "South" }, Rows(Control<ListView>(search, "SearchListView")));
        }

        [Fact]
        public void NewCustomerFromTheCustomerPickerIsSavedWithANegativeIdForUpload()
        {
            // The first two text boxes take the customer number and name, and the first button
            // saves.
            NewCustomer newCustomer = Open(new NewCustomer(WtObjectType.taCustomer));
            TextBox[] edits = newCustomer.Controls.OfType<TextBox>().ToArray();
            edits[0].Text = "C-300";
            edits[1].Text = "Hill Club";
            newCustomer.Controls.OfType<Button>().First().PerformClick();

            Assert.Equal(DialogResult.OK, newCustomer.DialogResult);
            Assert.Equal("C-300", newCustomer.EnteredValue);
            WtCustomer customer = new WtCustomer();
            // The saved row is found by its lowercase number and carries a negative id, SyncStatus
            // 1 and a GUID string that parses.
            Assert.True(new WtCustomerRules().GetCustomer("c-300", ref customer));
            Assert.True(customer.CustomerId < 0);
            Assert.Equal("Hill Club", customer.CustomerName);
            Assert.Equal(1, customer.SyncStatus);
            Assert.True(Guid.TryParse(customer.GUID, out Guid guid));
        }

        [Fact]
        public void TransactionMenuOffersOnlyWhatTheUserMayDo()
        {
            // Only CanMove and CanCheckIn are granted.
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 2, CanMove = true, CanCheckIn = true };

            AssetLookup lookup = Open(new AssetLookup(WtAssetRules.GetAsset("A1")));

            Menu.MenuItemCollection items = Control<Button>(lookup, "btnSelectTransaction").ContextMenu.MenuItems;
            // The menu holds exactly view, move and check-in, in that order; view needs no granted
            // right here.
            Assert.Equal(new[] { WtLanguageStrings.MOBILEASSET_PPC_MAIN_VIEW_ASSET, WtLanguageStrings.MOBILEASSET_PPC_MAIN_MOVE_ASSET, WtLanguageStrings.MOBILEASSET_PPC_MAIN_CHECKIN_ASSET },
                items.Cast<MenuItem>().Select(m => m.Text));
        }

        [Fact]
        public void NewItemResolvesMakerAndVendorAndGetsEveryGlobalFieldInLabelOrder()
        {
            // Area (DCF 2) is a global field with identifier 1. Owner (DCF 3) has identifier 2, so
            // it must get no DCF_item row.
            JobForms.Sql("INSERT INTO custom_field_setting (table_name, field_name, label, data_type, DCF_id) VALUES ('DCF', 'size', 'Area', 2, 2)",
                "INSERT INTO custom_field_setting (table_name, field_name, label, data_type, DCF_id) VALUES ('DCF', 'owner', 'Owner', 1, 3)",
                "INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (2, 1, 1)",
                "INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (3, 1, 2)");
            string sError = "";

            // As NewItem's OK does: the item, then the global fields for its id.
            Assert.True(new WtItemRules(" TABLET ", "Tablet", "IT", "Computers", "acme", "T-1", "60", "SUP-1", "0").CreateNew(ref sError), sError);
            int nItemId = WtItemRules.GetItemId("TABLET");
            Assert.True(WtDCFRules.AddGlobalField(nItemId));

            WtItem item = new WtItem();
            Assert.True(new WtItemRules().GetItem("TABLET", ref item));
            // Like the new customer, the new item gets a negative id.
            Assert.True(item.ItemId < 0);
            Assert.Equal(new[] { 1, 1, 1, 60 }, new[] { item.ManufacturerId, item.SupplierId, item.SyncStatus, item.CheckOutDuration });
            // Global fields (identifier 1) only, numbered by label: Area before Colour.
            Assert.Equal(new[] { "2 1", "1 2" }, JobForms.Rows("SELECT DCF_id, position FROM DCF_item WHERE item_id = " + nItemId + " ORDER BY position"));
        }

        private T Open<T>(T form) where T : Form
        {
            // The form is recorded before it is shown, so Dispose still releases it if Show
            // throws.
            m_forms.Add(form);
            form.Show();
            return form;
        }

        private static T Control<T>(Form form, string sName) where T : Control
        {
            // Looks the control up by Name among the form's direct children only; a missing name
            // gives null.
            return (T)form.Controls[sName];
        }

        private static List<string> Rows(ListView list)
        {
            // One string per list item: all its subitem texts, the first column included, joined
            // by single spaces. An empty last column therefore shows as a trailing space.
            return list.Items.Cast<ListViewItem>().Select(li => String.Join(" ", li.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }
    }
}
