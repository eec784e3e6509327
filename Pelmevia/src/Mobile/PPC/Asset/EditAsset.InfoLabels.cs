/*
 * Handles clicks on the edit-asset form's info labels and builds the form's control list. Each
 * info-label handler opens a modal SearchForm seeded with the trimmed text of its field, and on OK
 * writes SelectedValue back into that field. Around each dialog, bInfoClicked is set true and then
 * cleared after the form is disposed. Site and location picks then call SiteEdit_Validating and
 * LocationEdit_LostFocus directly, so the synchronization in those handlers runs without a real
 * focus change. User-defined field labels either pass their controls to ToggleLabel or open a
 * search; the text fields load their predefined values on first use. InitializeControlArray
 * refills ControlList in a fixed order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Asset {
	#region Public Class EditAsset (Control-Class ONLY)
	
	public partial class EditAsset : ScannableBaseForm {
		#region Event Handlers

		/// /// <summary>
		/// Synchronize the asset site control with the search display control's content
		/// </summary>
		/// 
		private void SiteInfoLabel_Click(object sender, System.EventArgs e) {
            // The flag stays true while the search dialog is open and is cleared only after the
            // dialog is disposed.
            bInfoClicked = true;
			// Seeding with the trimmed current text lets the search start from what the user
			// already typed or scanned.
			SearchForm f = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
			if (f.ShowDialog() == DialogResult.OK) {
				// Only OK copies the pick; on cancel the site text is left as it was.
				SiteEdit.Text = f.SelectedValue;
			}
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // released here explicitly.
            f.Dispose();
            // The flag is cleared before SiteEdit_Validating is called on the next lines, so that
            // handler runs with bInfoClicked false. The call happens whether or not OK was
            // pressed.
            bInfoClicked = false;
            // location control synchronization is contained in the SiteEdit Validating event handler,
            //so I fire up the event handler here to trigger the position control 
            //synchronization.
            SiteEdit_Validating(null, null);
		}

		/// /// <summary>
		/// Synchronize the asset location control with the search display control's content
		/// </summary>
		/// 
		private void LocationInfoLabel_Click(object sender, System.EventArgs e) {
			// Locations are searched within a site, so a site must be entered first; an empty or
			// whitespace-only site goes to the else branch instead of opening the dialog.
			if (SiteEdit.Text.Trim().Length > 0) {
                bInfoClicked = true;
				// Both the site and the current location are passed, so the search can be narrowed
				// to the chosen site.
				SearchForm f = new SearchForm(SiteEdit.Text.Trim(), LocationEdit.Text.Trim(), WtObjectType.Location);
				// SelectedValue is read before the dialog is shown and kept as a baseline. After
				// the dialog it is compared with the new value to decide whether location resync
				// is needed.
				string sLocBeforeShowDialog = f.SelectedValue;
				// A value is accepted on OK, and also when the dialog closes another way but
				// SelectedValue is non-empty. If the dialog is cancelled and SelectedValue is null
				// or "", the location text is left alone.
				if (f.ShowDialog() == DialogResult.OK || (f.SelectedValue != "" && f.SelectedValue != null)) {
                    // The text is overwritten even when the pick equals the baseline; only the
                    // resync below depends on a change.
                    LocationEdit.Text = f.SelectedValue;
					//position control synchronization used to be contained in Locationedit
					//Lostfocus event handler, so I fire up the event handler here to trigger 
					//the synchronization.
                    if (sLocBeforeShowDialog != f.SelectedValue) {
                        // The flag is cleared before LocationEdit_LostFocus runs, so that handler
                        // sees false. Example: baseline "A" and pick "B" triggers the resync;
                        // baseline "A" and pick "A" skips it.
                        bInfoClicked = false;
                        LocationEdit_LostFocus(null, null);
                    }
				}
                // Dispose and the flag reset run on every path through the dialog branch, whether
                // or not a value was taken.
                f.Dispose();
                bInfoClicked = false;
            } else {
				// With no site, any location text is cleared, the user is told to pick a site (the
				// form caption is the message title), and focus moves to the site box.
				LocationEdit.Text = "";
				MessageBox.Show(WtLanguageStrings.MOBILEASSET_PPC_PICK_A_SITE, this.Text);
				SiteEdit.Focus();
			}			
		}

		/// /// <summary>
		/// Synchronize the asset item control with the search display control's content
		/// </summary>
		/// 
		private void ItemInfoLabel_Click(object sender, System.EventArgs e) {
            // Same dialog pattern as the site label, but without any follow-up synchronization
            // call.
            bInfoClicked = true;
			SearchForm f = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
			if (f.ShowDialog() == DialogResult.OK) {
				ItemEdit.Text = f.SelectedValue;
				// A value chosen from the search list is marked valid in m_DataValid, so it is not
				// treated as unchecked free text.
				m_DataValid.ItemValid = true;
				// Focus moves on to the description label only after a successful pick; on cancel
				// focus is not moved.
				DescriptionTextLabel.Focus();
			}
            f.Dispose();
            bInfoClicked = false;
		}

		/// /// <summary>
		/// Synchronize the asset parent control with the search display control's content
		/// </summary>
		/// 
		private void ParentInfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			// Parent assets are searched with the Asset object type, the same type as the asset
			// being edited.
			SearchForm f = new SearchForm(ParentEdit.Text.Trim(), WtObjectType.Asset);
			if (f.ShowDialog() == DialogResult.OK) {
				ParentEdit.Text = f.SelectedValue;
				// Unlike the item, department, manufacturer and supplier handlers, no m_DataValid
				// flag is set here; focus just returns to the parent box.
				ParentEdit.Focus();
			}
            f.Dispose();
            bInfoClicked = false;
		}

		/// /// <summary>
		/// Synchronize the asset department control with the search display control's content
		/// </summary>
		/// 
		private void DepartmentInfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(DeptEdit.Text.Trim(), WtObjectType.Department);
			if (f.ShowDialog() == DialogResult.OK) {
				DeptEdit.Text = f.SelectedValue;
				// The department pick is marked valid, in the same way as the item.
				m_DataValid.DepartmentValid = true;
			}
            f.Dispose();
            bInfoClicked = false;
		}

		/// /// <summary>
		/// Synchronize the asset manufacturer control with the search display control's content
		/// </summary>
		/// 
		private void ManufacturerInfoLabel_Click(object sender, System.EventArgs e) {           
            bInfoClicked = true;
            SearchForm f = new SearchForm(ManufacturerEdit.Text.Trim(), WtObjectType.Manufacturer);
			if (f.ShowDialog() == DialogResult.OK) {
				ManufacturerEdit.Text = f.SelectedValue;
				// The manufacturer pick is marked valid in m_DataValid only when the dialog
				// returns OK.
				m_DataValid.ManufacturerValid = true;
			}
            f.Dispose();
            bInfoClicked = false;
		}

		/// /// <summary>
		/// Synchronize the asset supplier control with the search display control's content
		/// </summary>
		/// 
		private void VendorInfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			// Suppliers are searched with the Supplier object type; the handler is wired to the
			// vendor label and writes into SupplierEdit.
			SearchForm f = new SearchForm(SupplierEdit.Text.Trim(), WtObjectType.Supplier);
			if (f.ShowDialog() == DialogResult.OK) {
				SupplierEdit.Text = f.SelectedValue;
				// The supplier pick is marked valid in m_DataValid only when the dialog returns
				// OK.
				m_DataValid.SupplierValid = true;
			}
            f.Dispose();
            bInfoClicked = false;
		}

		/// /// <summary>
		/// Synchronize the asset user-defined fields control with the search display control's content.
		/// </summary>
		///
		private void usrdeftext1Label_Click(object sender, System.EventArgs e) {
            // Clicking the caption label passes that label, its value control, its info label and
            // WhiteSmoke to ToggleLabel. Every user-defined field below repeats this pattern with
            // its own three controls.
            ToggleLabel(this.usrdeftext1Label, this.usrdeftext1, this.usrdeftext1InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		private void usrdeftext1InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			// Predefined values for this field are loaded only when m_bUsrdefText1ValuesLoaded is
			// false. The field name string given to the loader must match the control.
			if (!m_bUsrdefText1ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext1");
			}
			// Text fields use the five-argument constructor: the field name, the field's NotExtra
			// flag, and the value list loaded above. The dialog searches with the AssetUserdefText
			// type.
			SearchForm f = new SearchForm(usrdeftext1.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext1", m_bUsrdefText1NotExtra, m_alUserdefText1Values);
			if (f.ShowDialog() == DialogResult.OK) {
				// The pick is copied into the text box on OK; no validity flag is set for
				// user-defined fields.
				usrdeftext1.Text = f.SelectedValue;
			}
			// The dialog is disposed and the flag cleared on both the OK and cancel paths.
			f.Dispose();
            bInfoClicked = false;
		}

		/// <summary>
		/// Same toggle as usrdeftext1Label_Click, using the second field's controls.
		/// </summary>
		private void usrdeftext2Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext2Label, usrdeftext2, this.usrdeftext2InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same load-on-first-use then search flow as usrdeftext1, keyed by "usrdeftext2" with its
		/// own loaded flag, NotExtra flag and value list.
		/// </summary>
		private void usrdeftext2InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText2ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext2");
			}
			// Each text field keeps its own value list, so picks for one field never show another
			// field's values.
			SearchForm f = new SearchForm(usrdeftext2.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext2", m_bUsrdefText2NotExtra, m_alUserdefText2Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext2.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext3Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext3Label, usrdeftext3, this.usrdeftext3InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The third text field repeats the flow with the usrdeftext3 flags and list.
		/// </summary>
		private void usrdeftext3InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText3ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext3");
			}
			SearchForm f = new SearchForm(usrdeftext3.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext3", m_bUsrdefText3NotExtra, m_alUserdefText3Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext3.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext4Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext4Label, usrdeftext4, this.usrdeftext4InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The fourth text field repeats the flow; the name "usrdeftext4" selects both what is
		/// loaded and what is searched.
		/// </summary>
		private void usrdeftext4InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText4ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext4");
			}
			SearchForm f = new SearchForm(usrdeftext4.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext4", m_bUsrdefText4NotExtra, m_alUserdefText4Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext4.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext5Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext5Label, usrdeftext5, this.usrdeftext5InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The fifth text field repeats the flow with its own state.
		/// </summary>
		private void usrdeftext5InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText5ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext5");
			}
			SearchForm f = new SearchForm(usrdeftext5.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext5", m_bUsrdefText5NotExtra, m_alUserdefText5Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext5.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext6Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext6Label, usrdeftext6, this.usrdeftext6InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The sixth text field repeats the flow with its own state.
		/// </summary>
		private void usrdeftext6InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText6ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext6");
			}
			SearchForm f = new SearchForm(usrdeftext6.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext6", m_bUsrdefText6NotExtra, m_alUserdefText6Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext6.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext7Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext7Label, usrdeftext7, this.usrdeftext7InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The seventh text field repeats the flow with its own state.
		/// </summary>
		private void usrdeftext7InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText7ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext7");
			}
			SearchForm f = new SearchForm(usrdeftext7.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext7", m_bUsrdefText7NotExtra, m_alUserdefText7Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext7.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext8Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext8Label, usrdeftext8, this.usrdeftext8InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The eighth text field repeats the flow with its own state.
		/// </summary>
		private void usrdeftext8InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText8ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext8");
			}
			SearchForm f = new SearchForm(usrdeftext8.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext8", m_bUsrdefText8NotExtra, m_alUserdefText8Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext8.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext9Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext9Label, usrdeftext9, this.usrdeftext9InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The ninth text field repeats the flow with its own state.
		/// </summary>
		private void usrdeftext9InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText9ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext9");
			}
			SearchForm f = new SearchForm(usrdeftext9.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext9", m_bUsrdefText9NotExtra, m_alUserdefText9Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext9.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdeftext10Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdeftext10Label, usrdeftext10, this.usrdeftext10InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// The tenth and last text field repeats the flow; its flag and list names end in 10, not
		/// 1, so care is needed when editing.
		/// </summary>
		private void usrdeftext10InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			if (!m_bUsrdefText10ValuesLoaded) {
				LoadCustomTextCtrlsPredefinedValues("usrdeftext10");
			}
			SearchForm f = new SearchForm(usrdeftext10.Text.Trim(), WtObjectType.AssetUserdefText, "usrdeftext10", m_bUsrdefText10NotExtra, m_alUserdefText10Values);
			if (f.ShowDialog() == DialogResult.OK) {
				usrdeftext10.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefnumber1Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefnumber1Label, usrdefnumber1, this.usrdefnumber1InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Number fields use the three-argument constructor with no predefined value list or load
		/// step. They are still searched with the AssetUserdefText type and are told apart only by
		/// the field name string.
		/// </summary>
		private void usrdefnumber1InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefnumber1.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefnumber1");
			if (f.ShowDialog() == DialogResult.OK) {
				// The pick is written as text; no numeric check is made here.
				usrdefnumber1.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefnumber2Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefnumber2Label, usrdefnumber2, this.usrdefnumber2InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same search flow as usrdefnumber1, keyed by "usrdefnumber2".
		/// </summary>
		private void usrdefnumber2InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefnumber2.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefnumber2");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefnumber2.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefnumber3Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefnumber3Label, usrdefnumber3, this.usrdefnumber3InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same search flow, keyed by "usrdefnumber3".
		/// </summary>
		private void usrdefnumber3InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefnumber3.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefnumber3");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefnumber3.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefnumber4Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefnumber4Label, usrdefnumber4, this.usrdefnumber4InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same search flow, keyed by "usrdefnumber4".
		/// </summary>
		private void usrdefnumber4InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefnumber4.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefnumber4");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefnumber4.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefnumber5Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefnumber5Label, usrdefnumber5, this.usrdefnumber5InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same search flow, keyed by "usrdefnumber5", the last number field.
		/// </summary>
		private void usrdefnumber5InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefnumber5.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefnumber5");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefnumber5.Text = f.SelectedValue;
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefdate1Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefdate1Label, usrdefdate1, this.usrdefdate1InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Date fields are searched like number fields, but the result is set through the control's
		/// Value property, not its Text.
		/// </summary>
		private void usrdefdate1InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			// The search is seeded with the control's displayed text, so the seed is in whatever
			// format the control shows.
			SearchForm f = new SearchForm(usrdefdate1.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefdate1");
			if (f.ShowDialog() == DialogResult.OK) {
				// Convert.ToDateTime parses the string with the current culture. A null string
				// gives DateTime.MinValue, and text that is not a date throws FormatException.
				usrdefdate1.Value = Convert.ToDateTime(f.SelectedValue);
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefdate2Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefdate2Label, usrdefdate2, this.usrdefdate2InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}
        
		/// <summary>
		/// Same date flow as usrdefdate1, keyed by "usrdefdate2".
		/// </summary>
		private void usrdefdate2InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefdate2.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefdate2");
			if (f.ShowDialog() == DialogResult.OK) {
				// As with the first date field, the selected string is parsed and assigned to
				// Value.
				usrdefdate2.Value = Convert.ToDateTime(f.SelectedValue);
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefdate3Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefdate3Label, usrdefdate3, this.usrdefdate3InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same date flow, keyed by "usrdefdate3".
		/// </summary>
		private void usrdefdate3InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefdate3.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefdate3");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefdate3.Value = Convert.ToDateTime(f.SelectedValue);
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefdate4Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefdate4Label, usrdefdate4, this.usrdefdate4InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same date flow, keyed by "usrdefdate4".
		/// </summary>
		private void usrdefdate4InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefdate4.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefdate4");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefdate4.Value = Convert.ToDateTime(f.SelectedValue);
			}
			f.Dispose();
            bInfoClicked = false;
		}

		private void usrdefdate5Label_Click(object sender, System.EventArgs e) {
			ToggleLabel(usrdefdate5Label, usrdefdate5, this.usrdefdate5InfoLabel, 
				System.Drawing.Color.WhiteSmoke);
		}

		/// <summary>
		/// Same date flow, keyed by "usrdefdate5", the last date field.
		/// </summary>
		private void usrdefdate5InfoLabel_Click(object sender, System.EventArgs e) {
            bInfoClicked = true;
			SearchForm f = new SearchForm(usrdefdate5.Text.Trim(), WtObjectType.AssetUserdefText, "usrdefdate5");
			if (f.ShowDialog() == DialogResult.OK) {
				usrdefdate5.Value = Convert.ToDateTime(f.SelectedValue);
			}
			f.Dispose();
            bInfoClicked = false;
		}
		

		#endregion

		#region Private Functions

		/// <summary>
		/// Initialize asset editing main form control list variable "ControlList".
		/// </summary>
		///
		private void InitializeControlArray() {
			// Clearing first lets the method be called again without duplicating entries.
			this.ControlList.Clear();

			// Each entry wraps one control, enabled and not pinned. The order of the Add calls is
			// the order of ControlList: asset, item, optional description, site, location, serial,
			// department, condition.
			WtControl control = new WtControl();
			control.ControlObj = AssetEdit;
            control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

			// The control variable is reused, but each entry is a new WtControl, so the list never
			// holds the same object twice.
			control = new WtControl();
			control.ControlObj = ItemEdit;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

            // The description label is added only when WtPpcUtility.EditAssetTypeFields is true.
            // The list then holds eight entries instead of seven, and every later entry's index is
            // shifted by one.
            if (WtPpcUtility.EditAssetTypeFields) {
				control = new WtControl();
				control.ControlObj = DescriptionTextLabel;
				control.CtlEnabled = true;
				control.CtlPinned = false;
				ControlList.Add(control);
			}

			// The site entry comes before location, matching the form's requirement that a site be
			// chosen before a location can be searched.
			control = new WtControl();
			control.ControlObj = SiteEdit;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

			control = new WtControl();
			control.ControlObj = LocationEdit;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

			control = new WtControl();
			control.ControlObj = SNEdit;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

			control = new WtControl();
			control.ControlObj = DeptEdit;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);

			// The condition combo box is added last, so it is always the final entry.
			control = new WtControl();
			control.ControlObj = cboCondition;
			control.CtlEnabled = true;
			control.CtlPinned = false;
			ControlList.Add(control);
		}

		#endregion
	}
	#endregion
}
