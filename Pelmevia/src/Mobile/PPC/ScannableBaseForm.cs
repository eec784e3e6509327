/*
 * Base form for scanning screens. It walks the user through an ordered list of input controls,
 * lets fields be pinned so they are skipped, and resolves scanned text to an asset. ControlList
 * holds WtControl entries in focus order, and gnCurrentControl indexes the current one. Tab, Enter
 * and the focus helpers move that index past disabled, pinned or excluded entries; running off the
 * end hides the input panel and calls the ClickOKButton hook. The ToggleLabel overloads flip a
 * label between its normal color and Silver, lock or unlock the paired editors, and set CtlPinned
 * on the matching list entry so later advances skip it. Tapping the form shows a one-item menu at
 * the last mouse-down point that shows or hides the soft keyboard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Utility;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// Subclasses fill ControlList and override ClickOKButton and ClickCancelButton. The base class
	/// supplies navigation, pinning, asset lookup and the keyboard menu around them.
	/// </summary>
	public class ScannableBaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The device's soft keyboard. Writes to Enabled go through InputPanelEnabled or through
		/// the probe in ScannableBaseForm_Click, and both of them catch exceptions.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel m_inputPanel;
        /// <summary>
        /// Built with one item only, so MenuItems[0] in ScannableBaseForm_Click is
        /// menuItemKeyboard.
        /// </summary>
        private System.Windows.Forms.ContextMenu m_contextMenu;
        private System.Windows.Forms.MenuItem menuItemKeyboard;
		/// <summary>
		/// Index into ControlList of the control treated as current. Advancing increments before
		/// testing, so from the default 0 the first advance lands on index 1. After running off the
		/// end, it stays at or past ControlList.Count until SetCurrentControl or a subclass resets
		/// it.
		/// </summary>
		protected int gnCurrentControl;
		/// <summary>
		/// Entries are cast to WtControl everywhere in this class, so any other object added here
		/// makes navigation and ToggleLabel throw InvalidCastException. The order of the list is
		/// the focus order.
		/// </summary>
		protected ArrayList ControlList = new ArrayList();
		/// <summary>
		/// Last mouse-down position in the sender's coordinates. MouseDown sets it before Click
		/// fires, and the Click handler uses it to place the context menu.
		/// </summary>
		private int m_X;
		private int m_Y;

		public ScannableBaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );

			System.GC.Collect();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            m_inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();

            m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemKeyboard = new System.Windows.Forms.MenuItem();
            m_contextMenu.MenuItems.Add(this.menuItemKeyboard);
            menuItemKeyboard.Text = "Keyboard";
            menuItemKeyboard.Click += new EventHandler(menuItem1_Click);

			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 318);
			this.ControlBox = false;
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
			this.Click+=new EventHandler(ScannableBaseForm_Click);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ScannableBaseForm_Closing);
			
			//Control Event Handlers
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Tab_KeyPress);
		}
		#endregion

		/// <summary>
		/// A Tab key press reaching the form advances focus, just as Enter does in ProcessKeyPress.
		/// </summary>
		private void Tab_KeyPress(object sender,KeyPressEventArgs e)
		{
			if(e.KeyChar=='\t')
			{
				SetFocusOnNextAvailControl();
			}
		}

		/// <summary>
		/// Catch the ESC and ENTER key on the form
		/// </summary>
		public void ProcessKeyPress(object sender,KeyPressEventArgs e)
		{
			// Escape calls the ClickCancelButton hook and does not move focus. Enter ('\r')
			// advances focus, and on the last field that ends in ClickOKButton.
			if(e.KeyChar==(char)Keys.Escape)
			{
				ClickCancelButton();
			}
			if(e.KeyChar=='\r')
			{
				SetFocusOnNextAvailControl();
			}
		}

		/// <summary>
		/// Sets the soft keyboard state and discards any exception the platform throws. Callers
		/// such as the Closing handler and the menu click therefore never fail because of the input
		/// panel.
		/// </summary>
		private void InputPanelEnabled(bool bEnabledState)
		{
			try
			{
				m_inputPanel.Enabled=bEnabledState;
			}
			catch(Exception)
			{
			}
		}	

		/// <summary>
		/// Advances gnCurrentControl to the next entry that is enabled, not pinned and not a
		/// System.Windows.Forms.DateTimePicker, then focuses it. Example: with four entries,
		/// current index 0 and entry 1 pinned, the loop tests 1 (skipped), then 2 (accepted), and
		/// focuses entry 2.
		/// </summary>
		protected void SetFocusOnNextAvailControl()
		{
			bool bNextFocusable = true;

			while(bNextFocusable)
			{
				gnCurrentControl ++;

				// Running past the last entry ends the walk. The keyboard is hidden and the OK
				// hook runs instead of anything being focused. Example: with three entries and
				// index 2, the increment gives 3, which equals Count.
				if(gnCurrentControl >= ControlList.Count)
				{
					InputPanelEnabled(false);
					ClickOKButton();
					return;
				}
				else
				{
					// The full type name is needed because the using alias at the top makes the
					// short name DateTimePicker mean the custom control.
					if(((WtControl)ControlList[gnCurrentControl]).CtlEnabled && 
						!((WtControl)ControlList[gnCurrentControl]).CtlPinned &&
						!(((WtControl)ControlList[gnCurrentControl]).ControlObj is System.Windows.Forms.DateTimePicker ))
					{
						bNextFocusable = false;
					}
				}
			}
			
			((WtControl)ControlList[gnCurrentControl]).ControlObj.Focus();
		}

		/// <summary>
		/// Same walk as the parameterless overload. An enabled, unpinned
		/// System.Windows.Forms.DateTimePicker is accepted when bIgnoreDateTimePicker is false and
		/// skipped when it is true.
		/// </summary>
		protected void SetFocusOnNextAvailControl(bool bIgnoreDateTimePicker)
		{
			bool bNextFocusable = true;
			
			while(bNextFocusable)
			{
				gnCurrentControl ++;

				if(gnCurrentControl >= ControlList.Count)
				{
					InputPanelEnabled(false);
					ClickOKButton();
					return;
				}
				else
				{
					if(((WtControl)ControlList[gnCurrentControl]).CtlEnabled && 
						!((WtControl)ControlList[gnCurrentControl]).CtlPinned)
					{
						bNextFocusable = false;
						// bNextFocusable is the loop flag, so setting it to true here keeps the
						// search going past the picker.
						if(((WtControl)ControlList[gnCurrentControl]).ControlObj is System.Windows.Forms.DateTimePicker )
							bNextFocusable = bIgnoreDateTimePicker;
					}
				}
			}

			((WtControl)ControlList[gnCurrentControl]).ControlObj.Focus();
		}		

		/// <summary>
		/// Moves the cursor to the first entry whose CtlName equals sControlName by ordinal string
		/// comparison. If none matches, gnCurrentControl keeps its old value. The next advance
		/// starts from the entry after the one found.
		/// </summary>
		protected void SetCurrentControl(string sControlName)
		{
			for(int i=0;i<ControlList.Count;i++)
			{
				if((((WtControl)ControlList[i]).CtlName)==sControlName)
				{
					gnCurrentControl=i;
					break;
				}
			}
		}

		/// <summary>
		/// Empty here. Overrides run when focus advances past the last entry of ControlList.
		/// </summary>
		protected virtual void ClickOKButton()
		{
		}

		/// <summary>
		/// Empty here. Overrides run when Escape reaches ProcessKeyPress.
		/// </summary>
		protected virtual void ClickCancelButton()
		{
		}

		/// <summary>
		/// Turns the soft keyboard off on every close, so it is not left enabled after this form
		/// goes away.
		/// </summary>
		private void ScannableBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			InputPanelEnabled(false);
		}

		/// <summary>
		/// Trims the text box contents before the lookup. On success it overwrites the box with the
		/// asset's AssetTag, so a scanned serial is replaced by the tag it resolved to. On failure
		/// the text stays as typed, and asset holds whatever the string overload produced.
		/// </summary>
		protected bool SearchAsset(PPC.Asset.Rules.WtAssetRules assetRules, TextBox inputText, out Generated.WtAsset asset)
		{			
			bool bFound = false;

			if (SearchAsset(assetRules, inputText.Text.Trim(), out asset))
			{
				// update with latest asset tag
				inputText.Text = asset.AssetTag;
				bFound = true;
			}

			return bFound;
		}

		protected bool SearchAsset(PPC.Asset.Rules.WtAssetRules assetRules, string sInput, out Generated.WtAsset asset)
		{
			bool bFound = false;

			Asset.Rules.WtAssetRules.MatchType matchType = PPC.Asset.Rules.WtAssetRules.MatchType.MatchNone;
			// matchType starts at MatchNone and the rules fill it in. Any value other than the
			// three handled below leaves bFound false.
			asset = assetRules.GetAssetOrSerial(sInput, ref matchType);
			// When a serial is shared by several assets, the user picks one in a modal search
			// dialog. If the dialog is not closed with OK, bFound stays false and asset keeps the
			// value from GetAssetOrSerial.
			if (matchType == Asset.Rules.WtAssetRules.MatchType.MatchSerialMultipleAssets)
			{
				PPC.Asset.SearchForm searchForm = new Asset.SearchForm(sInput, WtObjectType.Asset);
				if (searchForm.ShowDialog() == DialogResult.OK)
				{
					// A new object is passed by ref so GetAsset can fill it for the selected
					// value. GetAsset's return value decides bFound.
					asset = new Generated.WtAsset();
					bFound = assetRules.GetAsset(searchForm.SelectedValue, ref asset);						
				}
			}
			else if (matchType == Asset.Rules.WtAssetRules.MatchType.MatchSerialOneAsset)
			{				
				// For a single serial match, and likewise for a direct tag match below, the asset
				// returned by GetAssetOrSerial is used as is.
				bFound = true;
			}
			else if (matchType == Asset.Rules.WtAssetRules.MatchType.MatchAsset)
			{
				bFound = true;
			}
			return bFound;
		}


		private void ScannableBaseForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_X=e.X;
			m_Y=e.Y;
		}

		private void ScannableBaseForm_Click(object sender, System.EventArgs e)
		{
			try
			{
                // This self-assignment is a probe. If reading or writing the input panel throws,
                // the handler returns without showing the menu, so the reads of Enabled below run
                // only when the panel responds.
                m_inputPanel.Enabled = m_inputPanel.Enabled;
			}
			catch(Exception)
			{
				return;
			}
			// The caption names the action the item will take: show when the keyboard is off, hide
			// when it is on. Both branches show the menu at the last mouse-down point, relative to
			// the clicked control.
			if(!m_inputPanel.Enabled)
			{
				m_contextMenu.MenuItems[0].Text ="Show keyboard";
                m_contextMenu.Show((Control)sender,new Point(m_X,m_Y));
			}
			else
			{
				m_contextMenu.MenuItems[0].Text ="Hide keyboard";
				m_contextMenu.Show((Control)sender,new Point(m_X,m_Y));
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Inverts the current keyboard state, which matches the caption set in
			// ScannableBaseForm_Click.
			InputPanelEnabled(!m_inputPanel.Enabled);
		}

		/// <summary>
		/// Defaults to WhiteSmoke, the form's own BackColor from InitializeComponent, and to moving
		/// focus on when pinning.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl)
		{
			ToggleLabel(LabelControl,EditControl,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl,EditControl,true, OriginalBackColor);
		}

		/// <summary>
		/// Silver marks the pinned state. A label that is not Silver becomes Silver with a border
		/// and makes its text box read-only; a Silver label is restored to OriginalBackColor and
		/// unlocked. If OriginalBackColor were Silver, the label would stay Silver and every later
		/// call would unlock again instead of pinning.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl,bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;

			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				EditControl.ReadOnly=true;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				EditControl.ReadOnly=false;
				bFlipState=false;
			}
			LabelControl.Refresh();
			EditControl.Refresh();
			// Only the first list entry holding EditControl is updated, and CtlPinned makes
			// SetFocusOnNextAvailControl skip it. If the control just pinned is the current one
			// and bMoveToNextControl is true, focus moves on, and on the last entry that calls
			// ClickOKButton. Unpinning never moves focus.
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==EditControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Pins or unpins several text boxes under one label. The single label color test decides
		/// the new state for all of them.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox[] EditControls,bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;

			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				for(int i=0;i<EditControls.Length;i++)
				{
					EditControls[i].ReadOnly=true;
				}
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				for(int i=0;i<EditControls.Length;i++)
				{
					EditControls[i].ReadOnly=false;
				}
				bFlipState=false;
			}
			LabelControl.Refresh();
			for(int i=0;i<EditControls.Length;i++)
			{
				EditControls[i].Refresh();
			}
			// Each box is matched on its own, and the inner break only ends the search for that
			// box. If a box is current when pinned, focus advances and gnCurrentControl changes,
			// so later boxes are compared against the new index.
			for(int j=0;j<EditControls.Length;j++)
			{
				for(int i=0;i<ControlList.Count;i++)
				{
					if(((WtControl)ControlList[i]).ControlObj==EditControls[j])
					{
						((WtControl)ControlList[i]).CtlPinned=bFlipState;
						if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
						{
							SetFocusOnNextAvailControl();
							break;
						}
						break;
					}

				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, Control InfoLabel)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,true, System.Drawing.Color.WhiteSmoke);
		}
		
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, Control InfoLabel, bool bMoveToNextControl)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,bMoveToNextControl, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, Control InfoLabel, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,true, OriginalBackColor);
		}

		/// <summary>
		/// Works like the single text box version, but the InfoLabel is hidden while pinned and
		/// shown again when unpinned.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, Control InfoLabel, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;

			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				EditControl.ReadOnly=true;
				InfoLabel.Visible=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				EditControl.ReadOnly=false;
				InfoLabel.Visible=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			InfoLabel.Refresh();
			EditControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==EditControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker EditControl, Control InfoLabel)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker EditControl, Control InfoLabel, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,true, OriginalBackColor);
		}

		/// <summary>
		/// The unqualified DateTimePicker here is the custom control from the using alias. It is
		/// disabled rather than made read-only.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker EditControl, Control InfoLabel, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				EditControl.Enabled=false;
				InfoLabel.Visible=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				EditControl.Enabled=true;
				InfoLabel.Visible=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			InfoLabel.Refresh();
			EditControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==EditControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// These overloads take the platform System.Windows.Forms.DateTimePicker and mirror the
		/// custom-control ones above.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.DateTimePicker EditControl, Control InfoLabel, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl,EditControl,InfoLabel,true, OriginalBackColor);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.DateTimePicker EditControl, Control InfoLabel, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				EditControl.Enabled=false;
				InfoLabel.Visible=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				EditControl.Enabled=true;
				InfoLabel.Visible=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			InfoLabel.Refresh();
			EditControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==EditControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl)
		{
			ToggleLabel(LabelControl, ComboControl,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl, bool bMoveToNextControl)
		{
			ToggleLabel(LabelControl, ComboControl,bMoveToNextControl, System.Drawing.Color.WhiteSmoke);
		}
		
		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, ComboControl,true, OriginalBackColor);
		}

		/// <summary>
		/// Pinning disables the combo box rather than setting a read-only flag, and unpinning
		/// enables it again.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;

			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				ComboControl.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				ComboControl.Enabled=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			ComboControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==ComboControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}


		protected void ToggleLabel(ClickableLabel LabelControl, NumericUpDown NumericControl)
		{
			ToggleLabel(LabelControl, NumericControl,true, System.Drawing.Color.WhiteSmoke);
		}
		
		protected void ToggleLabel(ClickableLabel LabelControl, NumericUpDown NumericControl, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, NumericControl,true, OriginalBackColor);
		}

		/// <summary>
		/// The numeric control is disabled while pinned and enabled when unpinned.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, NumericUpDown NumericControl, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;

			if(LabelControl.BackColor!=Color.Silver)
			{				
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				NumericControl.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				NumericControl.Enabled=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			NumericControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==NumericControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, NumericUpDown NumericControl)
		{
			ToggleLabel(LabelControl, CheckBoxControl, NumericControl,true, System.Drawing.Color.WhiteSmoke);
		}
		
		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, NumericUpDown NumericControl, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, CheckBoxControl, NumericControl,true, OriginalBackColor);
		}

		/// <summary>
		/// The check box and the numeric control are locked and unlocked together. The list loop
		/// stops at the first entry holding either one, so only that entry's CtlPinned changes.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, NumericUpDown NumericControl, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				CheckBoxControl.Enabled=false;
				NumericControl.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				CheckBoxControl.Enabled=true;
				NumericControl.Enabled=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			CheckBoxControl.Refresh();
			NumericControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==NumericControl ||
					((WtControl)ControlList[i]).ControlObj==CheckBoxControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}


		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo)
		{
			ToggleLabel(LabelControl, txt, cbo,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, txt, cbo,true, OriginalBackColor);
		}

		/// <summary>
		/// cbo may be null, in which case only the text box is handled. The text box is both
		/// disabled and made read-only while pinned. Only the text box's entry in ControlList is
		/// marked pinned.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				if(cbo!=null)
					cbo.Enabled=false;
				txt.Enabled=false;
				txt.ReadOnly=true;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				if(cbo!=null)
					cbo.Enabled=true;
				txt.Enabled=true;
				txt.ReadOnly=false;
				bFlipState=false;
			}
			LabelControl.Refresh();
			if(cbo!=null)
				cbo.Refresh();
			txt.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==txt)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl)
		{
			ToggleLabel(LabelControl, CheckBoxControl,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, CheckBoxControl,true, OriginalBackColor);
		}

		/// <summary>
		/// The check box is disabled while pinned, and its list entry is marked so the focus walk
		/// skips it.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				CheckBoxControl.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				CheckBoxControl.Enabled=true;
				bFlipState=false;
			}
			LabelControl.Refresh();
			CheckBoxControl.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==CheckBoxControl)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Here DateTimePicker means the custom control, and inside these methods the parameter
		/// name hides the type name.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker)
		{
			ToggleLabel(LabelControl, DateTimePicker,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, DateTimePicker,true, OriginalBackColor);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				DateTimePicker.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				DateTimePicker.Enabled=true;
				bFlipState=false;
			}

			LabelControl.Refresh();
			DateTimePicker.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==DateTimePicker)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}


		protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.DateTimePicker DateTimePicker)
		{
			ToggleLabel(LabelControl, DateTimePicker,true, System.Drawing.Color.WhiteSmoke);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.DateTimePicker DateTimePicker, Color OriginalBackColor)
		{
			ToggleLabel(LabelControl, DateTimePicker,true, OriginalBackColor);
		}

		/// <summary>
		/// The parameterless SetFocusOnNextAvailControl skips this platform type whether or not it
		/// is pinned. Its CtlPinned flag therefore affects mainly the overload taking
		/// bIgnoreDateTimePicker.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.DateTimePicker DateTimePicker, bool bMoveToNextControl, Color OriginalBackColor)
		{
			bool bFlipState=false;
			
			if(LabelControl.BackColor!=Color.Silver)
			{
				LabelControl.BackColor=Color.Silver;
				LabelControl.BorderStyle=BorderStyle.FixedSingle; 
				DateTimePicker.Enabled=false;
				bFlipState=true;
			}
			else
			{
				LabelControl.BackColor=OriginalBackColor;
				LabelControl.BorderStyle=BorderStyle.None; 
				DateTimePicker.Enabled=true;
				bFlipState=false;
			}

			LabelControl.Refresh();
			DateTimePicker.Refresh();
			for(int i=0;i<ControlList.Count;i++)
			{
				if(((WtControl)ControlList[i]).ControlObj==DateTimePicker)
				{
					((WtControl)ControlList[i]).CtlPinned=bFlipState;
					if(bFlipState && gnCurrentControl==i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
						break;
					}
					break;
				}
			}
		}


	}
}
