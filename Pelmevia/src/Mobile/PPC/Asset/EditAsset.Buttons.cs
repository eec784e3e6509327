/*
 * Button handlers and input checks for the asset edit form, all steered by the form's m_nAction
 * mode and its m_DataValid flags. LoadIcons sets button images by mode: mode 1 shows the printer
 * icon and the picture download button, and every other mode hides that button. PrintButton_Click
 * then either opens a summary of m_AssetLists (mode 3) or prints a label from the current field
 * values. btnLink_Click and btnUnlink_Click edit the child list in listviewContains, with checks
 * against self-links, duplicates and loops in the parent chain. IsValidNumber and
 * ProcessNewLocation check typed values, set m_DataValid flags and put focus back on the bad
 * field.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using Pelmevia.Mobile;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;

using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Asset.Rules;

namespace Pelmevia.Mobile.PPC.Asset
{
	public partial class EditAsset : ScannableBaseForm
	{
        /// <summary>
        /// Sets the images for the toolbar buttons and the lookup labels, and the download button's
        /// visibility, from m_nAction; it is separate from the click handlers below, which rely on
        /// the same mode values.
        /// </summary>
        private void LoadIcons()
        {
            OKButton.Image = WtImage.Save;
            CloseButton.Image = WtImage.Cancel;

            // Mode 1 gets the printer icon and the picture download button; any other mode shows a
            // list icon on the same print button and hides the download button.
            if (this.m_nAction == 1)
            {
                PrintButton.Image = WtImage.Printer;
                DownloadPictureButton.Image	= Pelmevia.Mobile.PPC.Utility.WtImage.DownloadPicture;
            }
            else
            {
                PrintButton.Image = WtImage.List;
                DownloadPictureButton.Visible = false;
            }

            // One Find bitmap is read once and shared by every lookup label, so all the labels
            // below show the same image object.
            Bitmap Icon1616 = WtImage.Find;
            ItemInfoLabel.Image = Icon1616;
            SiteInfoLabel.Image = Icon1616;
            LocationInfoLabel.Image = Icon1616;
            ManufacturerInfoLabel.Image = Icon1616;
            VendorInfoLabel.Image = Icon1616;
            DepartmentInfoLabel.Image = Icon1616;
            ParentInfoLabel.Image = Icon1616;
            usrdefdate1InfoLabel.Image = Icon1616;
            usrdefdate2InfoLabel.Image = Icon1616;
            usrdefdate3InfoLabel.Image = Icon1616;
            usrdefdate4InfoLabel.Image = Icon1616;
            usrdefdate5InfoLabel.Image = Icon1616;
            usrdefnumber1InfoLabel.Image = Icon1616;
            usrdefnumber2InfoLabel.Image = Icon1616;
            usrdefnumber3InfoLabel.Image = Icon1616;
            usrdefnumber4InfoLabel.Image = Icon1616;
            usrdefnumber5InfoLabel.Image = Icon1616;
            usrdeftext1InfoLabel.Image = Icon1616;
            usrdeftext2InfoLabel.Image = Icon1616;
            usrdeftext3InfoLabel.Image = Icon1616;
            usrdeftext4InfoLabel.Image = Icon1616;
            usrdeftext5InfoLabel.Image = Icon1616;
            usrdeftext6InfoLabel.Image = Icon1616;
            usrdeftext7InfoLabel.Image = Icon1616;
            usrdeftext8InfoLabel.Image = Icon1616;
            usrdeftext9InfoLabel.Image = Icon1616;
            usrdeftext10InfoLabel.Image = Icon1616;
        }

        /// <summary>
        /// Moving focus onto the OK button first makes whichever edit box had focus lose it before
        /// ClickOKButton reads the form.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            OKButton.Focus();
            ClickOKButton();
        }

        /// <summary>
        /// Removes only the first selected child row; with nothing selected the list is left as it
        /// is.
        /// </summary>
        private void btnUnlink_Click(object sender, System.EventArgs e)
        {
            if (this.listviewContains.SelectedIndices.Count > 0)
            {
                this.listviewContains.Items.Remove(this.listviewContains.Items[this.listviewContains.SelectedIndices[0]]);
            }
        }

        /// <summary>
        /// Lets the user pick an asset and adds its tag as a child row of this asset after several
        /// checks; any failed check stops before the row is added.
        /// </summary>
        private void btnLink_Click(object sender, System.EventArgs e)
        {
            SearchForm SF = new SearchForm("", WtObjectType.Asset);

            if (SF.ShowDialog() == DialogResult.OK)
            {
                string searchAssetTag = SF.SelectedValue;

                // Tags are compared trimmed and case-insensitively, so " ab1 " and "AB1" count as
                // the same asset; an asset cannot be its own child.
                if (searchAssetTag.Trim().ToLower() == this.AssetEdit.Text.Trim().ToLower())
                {
                    System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CANNOT_LINK_TO_SELF,
                                                    WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK_TITLE);

                    m_DataValid.ParentAssetValid = false;
                    return;
                }

                // Rejects a tag already in the child list, using the same trimmed,
                // case-insensitive comparison.
                for (int i = 0; i < this.listviewContains.Items.Count; i++)
                {
                    string aTag = this.listviewContains.Items[i].Text;
                    if (searchAssetTag.Trim().ToLower() == aTag.Trim().ToLower())
                    {
                        System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ALREADY_IN_LIST,
                                                        WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK_TITLE);

                        m_DataValid.ParentAssetValid = false;
                        return;
                    }
                }

                // Collects the descendants of the chosen asset and of every current child into one
                // list; if this asset's parent is among them, the link would close a loop. For
                // example, if this asset A has parent P and the chosen asset S has P under it,
                // linking gives A, S, ..., P, A.
                System.Collections.ArrayList childTags = new System.Collections.ArrayList();
                WtAssetRules.GetAllChildTags(searchAssetTag, ref childTags);

                // To check whether they want to make selected asset as a parent of an asset which is listed on the listview (containing list)
                if (this.listviewContains.Items.Count > 0)
                {
                    for (int i = 0; i < this.listviewContains.Items.Count; i++)
                    {
                        string aTag = this.listviewContains.Items[i].Text;
                        WtAssetRules.GetAllChildTags(aTag, ref childTags);
                    }
                }

                // This check is skipped when the parent field is blank, and it compares against
                // the trimmed parent tag as stored in childTags.
                if (this.ParentEdit.Text.Trim().Length > 0 && childTags.Contains(this.ParentEdit.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK,
                                            WtLanguageStrings.MOBILEASSET_PPC_CIRCULAR_LINK_TITLE);

                    m_DataValid.ParentAssetValid = false;
                    return;
                }

                // To check whether they want to move the selected asset under another parent (if the selected asset already linked to another existing parent)
                if (WtAssetRules.GetAsset(searchAssetTag).ParentID != 0)
                {
                    if (System.Windows.Forms.MessageBox.Show(WtLanguageStrings.ASSET_EDIT_CHANGE_PARENT,
                        this.Text,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The empty sub-item fills the row's second column so the row has the same shape
                // as the others.
                ListViewItem lvi = new ListViewItem();
                lvi.Text = searchAssetTag;
                lvi.SubItems.Add("");

                this.listviewContains.Items.Add(lvi);
            }
            SF.Dispose();
        }

        /// <summary>
        /// Print button handler: in mode 3 it shows a summary of m_AssetLists; otherwise it sends a
        /// label to a connected printer. Any exception is logged with its full text and shown to
        /// the user with its message.
        /// </summary>
        private void PrintButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_nAction == 3)
                {
                    AddSummary frmAddSummary = new AddSummary(this.m_AssetLists);
                    frmAddSummary.ShowDialog();
                    frmAddSummary.Dispose();
                }
                else
                {
            #region Print asset label directly using printer command (BT or WiFi printer)

                    // A result above zero leads to printing; zero or below is treated as no
                    // printer and produces the not-found message.
                    int printer = WtPrinterCommand.ConnectPrinter();

                    if(printer > 0)
                    {
                        // The asset tag template is loaded and reloaded, and then each #NAME#
                        // placeholder is filled from the trimmed text of the matching field.
                        WtPrinterZPLTemplate WPZT = new WtPrinterZPLTemplate();
                        WPZT.LoadTemplate(WtPrinterZPLTemplate.TemplateType.AssetTag);
                        WPZT.Reload();

                        string assetTag		= this.AssetEdit.Text.Trim();
                        string description	= this.DescriptionTextLabel.Text.Trim();
                        string itemId		= this.ItemEdit.Text.Trim();
                        string location		= this.LocationEdit.Text.Trim();
                        string sn			= this.SNEdit.Text.Trim();
                        string site			= this.SiteEdit.Text.Trim();

                        WPZT.SetValue("#ASSETTAG#", assetTag);
                        WPZT.SetValue("#DESC#", description);
                        WPZT.SetValue("#ITEMID#", itemId);
                        WPZT.SetValue("#LOCATION#", location);
                        WPZT.SetValue("#SERIALNO#", sn);
                        WPZT.SetValue("#SITE#", site);

                        // The filled template string is sent together with its length in
                        // characters, and the printer is disconnected after the send.
                        WtPrinterCommand.PrintWString(WPZT.GetString(), WPZT.GetString().Length);

                        WtPrinterCommand.DisconnectPrinter();
                    }
                    else // No printer connected
                    {
                        MessageBox.Show(WtLanguageStrings.PRINTER_NOTFOUND_ITEMLABEL,
                            this.Text);
                    }                

            #endregion Print asset label directly using printer command (BT or WiFi printer)
                }
            }
            catch (Exception ex)
            {
				Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "EditAsset.PrintButton_Click(): " + ex.ToString());
                string errMsg = WtLanguageStrings.MOBILEASSET_PPC_ERROR_PRINTING + "\n" + ex.Message;

                MessageBox.Show(errMsg,
                    this.Text);
            }
        }

		/// <summary>
		/// Opens the button's attached context menu, if there is one, with its corner at the
		/// button's top-right, in the button's own client coordinates.
		/// </summary>
		private void DownloadPictureButton_Click(object sender, System.EventArgs e)
		{
			if (this.DownloadPictureButton.ContextMenu != null)
			{
                Point ptMenu;

                Rectangle r1 = this.DownloadPictureButton.ClientRectangle;
                ptMenu = new Point(r1.Right, this.DownloadPictureButton.ClientRectangle.Y);
                
                this.DownloadPictureButton.ContextMenu.Show(this.DownloadPictureButton, ptMenu);
            }
		}


        /// <summary>
        /// Returns true when the text is blank or a whole number of zero or more; otherwise it
        /// shows an error, puts focus back on the box and returns false.
        /// </summary>
        private bool IsValidNumber(TextBox edit)
        {
            bool isValid = true;

            try
            {
                // A blank or all-space box is read as "0" and passes. Text that is not a number,
                // such as "abc", or that is too large for an int, such as "99999999999", makes
                // Convert throw, and the catch below handles it.
                int ret = Convert.ToInt32(edit.Text.Trim() == "" ? "0" : edit.Text.Trim());

                // zero OK, but not negative
                if (ret < 0)
                {
                    WtMobileUtility.HandleException(String.Format(WtLanguageStrings.MOBILEASSET_PPC_INVALID_CHECKOUT_OR_LEADTIME_NUMBER, edit.Text), WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                    edit.Focus();
                    isValid = false;
                }
            }
            catch (Exception)
            {
                isValid = false;
                WtMobileUtility.HandleException(String.Format(WtLanguageStrings.MOBILEASSET_PPC_INVALID_CHECKOUT_OR_LEADTIME_NUMBER, edit.Text), WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                edit.Focus();
            }

            return isValid;
        }

        /// <summary>
        /// Checks the typed site and location and sets m_DataValid.SiteValid and LocationValid; it
        /// can create the location when the user has the right and agrees. Exceptions are only
        /// logged, and the flags keep whatever values they already had.
        /// </summary>
        private void ProcessNewLocation()
        {
            try
            {
                // The site is looked up from the raw site text, while the location lookup uses the
                // trimmed site and location text.
                int siteId		= WtPpcUtility.GetSiteId(this.SiteEdit.Text);
                int locationId  = WtPpcUtility.GetLocationId(this.SiteEdit.Text.Trim(), this.LocationEdit.Text.Trim());
                
                // A site id above zero marks the site valid; zero or less marks it invalid and
                // selects the site text for re-entry.
                if (siteId > 0)
                {
                    m_DataValid.SiteValid = true;

                    // A blank location marks it invalid without moving focus or showing a message.
                    if (this.LocationEdit.Text.Trim() == "")
                    {
                        m_DataValid.LocationValid = false;
                    }

                    else if (m_DataValid.SiteValid &&
                        locationId == 0)
                    {
                        // Users without the new-location right get a warning, and the whole
                        // location text is selected so the next keystroke replaces it.
                        if (!WtPpcUtility.UserLoggedOn.CanNewLocation)
                        {
                            System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NOT_NEW_LOCATION,
                                       WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Warning,
                                       System.Windows.Forms.MessageBoxDefaultButton.Button1);



                            m_DataValid.LocationValid = false;
                            this.LocationEdit.SelectionStart = 0;
                            this.LocationEdit.SelectionLength = (this.LocationEdit.Text == null ? 0 : this.LocationEdit.Text.Length);
                            this.LocationEdit.Focus();
                        }
                        else
                        {
                            if (System.Windows.Forms.MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION,
                                WtLanguageStrings.MOBILEASSET_PPC_NEW_LOCATION_TITLE,
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                try
                                {
                                    string msg = string.Empty;
                                    // A new location is created under the site id found above,
                                    // with the trimmed name; CreateNew returns false with a reason
                                    // in msg, and that reason is shown to the user.
                                    WtLocationRules WLR = new WtLocationRules(siteId, this.LocationEdit.Text.Trim());

                                    if(WLR.CreateNew(ref msg))
                                    {
                                        m_DataValid.LocationValid = true;
                                    }
                                    else
                                    {
                                        m_DataValid.LocationValid = false;
                                        WtMobileUtility.HandleException(msg, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_DataValid.LocationValid = false;
                                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC + "\n\n" + ex.Message, WtLanguageStrings.MOBILEASSET_PPC_ERROR_TITLE);
                                    this.LocationEdit.SelectionStart = 0;
                                    this.LocationEdit.SelectionLength = (this.LocationEdit.Text == null ? 0 : this.LocationEdit.Text.Length);
                                    this.LocationEdit.Focus();
                                }
                            }
                            else
                            {
                                m_DataValid.LocationValid = false;
                                this.LocationEdit.SelectionStart = 0;
                                this.LocationEdit.SelectionLength = (this.LocationEdit.Text == null ? 0 : this.LocationEdit.Text.Length);
                                this.LocationEdit.Focus();
                            }
                        }// end of user can add new location or not
                    }//end of valid site but not valid location part
                }
                else
                {
                    m_DataValid.SiteValid = false;
                    this.SiteEdit.SelectionStart = 0;
                    this.SiteEdit.SelectionLength = (this.SiteEdit.Text == null ? 0 : this.SiteEdit.Text.Length);
                    this.SiteEdit.Focus();
                }
            }
            catch (Exception ex)
            {
				Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "EditAsset.ProcessNewLocation(): " + ex.ToString());
            }
        }
	}
}
