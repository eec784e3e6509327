/*
 * Sets the captions of the asset form's title, tab pages, field labels and buttons. Each field
 * caption comes from a per-field WtLabel lookup where one is found, and otherwise from the
 * WtLanguageStrings resources. A single WtLabel is keyed on form_id and field and given one
 * FormId. Only its Field changes before each Retrieve against WtPpcUtility.cn, so every lookup
 * shares that form id. Some lookups also copy the Required value into the label's Tag, and the ten
 * custom text fields set an m_bUsrdefTextNNotExtra flag on the form. The title and the button
 * tooltips depend on m_nAction and on whether the logged-on user can edit assets, and every
 * Retrieve sits in its own try block, so a failing lookup affects only its own caption.
 */
using System;
using SD = System.Drawing;
using System.Drawing.Imaging;
using System.Data.SqlServerCe;
using System.Web.Services.Protocols;

using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using System.Windows.Forms;

namespace Pelmevia.Mobile.PPC.Asset
{
    public partial class EditAsset  : ScannableBaseForm
    {
        /// <summary>
        /// Reads m_nAction and WtPpcUtility.UserLoggedOn, so both must be set before the call. It
        /// writes to every labelled control, so those controls must already exist.
        /// </summary>
        private void LoadLanguageStrings()
        {
            // When m_nAction is 3 the new-asset title is used, and when it is 1 the title depends
            // on the user's edit right. For any other value the form's Text is left as it was.
            if (m_nAction == 3)
            {
                this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_TITLE;
            }
            else if (m_nAction == 1)
            {
                // With m_nAction 1, a user with CanEditAsset gets the edit title and any other
                // user gets the view title.
                if (WtPpcUtility.UserLoggedOn.CanEditAsset)
                {
                    this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_TITLE;
                }
                else
                {
                    this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_VIEWASSET_TITLE;
                }
            }
            // One WtLabel object serves every lookup in this method. Its two key fields are set
            // once here, and each block below only reassigns Field before calling Retrieve.
            WtLabel wtLabel = new WtLabel();
            wtLabel.AddKeyField("form_id");
            // FormId is set once and never changed, so every Retrieve below looks up a field under
            // this same form id.
            wtLabel.FormId = 10202;
            wtLabel.AddKeyField("field");

            //make sure they set their strings for these lables from the resources file
            tpGeneral.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_GENERAL;
            // All three custom tab pages receive the same custom caption.
            tpCustom1.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CUSTOM;
            tpCustom2.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CUSTOM;
            tpCustom3.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CUSTOM;
            tabPagePicture.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_PICTURE;
            // tpItem and tpType share the item-type caption, while tpCheckOut gets its own
            // type-check-out caption.
            tpItem.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ITEM_TYPE;
            tpType.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ITEM_TYPE;
            tpCheckOut.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_TYPE_CHECK_OUT;
            tpDynamicField.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DYNAMICFIELD;


            // The resource caption is set before the lookup so that it stays in place when
            // Retrieve returns false or throws. The empty catch below relies on this.
            AssetLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ASSET;
            try
            {
                wtLabel.Field = "asset_tag";
                // Retrieve is given the shared WtPpcUtility.cn connection, and its boolean result
                // alone decides whether the looked-up Label replaces the default.
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    AssetLabel.Text = wtLabel.Label;
                }
            }
            catch (Exception)
            { }
            // This must follow the asset_tag lookup, because both captions are copied from
            // AssetLabel.Text. chAssetNo also drops every colon, so a caption "Asset Tag:" becomes
            // "Asset Tag".
            lblAssetTag.Text = AssetLabel.Text;
            chAssetNo.Text = AssetLabel.Text.Replace(":","");
            try
            {
                // Item caption: the resource text is written both when Retrieve returns false and
                // when it throws, so the label always ends with either the looked-up or the
                // resource text.
                wtLabel.Field = "item_number";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    ItemLabel.Text = wtLabel.Label;
                }
                else
                {
                    ItemLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ITEM;
                }
            }
            catch (Exception)
            {
                ItemLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_ITEM;
            }
            try
            {
                wtLabel.Field = "description";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    DescriptionLabel.Text = wtLabel.Label;
                    // Tag receives the lookup's Required value, and the else branch writes "0"
                    // instead. The catch is empty, so an exception leaves both Text and Tag with
                    // whatever they held before this call.
                    DescriptionLabel.Tag = wtLabel.Required;
                }
                else
                {
                    DescriptionLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DESC;
                    DescriptionLabel.Tag = "0";
                }
            }
            catch (Exception)
            { }
            // This reads DescriptionLabel.Text after the lookup, so chDescription matches the
            // label minus colons. If the lookup threw, it copies the text the label already had.
            chDescription.Text = DescriptionLabel.Text.Replace(":","");
            try
            {
                // Site, location, class, category, manufacturer, model, part_of and
                // transact_as_whole all follow the item pattern. Each uses the looked-up label on
                // success and the resource text on a false result or an exception, and none of
                // them touches the label's Tag.
                wtLabel.Field = "site_name";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    SiteLabel.Text = wtLabel.Label;
                }
                else
                {
                    SiteLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SITE;
                }
            }
            catch (Exception)
            {
                SiteLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SITE;
            }
            try
            {
                wtLabel.Field = "location";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    LocationLabel.Text = wtLabel.Label;
                }
                else
                {
                    LocationLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION;
                }
            }
            catch (Exception)
            {
                LocationLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LOCATION;
            }

            try
            {
                wtLabel.Field = "serial_number";
                // Serial number records Required in its label's Tag, as description does, but here
                // both the false result and an exception reset Tag to "0" and restore the resource
                // caption.
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    SNLabel.Text = wtLabel.Label;
                    SNLabel.Tag = wtLabel.Required;
                }
                else
                {
                    // Tag is written before Text on these failure paths; order does not matter
                    // here because the two properties are independent.
                    SNLabel.Tag = "0";
                    SNLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SERIAL_NO;
                }
            }
            catch (Exception)
            {
                SNLabel.Tag = "0";
                SNLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SERIAL_NO;
            }
            try
            {
                wtLabel.Field = "class_name";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    ClassLabel.Text = wtLabel.Label;
                }
                else
                {
                    ClassLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CLASS;
                }
            }
            catch (Exception)
            {
                ClassLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CLASS;
            }

            try
            {
                wtLabel.Field = "category";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    CategoryLabel.Text = wtLabel.Label;
                }
                else
                {
                    CategoryLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CATEGORY;
                }
            }
            catch (Exception)
            {
                CategoryLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CATEGORY;
            }
            try
            {
                wtLabel.Field = "manufacturer";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    ManufacturerLabel.Text = wtLabel.Label;
                }
                else
                {
                    ManufacturerLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MFG;
                }
            }
            catch (Exception)
            {
                ManufacturerLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MFG;
            }

            try
            {
                wtLabel.Field = "model";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    ModelNoLabel.Text = wtLabel.Label;
                }
                else
                {
                    ModelNoLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MODEL_NO;
                }
            }
            catch (Exception)
            {
                ModelNoLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MODEL_NO;
            }
            try
            {
                wtLabel.Field = "department";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    DepartmentLabel.Text = wtLabel.Label;
                    // Department keeps the same Tag rule as serial number: Required from a
                    // successful lookup, otherwise "0".
                    DepartmentLabel.Tag = wtLabel.Required;
                }
                else
                {
                    DepartmentLabel.Tag = "0";
                    // The fallback for department is the new-asset resource string, used for every
                    // m_nAction value.
                    DepartmentLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_DEPARTMENT;
                }
            }
            catch (Exception)
            {
                DepartmentLabel.Tag = "0";
                DepartmentLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_DEPARTMENT;
            }
            try
            {
                wtLabel.Field = "condition";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    lblCondition.Text = wtLabel.Label;
                    // Condition is the third field here whose Tag always ends up set, either to
                    // Required or to "0".
                    lblCondition.Tag = wtLabel.Required;
                }
                else
                {
                    lblCondition.Tag = "0";
                    // The condition fallback is taken from the maintenance condition caption in
                    // the resources.
                    lblCondition.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION;
                }
            }
            catch (Exception)
            {
                lblCondition.Tag = "0";
                lblCondition.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION;
            }
            try
            {
                wtLabel.Field = "part_of";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    ParentLabel.Text = wtLabel.Label;
                }
                else
                {
                    ParentLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_PART_OF;
                }
            }
            catch (Exception)
            {
                ParentLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_PART_OF;
            }
            try
            {
                // The looked-up caption is written straight to chkTransactAsWhole.Text rather than
                // to a separate label.
                wtLabel.Field = "transact_as_whole";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    chkTransactAsWhole.Text = wtLabel.Label;
                }
                else
                {
                    chkTransactAsWhole.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_TRAN_AS_WHOLE;
                }
            }
            catch (Exception)
            {
                chkTransactAsWhole.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_TRAN_AS_WHOLE;
            }
            // The default is set first and then overridden, as for asset_tag. A false result or an
            // exception both leave the resource caption.
            lblContain.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CONTAINS;
            try
            {
                wtLabel.Field = "asset_contains";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    lblContain.Text = wtLabel.Label;
                }
            }
            catch (Exception)
            { }


            // Supplier, check-out length and lead time also set their default before the lookup.
            // Their catch blocks write that same default again, so an exception ends the same way
            // as a false result.
            SupplierLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER;
            try
            {
                wtLabel.Field = "supplier_number";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    SupplierLabel.Text = wtLabel.Label;
                }
            }
            catch (Exception)
            {
                SupplierLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_SUPPLIER;
            }

            CheckOutLengthLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CHECK_OUT_LENGTH;
            try
            {
                wtLabel.Field = "checkout_duration";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    // Only a true Retrieve replaces the check-out length caption; no Tag is
                    // recorded for this field.
                    CheckOutLengthLabel.Text = wtLabel.Label;
                }
            }
            catch (Exception)
            {
                CheckOutLengthLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_CHECK_OUT_LENGTH;
            }

            LeadTimeLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LEAD_TIME;
            try
            {
                wtLabel.Field = "lead_time";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,null))
                {
                    // Lead time behaves like check-out length: the looked-up caption on success,
                    // the resource caption otherwise, and no Tag.
                    LeadTimeLabel.Text = wtLabel.Label;
                }
            }
            catch (Exception)
            {
                LeadTimeLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_LEAD_TIME;
            }
            // The unit captions come straight from the resources with no lookup. Check-out length
            // and lead time share the same three strings for days, hours and minutes.
            CheckOuLengthDayLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DAYS;
            CheckOutLengthHourLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_HOURS;
            CheckOutLengthMinuteLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MINUTES;
            LeadTimeDayLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_DAYS;
            LeadTimeHourLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_HOURS;
            LeadTimeMinuteLabel.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_MINUTES;

            //Custom Tab Strings
            usrdeftext1Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_1;
            // For each custom text field, the resource caption is set first. On a true Retrieve
            // the input control's Name is set to the field key, the label takes the looked-up text
            // and Required, and the matching NotExtra flag is written.
            try
            {
                wtLabel.Field = "usrdeftext1";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext1.Name = "usrdeftext1";
                    usrdeftext1Label.Text = wtLabel.Label;
                    usrdeftext1Label.Tag = wtLabel.Required;
                    // The flag is the negation of the converted UsrdefAllowUserKeyInValue: a value
                    // that converts to true gives false, and one that converts to false gives
                    // true. On a false Retrieve the flag and the Tag keep their earlier values.
                    m_bUsrdefText1NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                // Only the Tag is reset when the lookup throws; the caption keeps the resource
                // text set before the try.
                usrdeftext1Label.Tag = "0";
            }
            usrdeftext2Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_2;
            try
            {
                wtLabel.Field = "usrdeftext2";
                // These steps repeat those for usrdeftext1 but feed m_bUsrdefText2NotExtra. Fields
                // 3 to 10 repeat them again, each with its own control, label and flag.
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext2.Name = "usrdeftext2";
                    usrdeftext2Label.Text = wtLabel.Label;
                    usrdeftext2Label.Tag = wtLabel.Required;
                    m_bUsrdefText2NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext2Label.Tag = "0";
            }
            usrdeftext3Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_3;
            try
            {
                wtLabel.Field = "usrdeftext3";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext3.Name = "usrdeftext3";
                    usrdeftext3Label.Text = wtLabel.Label;
                    usrdeftext3Label.Tag = wtLabel.Required;
                    m_bUsrdefText3NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext3Label.Tag = "0";
            }
            usrdeftext4Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_4;
            try
            {
                wtLabel.Field = "usrdeftext4";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    // Each custom text block writes only its own NotExtra flag, so a failed lookup
                    // for one field never changes another field's flag.
                    usrdeftext4.Name = "usrdeftext4";
                    usrdeftext4Label.Text = wtLabel.Label;
                    usrdeftext4Label.Tag = wtLabel.Required;
                    m_bUsrdefText4NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext4Label.Tag = "0";
            }
            usrdeftext5Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_5;
            try
            {
                wtLabel.Field = "usrdeftext5";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext5.Name = "usrdeftext5";
                    usrdeftext5Label.Text = wtLabel.Label;
                    usrdeftext5Label.Tag = wtLabel.Required;
                    m_bUsrdefText5NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext5Label.Tag = "0";
            }
            usrdeftext6Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_6;
            try
            {
                wtLabel.Field = "usrdeftext6";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext6.Name = "usrdeftext6";
                    usrdeftext6Label.Text = wtLabel.Label;
                    usrdeftext6Label.Tag = wtLabel.Required;
                    m_bUsrdefText6NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext6Label.Tag = "0";
            }
            usrdeftext7Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_7;
            try
            {
                wtLabel.Field = "usrdeftext7";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext7.Name = "usrdeftext7";
                    usrdeftext7Label.Text = wtLabel.Label;
                    usrdeftext7Label.Tag = wtLabel.Required;
                    m_bUsrdefText7NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext7Label.Tag = "0";
            }
            usrdeftext8Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_8;
            try
            {
                wtLabel.Field = "usrdeftext8";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext8.Name = "usrdeftext8";
                    usrdeftext8Label.Text = wtLabel.Label;
                    usrdeftext8Label.Tag = wtLabel.Required;
                    m_bUsrdefText8NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext8Label.Tag = "0";
            }
            usrdeftext9Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_9;
            try
            {
                wtLabel.Field = "usrdeftext9";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdeftext9.Name = "usrdeftext9";
                    usrdeftext9Label.Text = wtLabel.Label;
                    usrdeftext9Label.Tag = wtLabel.Required;
                    m_bUsrdefText9NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext9Label.Tag = "0";
            }
            usrdeftext10Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_10;
            try
            {
                wtLabel.Field = "usrdeftext10";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    // This is the last custom text field. The number and date fields that follow
                    // set no NotExtra flag.
                    usrdeftext10.Name = "usrdeftext10";
                    usrdeftext10Label.Text = wtLabel.Label;
                    usrdeftext10Label.Tag = wtLabel.Required;
                    m_bUsrdefText10NotExtra = !WtMobileUtility.ConvertToBoolean(wtLabel.UsrdefAllowUserKeyInValue);
                }
            }
            catch (Exception)
            {
                usrdeftext10Label.Tag = "0";
            }
            // The five custom number fields use the same steps as the text fields minus the flag,
            // so only the control's Name and the label's Text and Tag change.
            usrdefnumber1Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_1;
            try
            {
                wtLabel.Field = "usrdefnumber1";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    // Name is assigned only when the lookup succeeds; otherwise the control keeps
                    // the name it already had.
                    usrdefnumber1.Name = "usrdefnumber1";
                    usrdefnumber1Label.Text = wtLabel.Label;
                    usrdefnumber1Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefnumber1Label.Tag = "0";
            }
            usrdefnumber2Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_2;
            try
            {
                wtLabel.Field = "usrdefnumber2";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefnumber2.Name = "usrdefnumber2";
                    usrdefnumber2Label.Text = wtLabel.Label;
                    usrdefnumber2Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefnumber2Label.Tag = "0";
            }
            usrdefnumber3Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_3;
            try
            {
                wtLabel.Field = "usrdefnumber3";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefnumber3.Name = "usrdefnumber3";
                    usrdefnumber3Label.Text = wtLabel.Label;
                    usrdefnumber3Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefnumber3Label.Tag = "0";
            }
            usrdefnumber4Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_4;
            try
            {
                wtLabel.Field = "usrdefnumber4";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefnumber4.Name = "usrdefnumber4";
                    usrdefnumber4Label.Text = wtLabel.Label;
                    usrdefnumber4Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefnumber4Label.Tag = "0";
            }
            usrdefnumber5Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_5;
            try
            {
                wtLabel.Field = "usrdefnumber5";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefnumber5.Name = "usrdefnumber5";
                    usrdefnumber5Label.Text = wtLabel.Label;
                    usrdefnumber5Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefnumber5Label.Tag = "0";
            }
            // The five custom date fields follow the number fields exactly: resource caption
            // first, then Name, Text and Tag on a true Retrieve, and Tag "0" only on an exception.
            usrdefdate1Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_1;
            try
            {
                wtLabel.Field = "usrdefdate1";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefdate1.Name = "usrdefdate1";
                    usrdefdate1Label.Text = wtLabel.Label;
                    usrdefdate1Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefdate1Label.Tag = "0";
            }
            usrdefdate2Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_2;
            try
            {
                wtLabel.Field = "usrdefdate2";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefdate2.Name = "usrdefdate2";
                    usrdefdate2Label.Text = wtLabel.Label;
                    usrdefdate2Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefdate2Label.Tag = "0";
            }
            usrdefdate3Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_3;
            try
            {
                wtLabel.Field = "usrdefdate3";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefdate3.Name = "usrdefdate3";
                    usrdefdate3Label.Text = wtLabel.Label;
                    usrdefdate3Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefdate3Label.Tag = "0";
            }
            usrdefdate4Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_4;
            try
            {
                wtLabel.Field = "usrdefdate4";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefdate4.Name = "usrdefdate4";
                    usrdefdate4Label.Text = wtLabel.Label;
                    usrdefdate4Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefdate4Label.Tag = "0";
            }
            usrdefdate5Label.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_5;
            try
            {
                wtLabel.Field = "usrdefdate5";
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn,  null))
                {
                    usrdefdate5.Name = "usrdefdate5";
                    usrdefdate5Label.Text = wtLabel.Label;
                    usrdefdate5Label.Tag = wtLabel.Required;
                }
            }
            catch (Exception)
            {
                usrdefdate5Label.Tag = "0";
            }

            // The tooltips depend only on m_nAction. The value 1 gives OK, Cancel and Print, while
            // 3 or any other value gives Save, Close and Summary. This is unlike the title, which
            // changes only for 1 and 3.
            if (m_nAction == 1)
            {
                OKButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON;
                CloseButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.CANCEL_BUTTON;
                PrintButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.PRINT_BUTTON;
            }
            else
            {
                OKButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.SAVE_BUTTON;
                CloseButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.CLOSE_BUTTON;
                PrintButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.SUMMARY_BUTTON;
            }

            // Users without the edit right see the close caption on CloseButton whatever m_nAction
            // is. For users with the right, the button text is not set here.
            if (!WtPpcUtility.UserLoggedOn.CanEditAsset)
            {
                CloseButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.CLOSE_BUTTON;
            }
            // The link and unlink captions come from the resources with no per-field lookup.
            btnLink.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.LINK_BUTTON;
            btnUnlink.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.UNLINK_BUTTON;
            // Unlike the other captions, this one is a fixed literal rather than a
            // WtLanguageStrings entry.
            DownloadPictureButton.Text = "**Download Picture";
        }
    }
}
