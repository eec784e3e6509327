/*
 * Lays out the asset edit form and loads its pictures. Clicking a caption label passes it, its
 * edit controls, its info label where one exists, and WhiteSmoke to ToggleLabel.
 * AddVisibleCustomControls reads which user-defined fields are visible from the local
 * custom_field_setting table and places them eight per tab page. LoadPictures fills
 * ctrlCapPict.ListPictures from the asset_picture rows. Any row without picture bytes becomes a
 * menu item instead. DownloadPictureItem_Click fetches that picture from the asset service, shows
 * it and stores it locally.
 */
namespace Pelmevia.Mobile.PPC.Asset
{
    using System;
    using System.Drawing;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using Pelmevia.DataAccess.SqlCe;
    using Pelmevia.Generated;
    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.ImageCapture;
    using Pelmevia.Mobile.PPC.Asset.Rules;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Mobile.Resources;
    using Pelmevia.Mobile.Utility;
    using Pelmevia.Utility;

    public partial class EditAsset : ScannableBaseForm
    {
        #region Control Events

        private void SiteLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(SiteLabel, SiteEdit, SiteInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void LocationLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(LocationLabel, LocationEdit, LocationInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void ItemLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(ItemLabel, ItemEdit, ItemInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void DescriptionLabel_Click(object sender, EventArgs e)
        {
            // Description has no info label, so the two-control overload is used with
            // DescriptionTextLabel as the shown value.
            ToggleLabel(DescriptionLabel, DescriptionTextLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void SNLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(SNLabel, SNEdit, System.Drawing.Color.WhiteSmoke);
        }

        private void DepartmentLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(DepartmentLabel, DeptEdit, DepartmentInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void ConditionLabel_Click(object sender, EventArgs e)
        {
            // Condition is edited through a combo box, so cboCondition is the control handed over
            // with lblCondition.
            ToggleLabel(lblCondition, cboCondition, System.Drawing.Color.WhiteSmoke);
        }

        private void ParentLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(ParentLabel, ParentEdit, ParentInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void ManufacturerLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(ManufacturerLabel, ManufacturerEdit, ManufacturerInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void ModelNoLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(ModelNoLabel, ModelNoEdit, System.Drawing.Color.WhiteSmoke);
        }

        private void SupplierLabel_Click(object sender, EventArgs e)
        {
            ToggleLabel(SupplierLabel, SupplierEdit, VendorInfoLabel, System.Drawing.Color.WhiteSmoke);
        }

        private void CheckOutLengthLabel_Click(object sender, EventArgs e)
        {
            // Check-out length is split across three text boxes (hour, minute, day), which go to
            // ToggleLabel together as one array with a true flag.
            ToggleLabel(CheckOutLengthLabel, new System.Windows.Forms.TextBox[] { CheckOutLengthHourEdit, CheckOutLengthMinuteEdit, CheckOutLengthDayEdit },
                true, System.Drawing.Color.WhiteSmoke);
        }

        private void LeadTimeLabel_Click(object sender, EventArgs e)
        {
            // Lead time uses the same three-box hour, minute and day layout and call shape as
            // check-out length.
            ToggleLabel(LeadTimeLabel, new System.Windows.Forms.TextBox[] { LeadTimeHourEdit, LeadTimeMinuteEdit, LeadTimeDayEdit },
                true, System.Drawing.Color.WhiteSmoke);
        }

        #endregion
        #region Algorithms

        /// <summary>
        /// Fills the name-to-control map and finds which custom fields are visible. It then places
        /// them by their position in that list: indices 0 to 7 on tpCustom1, 8 to 15 on tpCustom2
        /// and 16 onward on tpCustom3. Each field moves as a trio of edit, info label and caption,
        /// all given the same Top, so they share one row. Rows start at 8 and step by 24. A tab
        /// page that gets no fields is removed from tabControl1.
        /// </summary>
        private void AddVisibleCustomControls()
        {
            // The map is cleared before registering so that a repeat call adds every key afresh
            // rather than on top of earlier entries.
            m_all_customControls.Clear();
            m_all_customControls.Add("usrdeftext2", usrdeftext2);
            m_all_customControls.Add("usrdeftext1", usrdeftext1);
            m_all_customControls.Add("usrdefnumber1", usrdefnumber1);
            m_all_customControls.Add("usrdeftext10", usrdeftext10);
            m_all_customControls.Add("usrdeftext9", usrdeftext9);
            m_all_customControls.Add("usrdeftext8", usrdeftext8);
            m_all_customControls.Add("usrdeftext7", usrdeftext7);
            m_all_customControls.Add("usrdeftext6", usrdeftext6);
            m_all_customControls.Add("usrdeftext5", usrdeftext5);
            m_all_customControls.Add("usrdeftext4", usrdeftext4);
            m_all_customControls.Add("usrdeftext3", usrdeftext3);
            m_all_customControls.Add("usrdefdate5", usrdefdate5);
            m_all_customControls.Add("usrdefdate4", usrdefdate4);
            m_all_customControls.Add("usrdefdate3", usrdefdate3);
            m_all_customControls.Add("usrdefdate2", usrdefdate2);
            m_all_customControls.Add("usrdefdate1", usrdefdate1);
            m_all_customControls.Add("usrdefnumber5", usrdefnumber5);
            m_all_customControls.Add("usrdefnumber4", usrdefnumber4);
            m_all_customControls.Add("usrdefnumber3", usrdefnumber3);
            m_all_customControls.Add("usrdefnumber2", usrdefnumber2);

            // Companion keys are the base field name plus "InfoLabel" or "Label". The layout loops
            // rebuild these keys by appending the suffix to field_name, so every visible
            // field_name must match one of the base names registered above.
            m_all_customControls.Add("usrdeftext2InfoLabel", usrdeftext2InfoLabel);
            m_all_customControls.Add("usrdeftext1InfoLabel", usrdeftext1InfoLabel);
            m_all_customControls.Add("usrdefnumber1InfoLabel", usrdefnumber1InfoLabel);
            m_all_customControls.Add("usrdeftext10InfoLabel", usrdeftext10InfoLabel);
            m_all_customControls.Add("usrdeftext9InfoLabel", usrdeftext9InfoLabel);
            m_all_customControls.Add("usrdeftext8InfoLabel", usrdeftext8InfoLabel);
            m_all_customControls.Add("usrdeftext7InfoLabel", usrdeftext7InfoLabel);
            m_all_customControls.Add("usrdeftext6InfoLabel", usrdeftext6InfoLabel);
            m_all_customControls.Add("usrdeftext5InfoLabel", usrdeftext5InfoLabel);
            m_all_customControls.Add("usrdeftext4InfoLabel", usrdeftext4InfoLabel);
            m_all_customControls.Add("usrdeftext3InfoLabel", usrdeftext3InfoLabel);
            m_all_customControls.Add("usrdefdate5InfoLabel", usrdefdate5InfoLabel);
            m_all_customControls.Add("usrdefdate4InfoLabel", usrdefdate4InfoLabel);
            m_all_customControls.Add("usrdefdate3InfoLabel", usrdefdate3InfoLabel);
            m_all_customControls.Add("usrdefdate2InfoLabel", usrdefdate2InfoLabel);
            m_all_customControls.Add("usrdefdate1InfoLabel", usrdefdate1InfoLabel);
            m_all_customControls.Add("usrdefnumber5InfoLabel", usrdefnumber5InfoLabel);
            m_all_customControls.Add("usrdefnumber4InfoLabel", usrdefnumber4InfoLabel);
            m_all_customControls.Add("usrdefnumber3InfoLabel", usrdefnumber3InfoLabel);
            m_all_customControls.Add("usrdefnumber2InfoLabel", usrdefnumber2InfoLabel);

            m_all_customControls.Add("usrdeftext2Label", usrdeftext2Label);
            m_all_customControls.Add("usrdeftext1Label", usrdeftext1Label);
            m_all_customControls.Add("usrdefnumber1Label", usrdefnumber1Label);
            m_all_customControls.Add("usrdeftext10Label", usrdeftext10Label);
            m_all_customControls.Add("usrdeftext9Label", usrdeftext9Label);
            m_all_customControls.Add("usrdeftext8Label", usrdeftext8Label);
            m_all_customControls.Add("usrdeftext7Label", usrdeftext7Label);
            m_all_customControls.Add("usrdeftext6Label", usrdeftext6Label);
            m_all_customControls.Add("usrdeftext5Label", usrdeftext5Label);
            m_all_customControls.Add("usrdeftext4Label", usrdeftext4Label);
            m_all_customControls.Add("usrdeftext3Label", usrdeftext3Label);
            m_all_customControls.Add("usrdefdate5Label", usrdefdate5Label);
            m_all_customControls.Add("usrdefdate4Label", usrdefdate4Label);
            m_all_customControls.Add("usrdefdate3Label", usrdefdate3Label);
            m_all_customControls.Add("usrdefdate2Label", usrdefdate2Label);
            m_all_customControls.Add("usrdefdate1Label", usrdefdate1Label);
            m_all_customControls.Add("usrdefnumber5Label", usrdefnumber5Label);
            m_all_customControls.Add("usrdefnumber4Label", usrdefnumber4Label);
            m_all_customControls.Add("usrdefnumber3Label", usrdefnumber3Label);
            m_all_customControls.Add("usrdefnumber2Label", usrdefnumber2Label);

            // Only assets rows whose control column is Label are read, and a field is kept only
            // when its visible value converts to true. The kept names stay in result order, and
            // that order alone decides each field's tab and row.
            m_visible_customControl_name.Clear();
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("custom_field_setting");
            select.AddSelectColumn("field_name");
            select.AddSelectColumn("visible");
            select.AddWhereCriteria("table_name", "=", "assets");
            select.AddWhereCriteria("control", "=", "Label");
            WtSqlResults rs = select.ExecuteSql(WtPpcUtility.cn, null);
            for (int i_cs = 0; i_cs < rs.GetRowCount(); i_cs++)
            {
                if (WtMobileUtility.ConvertToBoolean(rs.GetValueAsString("visible", i_cs)))
                {
                    m_visible_customControl_name.Add(rs.GetValueAsString("field_name", i_cs));
                }
            }
            string customControlName;
            // The third tab holds only fields past the sixteenth. With 20 visible fields, i runs
            // 16 to 19, and Top is 8 + (i - 16) * 24, giving 8, 32, 56 and 80.
            if (m_visible_customControl_name.Count > 16)
            {
                for (int i = 16; i < m_visible_customControl_name.Count; i++)
                {
                    customControlName = m_visible_customControl_name[i].ToString();
                    tpCustom3.Controls.Add((Control)m_all_customControls[customControlName]);
                    ((Control)m_all_customControls[customControlName]).Top = 8 + (i - 16) * 24;

                    tpCustom3.Controls.Add((Control)m_all_customControls[customControlName + "InfoLabel"]);
                    ((Control)m_all_customControls[customControlName + "InfoLabel"]).Top = 8 + (i - 16) * 24;

                    tpCustom3.Controls.Add((Control)m_all_customControls[customControlName + "Label"]);
                    ((Control)m_all_customControls[customControlName + "Label"]).Top = 8 + (i - 16) * 24;
                }
            }
            else
            {
                // With 16 or fewer visible fields nothing belongs on the third tab, so the page is
                // taken off the tab control.
                tabControl1.Controls.Remove(tpCustom3);
            }

            int index = 0;
            // The second tab is used only when more than eight fields are visible. Its loop ends
            // at Count or at 16, whichever is smaller. With 11 visible, index is 11, so i runs 8
            // to 10 at Top 8, 32 and 56. With exactly 16 visible, the else branch also gives 16.
            if (m_visible_customControl_name.Count > 8)
            {
                if (m_visible_customControl_name.Count < 16)
                {
                    index = m_visible_customControl_name.Count;
                }
                else
                {
                    index = 16;
                }
                for (int i = 8; i < index; i++)
                {
                    customControlName = m_visible_customControl_name[i].ToString();
                    tpCustom2.Controls.Add((Control)m_all_customControls[customControlName]);
                    ((Control)m_all_customControls[customControlName]).Top = 8 + (i - 8) * 24;

                    tpCustom2.Controls.Add((Control)m_all_customControls[customControlName + "InfoLabel"]);
                    ((Control)m_all_customControls[customControlName + "InfoLabel"]).Top = 8 + (i - 8) * 24;

                    tpCustom2.Controls.Add((Control)m_all_customControls[customControlName + "Label"]);
                    ((Control)m_all_customControls[customControlName + "Label"]).Top = 8 + (i - 8) * 24;
                }
            }
            else
            {
                tabControl1.Controls.Remove(tpCustom2);
            }

            // The first tab takes up to eight fields, and index is reused as the loop bound. With
            // 5 visible, index is 5 and rows sit at Top 8, 32, 56, 80 and 104. With none visible,
            // the page is removed.
            if (m_visible_customControl_name.Count > 0)
            {
                if (m_visible_customControl_name.Count < 8)
                {
                    index = m_visible_customControl_name.Count;
                }
                else
                {
                    index = 8;
                }

                for (int i = 0; i < index; i++)
                {
                    customControlName = m_visible_customControl_name[i].ToString();
                    tpCustom1.Controls.Add((Control)m_all_customControls[customControlName]);
                    ((Control)m_all_customControls[customControlName]).Top = 8 + i * 24;

                    tpCustom1.Controls.Add((Control)m_all_customControls[customControlName + "InfoLabel"]);
                    ((Control)m_all_customControls[customControlName + "InfoLabel"]).Top = 8 + i * 24;

                    tpCustom1.Controls.Add((Control)m_all_customControls[customControlName + "Label"]);
                    ((Control)m_all_customControls[customControlName + "Label"]).Top = 8 + i * 24;
                }
            }
            else
            {
                tabControl1.Controls.Remove(tpCustom1);
            }
        }

		/// <summary>
		/// Reads the asset's picture rows whose record_status is 1, ordered by picture_position.
		/// Rows with bytes are appended to ctrlCapPict.ListPictures as existing pictures. Rows with
		/// null or empty bytes each become an entry in a context menu, and the download button
		/// appears only when that menu has at least one entry. Any exception is logged and
		/// swallowed, so pictures added before the failure stay in the list.
		/// </summary>
		private void LoadPictures(WtAsset asset)
		{
			try
			{
				WtSqlSelect select = new WtSqlSelect();
				select.AddFromTable("asset_picture");
				select.AddSelectColumn("picture_id");
				select.AddSelectColumn("file_name");
				select.AddSelectColumn("picture");
				select.SetOrderBy("picture_position");
				select.AddWhereCriteria("asset_id", "=", asset.AssetId);
				select.AddWhereCriteria("record_status", "=", 1);
				WtSqlResults rs = select.ExecuteSql(WtPpcUtility.cn, null);

				if (rs.RowCount > 0)
				{
					ContextMenu reDownloadPictureMenu = new ContextMenu();
					MenuItem item;
					for (int i = 0; i < rs.RowCount; i++)
					{
                        byte[] pictureContent = rs.GetValueAsByteArray("picture", i);
                        // A row with no bytes cannot be displayed, so it is offered for download
                        // instead of being added to the picture list.
                        if (pictureContent == null || pictureContent.Length == 0)
                        {
                            item = new MenuItem();
                            item.Text = rs.GetValueAsString("file_name", i);
                            // The item text is the file name, and DownloadPictureItem_Click sends
                            // that text to the service to choose the picture. Changing the text
                            // would change which picture is requested.
                            item.Click += new EventHandler(DownloadPictureItem_Click);
                            reDownloadPictureMenu.MenuItems.Add(item);
                        }
                        else
                        {
                            CapturePicture.PictureProperties pict = new CapturePicture.PictureProperties();
                            pict.PictureId = rs.GetValueAsInt("picture_id", i);
                            pict.FileName = rs.GetValueAsString("file_name", i);
                            pict.Picture = rs.GetValueAsByteArray("picture", i);
                            // IsNewPicture is false because these pictures were read from the
                            // local table rather than captured on this form.
                            pict.IsNewPicture = false;

                            ctrlCapPict.ListPictures.Add(pict);
                        }
					}

                    // The download button and its menu are set up only when at least one row
                    // lacked bytes.
                    if (reDownloadPictureMenu.MenuItems.Count > 0)
                    {
                        this.DownloadPictureButton.Visible = true;
                        this.DownloadPictureButton.ContextMenu = reDownloadPictureMenu;
                        // BringToFront keeps the button above any control that overlaps it.
                        this.DownloadPictureButton.BringToFront();
                    }
				}
			}
			catch (System.Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "EditAsset.LoadPictures(): " + ex.ToString());
			}
		}

        /// <summary>
        /// Shows the wait cursor, then asks the asset service for the picture named by the clicked
        /// menu item. On a non-empty reply, decodes the base64 data, adds the picture to the
        /// control and displays it. It then writes the bytes to the local store and removes the
        /// menu item. A failed reply or an unready service shows a message, and exceptions are
        /// logged.
        /// </summary>
        private void DownloadPictureItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Without a ready service no request is made, and only the connection error
                // message is shown.
                if (MASync.IsAssetServiceReady())
                {
                    MobileAsset.AssetTrackingService.PelmeviaError error = null;
                    MobileAsset.AssetTrackingService.AssetPicture ap
                        = MASync.AssetService.GetPicture(MASync.ConnectionToken, m_asset.AssetId, true, "asset", (sender as MenuItem).Text, out error);
                    // A null reply, a null Picture64 or an empty Picture64 all count as a failed
                    // download. The error out value is not read.
                    if (ap != null && ap.Picture64 != null && ap.Picture64.Length > 0)
                    {
                        WtAssetRules rule = new WtAssetRules();
                        CapturePicture.PictureProperties pict = new CapturePicture.PictureProperties();
                        // The picture id is looked up locally from the asset id, the file name the
                        // service returned and "asset", so the picture carries the id of its
                        // existing local row.
                        pict.PictureId = rule.GetAssetPictureId(m_asset.AssetId, ap.FileName, "asset");
                        pict.FileName = ap.FileName;
                        pict.Picture = System.Convert.FromBase64String(ap.Picture64);
                        pict.IsNewPicture = false;

                        this.ctrlCapPict.ListPictures.Add(pict);
                        // A negative current index gives 0. Otherwise the index moves to the last
                        // entry, which is the picture just added. For example, with three pictures
                        // and index 1, the add makes Count 4 and the index 3.
                        if (this.ctrlCapPict.CurrentPicIndex < 0)
                        {
                            this.ctrlCapPict.CurrentPicIndex = 0;
                        }
                        else
                        {
                            this.ctrlCapPict.CurrentPicIndex = this.ctrlCapPict.ListPictures.Count - 1;
                        }
                        // ShowCurrentPicture runs after the index is set so that the display
                        // reflects the chosen position.
                        this.ctrlCapPict.ShowCurrentPicture();

                        // Passes the new list count, 4 in the example above, along with the
                        // decoded bytes. After the store, the menu item is removed so the same
                        // file cannot be requested from the menu again.
                        rule.UpdateExistingPicture(m_asset.AssetId, pict.FileName, "asset", ctrlCapPict.ListPictures.Count, pict.Picture);

                        (this.DownloadPictureButton.ContextMenu as ContextMenu).MenuItems.Remove(sender as MenuItem);
                    }
                    else
                    {
                        // Reached when the service answered but sent no picture data. The menu
                        // item stays so the download can be retried.
                        MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_DOWNLOAD_PICTURE, this.Text);
                    }
                }
                else
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_ERROR_CONNECT_SERVICE, this.Text);
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the cursor reset below still runs,
                // because it sits after the catch.
                PelmeviaLogger.Log(WtLogLevel.error, "EditAsset.DownloadPicture: " + ex.ToString());
            }

            // Restoring the default cursor undoes the wait cursor set at the start on every path
            // that reaches the end of the method.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }
        #endregion
    }
}
