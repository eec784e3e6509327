/*
 * Keeps an asset grid's selection in step with the "transact as whole" links between parent and
 * child assets, for check-out, check-in, transfer and dispose screens. The caller sets Module and
 * AssetLinkingValidateList, then passes selected or unselected asset ids to SetAssetLinkIcons.
 * Added ids may open a Yes/No dialog asking whether to turn off a parent's flag, and a Yes starts
 * an asynchronous model call whose completion clears the matching flags in the in-memory list. Row
 * error and warning images are toggled on the grid's row containers, and children of a flagged
 * parent are selected or unselected with it. A counter of handled ids raises
 * SelectionCompletedHandler once every added id is processed, including ids waiting on the dialog
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MainApp.Common;
using MainApp.Common.Interfaces;
using MainApp.Common.Views;
using MainApp.Common.Controls;
using MainApp.ModuleDataAccess.AssetTrackingServiceReference;
using MainApp.ModuleDataAccess;
using MainApp.ModuleDataAccess.Globals;
using Microsoft.Practices.Composite.Logging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace MainApp.ModuleHelper
{
    /// <summary>
    /// State lives in the fields at the bottom. Module and AssetLinkingValidateList must be set
    /// before SetAssetLinkIcons, because every lookup and cast depends on them.
    /// </summary>
    public class AssetTransAsWholeHelper : IAssetTransAsWholeHelper, INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Picks the row type used to cast the grid's ItemsSource and SelectedItems. CheckOut uses
        /// WtLTVSLAssetForCheckOut, CheckIn and Transfer share WtLTVSLAssetCheckedOutInfo, and
        /// Dispose uses WtLTVSLAssetForDispose. If the bound collection is of another type, the
        /// "as" casts yield null.
        /// </summary>
        public enum ModuleType { CheckIn, CheckOut, Transfer, Dispose };
        /// <summary>
        /// Raised with true from NotifyCaller only, once m_ItemsHandled equals m_Items. Only the
        /// add path of SetAssetLinkIcons sets those counters.
        /// </summary>
        public delegate void SelectionCompleted(bool done);
        public event SelectionCompleted SelectionCompletedHandler;
        #endregion
        #region Constructor
        /// <summary>
        /// The model is also passed to the dialog service cast to IModel, so it must implement that
        /// interface or the constructor throws InvalidCastException.
        /// </summary>
        public AssetTransAsWholeHelper(MainApp.ModuleDataAccess.IAssetTrackingReferenceModel model, IApplicationManager appManager, IDialogService dlgService, ILoggerFacade logger)
        {
            m_Model = model;
            m_AppManager = appManager;
            m_dlgService = dlgService;
            m_logger = logger;
            m_dlgService.InitService(appManager, (IModel)model, logger);
            // Subscribed once for the helper's lifetime. Whenever the model raises this event, the
            // returned ids are cleared from AssetLinkingValidateList and the progress popup is
            // hidden.
            m_Model.TurnOffParentTransAsWholeListCompleted += new EventHandler<TurnOffParentTransAsWholeListCompletedEventArgs>(m_Model_TurnOffParentTransAsWholeListCompleted);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes. Changing Module between an
        /// add and its dialog answer changes which row type the callback casts to.
        /// </summary>
        public ModuleType Module
        {
            get { return m_Module; }
            set
            {
                if (m_Module != value)
                {
                    m_Module = value; 
                    FirePropertyChanged("Module");
                }
            }
        }
        /// <summary>
        /// The parent/child map and flags behind every lookup here. Entries are matched by AssetId,
        /// and GetDirectParentAsset scans their AssetChildIdList. Methods read whichever instance
        /// is current when they run.
        /// </summary>
        public ObservableCollection<AssetLinkingValidate> AssetLinkingValidateList
        {
            get { return m_AssetLinkingValidateList; }
            set
            {
                if (m_AssetLinkingValidateList != value)
                {
                    m_AssetLinkingValidateList = value;
                    FirePropertyChanged("AssetLinkingValidateList"); 
                }
            }
        }

        private void SetStatusMessage(string msg)
        {
        }
        /// <summary>
        /// Reads bChangeAdd. Code in this class writes the field directly, so its own toggles
        /// around programmatic selection changes raise no PropertyChanged. Only this setter
        /// notifies.
        /// </summary>
        public bool IsAdd
        {
            get { return bChangeAdd; }
            set { bChangeAdd = value; FirePropertyChanged("IsAdd"); }
        }
        /// <summary>
        /// Same pattern as IsAdd for bChangeRemove. The two flags are always set together in this
        /// class.
        /// </summary>
        public bool IsRemove
        {
            get { return bChangeRemove; }
            set { bChangeRemove = value; FirePropertyChanged("IsRemove"); }
        }
        /// <summary>
        /// AddSelectedRowIcon writes m_StatusMessage directly, so that message is stored without a
        /// StatusMessage notification.
        /// </summary>
        public string StatusMessage
        {
            get { return m_StatusMessage; }
            set { m_StatusMessage = value; FirePropertyChanged("StatusMessage"); }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// With bAdd true, the counters and IDList are reset and each id goes through
        /// AddSelectedRowIcon, which counts it. With bAdd false, an unselected child whose direct
        /// parent is still selected and flagged as whole is put back in the selection with an error
        /// icon. Any other unselected id has its icons cleared, and if it is itself a flagged
        /// parent its children are unselected too. An empty add list sets m_Items to 0 and calls
        /// nothing, so no completion event fires.
        /// </summary>
        public void SetAssetLinkIcons(List<int> selectedItems, bool bAdd, PelmeviaGridView pelmeviaGridView)
        {
            if (bAdd)
            {
                // Example: three ids give m_Items = 3. The completion event fires when the third
                // is counted, whether that happens synchronously or later in a dialog callback.
                m_Items = selectedItems.Count;
                m_ItemsHandled = 0;
                IDList.Clear();
                foreach (int i in selectedItems)
                {
                    AddSelectedRowIcon(i, bAdd, pelmeviaGridView);
                }
            }
            else
            {
                foreach (int item in selectedItems)
                {
                    if (!IsTransAsWholeParentAlreadySelectedInUI(item, pelmeviaGridView))
                    {
                        RemoveSelectedRowIcon(item, pelmeviaGridView);
                    }
                    else
                    {
                        // The flags are false only while this child is re-selected. Anything
                        // reading IsAdd/IsRemove during that selection change sees false.
                        bChangeAdd = false; bChangeRemove = false;
                        // Starts as a non-null placeholder. The module branches replace it with
                        // FirstOrDefault, which is null when the id is not in ItemsSource, hence
                        // the null check before adding.
                        var asset = new object();
                        if (m_Module == ModuleType.CheckOut)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                            var assets = gridItems.ToList();
                            asset = assets.Where(x => x.AssetId == item).FirstOrDefault();
                        }
                        else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                            var assets = gridItems.ToList();
                            asset = assets.Where(x => x.AssetId == item).FirstOrDefault();
                        }
                        else if (m_Module == ModuleType.Dispose)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                            var assets = gridItems.ToList();
                            asset = assets.Where(x => x.AssetId == item).FirstOrDefault();
                        }
                        if (asset != null)
                            pelmeviaGridView.SelectedItems.Add(asset);
                        // GetRowById returns null when the row has no generated container, for
                        // example a row not currently realized. In that case only the selection is
                        // restored, and no icon is set.
                        var row = GetRowById(item, pelmeviaGridView);
                        if (row!=null)
                        {
                            // Shows the error and hides the warning, marking that this child
                            // cannot be unselected while its flagged parent stays selected.
                            SetRowIconError(row, true);
                            SetRowIconWarning(row, false, false);
                        }
                        bChangeRemove = true; bChangeAdd = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends IDList only when a Yes answer set bHasIdsToTurnOff and the list holds ids. The
        /// completion handler clears bHasIdsToTurnOff.
        /// </summary>
        private void TurnOffFromDB()
        {
            if (bHasIdsToTurnOff && IDList.Count > 0)
            {
                TurnOffParentTransAsWholeFlag(IDList);
            }
        }

        /// <summary>
        /// Returns true only when the asset has a direct parent in AssetLinkingValidateList, that
        /// parent is among the grid's selected items, and the parent's entry has IsAssetTranAsWhole
        /// true. Top-level assets and an empty selection give false. Cast throws if a selected item
        /// is not of the module's row type.
        /// </summary>
        private bool IsTransAsWholeParentAlreadySelectedInUI(int nAssetId, PelmeviaGridView pelmeviaGridView)
        {
            // Zero means no entry lists this id as a child.
            int nDirectParentAssetId = GetDirectParentAsset(nAssetId);
            if (nDirectParentAssetId > 0)
            {
                bool bParentSelected = false;
                if (pelmeviaGridView.SelectedItems.Count > 0)
                {
                    if (m_Module == ModuleType.CheckOut)
                    {
                        var selectedItems = pelmeviaGridView.SelectedItems.Cast<WtLTVSLAssetForCheckOut>().ToList();
                        var assetList = selectedItems;
                        var asset = assetList.Where(x => x.AssetId == nDirectParentAssetId).FirstOrDefault();
                        if (asset != null)
                        {
                            bParentSelected = true;
                        }
                    }
                    else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                    {
                        var selectedItems = pelmeviaGridView.SelectedItems.Cast<WtLTVSLAssetCheckedOutInfo>().ToList();
                        var assetList = selectedItems;
                        var asset = assetList.Where(x => x.AssetId == nDirectParentAssetId).FirstOrDefault();
                        if (asset != null)
                        {
                            bParentSelected = true;
                        }
                    }
                    else if (m_Module == ModuleType.Dispose)
                    {
                        var selectedItems = pelmeviaGridView.SelectedItems.Cast<WtLTVSLAssetForDispose>().ToList();
                        var assetList = selectedItems;
                        var asset = assetList.Where(x => x.AssetId == nDirectParentAssetId).FirstOrDefault();
                        if (asset != null)
                        {
                            bParentSelected = true;
                        }
                    }

                    // Example: child 7 sits in parent 3's AssetChildIdList and 3 is selected. If 3
                    // has IsAssetTranAsWhole true, this returns true. Once
                    // ResetParentTransAsWholeFlag has cleared that flag on 3, it returns false for
                    // 7 and its siblings.
                    if (bParentSelected)
                    {
                        var validateOject = AssetLinkingValidateList.Where(x => x.AssetId == nDirectParentAssetId).FirstOrDefault();
                        if (validateOject != null && validateOject.IsAssetTranAsWhole)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both icons are cleared on the asset's own row first; SetRowIconError and
        /// SetRowIconWarning ignore a null row. Children are touched only when the asset is a
        /// flagged parent. Each listed child then loses its icons and is removed from
        /// SelectedItems. This covers direct children only, with no recursion.
        /// </summary>
        private void RemoveSelectedRowIcon(int nAssetId, PelmeviaGridView pelmeviaGridView)
        {
            var row = GetRowById(nAssetId, pelmeviaGridView);
            SetRowIconError(row, false);
            SetRowIconWarning(row, false, false);
            var validateOject = AssetLinkingValidateList.Where(x => x.AssetId == nAssetId).FirstOrDefault();
            if (validateOject != null && validateOject.IsAssetTranAsWhole)
            {
                if (validateOject.AssetChildIdList.Count > 0)
                {
                    foreach (int nChildAssetId in validateOject.AssetChildIdList)
                    {
                        var childRow = GetRowById(nChildAssetId, pelmeviaGridView);
                        SetRowIconError(childRow, false);
                        SetRowIconWarning(childRow, false, false);
                        if (m_Module == ModuleType.CheckOut)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                            var assets = gridItems.ToList();
                            var asset = assets.Where(x => x.AssetId == nChildAssetId).FirstOrDefault();
                            // The flags are false only across the Remove call, and the same
                            // pattern repeats in each module branch.
                            bChangeAdd = false; bChangeRemove = false;
                            pelmeviaGridView.SelectedItems.Remove(asset);
                            bChangeAdd = true; bChangeRemove = true;
                        }
                        else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                            var assets = gridItems.ToList();
                            var asset = assets.Where(x => x.AssetId == nChildAssetId).FirstOrDefault();
                            bChangeAdd = false; bChangeRemove = false;
                            pelmeviaGridView.SelectedItems.Remove(asset);
                            bChangeAdd = true; bChangeRemove = true;
                        }
                        else if (m_Module == ModuleType.Dispose)
                        {
                            var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                            var assets = gridItems.ToList();
                            var asset = assets.Where(x => x.AssetId == nChildAssetId).FirstOrDefault();
                            bChangeAdd = false; bChangeRemove = false;
                            pelmeviaGridView.SelectedItems.Remove(asset);
                            bChangeAdd = true; bChangeRemove = true;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Handles one added id and counts it once. For the dialog case, the count happens when the
        /// callback runs. If the asset's parent is flagged and already selected, the asset is
        /// counted and left as it is. If the parent is flagged but not selected, the user is asked
        /// and the method returns. If the asset is itself a flagged parent with children, its
        /// children are selected and given warnings. Ids of zero or less skip straight to counting.
        /// </summary>
        private void AddSelectedRowIcon(int nAssetId, bool bAdd, PelmeviaGridView pelmeviaGridView)
        {
            if (nAssetId > 0)
            {
                var validateOject = AssetLinkingValidateList.Where(x => x.AssetId == nAssetId).FirstOrDefault();
                // Used only in the dialog text; it stays empty when the id is not in ItemsSource.
                string strAssetTag = string.Empty;
                var dataItem = new object();
                if (m_Module == ModuleType.CheckOut)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                    var assets = gridItems.Where(x => x.AssetId == nAssetId);
                    dataItem = assets.FirstOrDefault();
                    if (dataItem != null)
                        strAssetTag = (dataItem as WtLTVSLAssetForCheckOut).AssetTag;
                }
                else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                    var assets = gridItems.Where(x => x.AssetId == nAssetId);
                    dataItem = assets.FirstOrDefault();
                    if (dataItem != null)
                        strAssetTag = (dataItem as WtLTVSLAssetCheckedOutInfo).AssetTag;
                }
                else if (m_Module == ModuleType.Dispose)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                    var assets = gridItems.Where(x => x.AssetId == nAssetId);
                    dataItem = assets.FirstOrDefault();
                    if (dataItem != null)
                        strAssetTag = (dataItem as WtLTVSLAssetForDispose).AssetTag;
                }
                bool bTurnOffParentFlag = false;
                // This is the row of the asset itself, found from its data item. It is null when
                // no container exists, and the icon setters then do nothing.
                var rowParent = pelmeviaGridView.ItemContainerGenerator.ContainerFromItem(dataItem) as GridViewRow;
                // IsParentTranAsWhole on this entry marks that the asset's parent carries the
                // flag.
                if (validateOject.IsParentTranAsWhole)
                {
                    if (IsTransAsWholeParentAlreadySelectedInUI(nAssetId, pelmeviaGridView))
                    {
                        m_ItemsHandled++;
                        NotifyCaller();
                        return;
                    }
                    else
                    {
                        var strTitle = "Transact As Whole";
                        string strMessage = string.Format("The [Transact As Whole] flag for asset {0}'s parent is set to true.\n\nDo you want to turn off the flag so you can finish the requested transaction on this asset by itself?\n\nOtherwise the requested transaction cannot be performed on this asset.", strAssetTag);
                        // The method returns right after this call, so showing icons, changing the
                        // selection and counting this id are all left to the callback.
                        m_dlgService.ShowMessageBox(strTitle, strMessage, Pelmevia.MessageBox.MessageBoxButtons.YesNo,
                            Pelmevia.MessageBox.MessageBoxIcon.Question,
                            delegate(MessageBoxResult result)
                            {
                                if (result == MessageBoxResult.Yes)
                                {
                                    // IDList is reset to just this asset's id before sending, so
                                    // only this id goes to the model. The error icon is cleared
                                    // straight away and the asset stays selected. Flags in
                                    // AssetLinkingValidateList change only when the model's
                                    // completion event arrives.
                                    bTurnOffParentFlag = true;
                                    bHasIdsToTurnOff = true;
                                    IDList.Clear();
                                    IDList.Add(nAssetId);
                                    TurnOffFromDB();
                                    SetRowIconError(rowParent, false);
                                    m_ItemsHandled++;
                                    NotifyCaller();
                                }
                                else
                                {
                                    bTurnOffParentFlag = false;
                                    // Stored in the field only, so bindings on StatusMessage get
                                    // no change notification.
                                    m_StatusMessage = "Cannot select this asset because the parent asset has set the [Transact As Whole] flag to be true.";
                                    SetStatusMessage(m_StatusMessage);
                                    if (rowParent!=null)
                                    {
                                        SetRowIconError(rowParent, true);
                                    }
                                    // When the grid holds a single row, that row is removed from
                                    // the bound collection rather than just unselected, and the
                                    // method returns early. m_ItemsHandled is still advanced for
                                    // this asset before that return.
                                    if (pelmeviaGridView.Items.Count == 1)
                                    {
                                        // The flags stay false across the layout update, the
                                        // deselection and the removal, and are set back to true
                                        // before counting.
                                        bChangeAdd = false; bChangeRemove = false;
                                        try
                                        {
                                            pelmeviaGridView.UpdateLayout();
                                            pelmeviaGridView.SelectedItem = null;
                                            // The bound collection is changed only when it also
                                            // holds exactly one item, so this removes that sole
                                            // item rather than searching by id.
                                            if (m_Module == ModuleType.CheckOut)
                                            {
                                                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                                                if (gridItems != null && gridItems.Count == 1)
                                                {
                                                    gridItems.Remove(gridItems[0]);
                                                }
                                            }
                                            else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                                            {
                                                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                                                if (gridItems != null && gridItems.Count == 1)
                                                {
                                                    gridItems.Remove(gridItems[0]);
                                                }
                                            }
                                            else if (m_Module == ModuleType.Dispose)
                                            {
                                                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                                                if (gridItems != null && gridItems.Count == 1)
                                                {
                                                    gridItems.Remove(gridItems[0]);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            throw;
                                        }
                                        bChangeAdd = true; bChangeRemove = true;
                                        m_ItemsHandled++;
                                        NotifyCaller();
                                        return;
                                    }
                                    {
                                        // Since && binds tighter than ||, this reads as: no direct
                                        // parent, or a direct parent that is not both selected and
                                        // flagged. In either case the declined asset is removed
                                        // from the selection.
                                        if (GetDirectParentAsset(nAssetId) > 0 && !IsTransAsWholeParentAlreadySelectedInUI(nAssetId, pelmeviaGridView) || GetDirectParentAsset(nAssetId) == 0)
                                        {
                                            bChangeAdd = false; bChangeRemove = false;
                                            if (m_Module == ModuleType.CheckOut)
                                            {
                                                pelmeviaGridView.SelectedItems.Remove(dataItem as WtLTVSLAssetForCheckOut);
                                            }
                                            else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                                            {
                                                pelmeviaGridView.SelectedItems.Remove(dataItem as WtLTVSLAssetCheckedOutInfo);
                                            }
                                            else if (m_Module == ModuleType.Dispose)
                                            {
                                                pelmeviaGridView.SelectedItems.Remove(dataItem as WtLTVSLAssetForDispose);
                                            }
                                            bChangeAdd = true; bChangeRemove = true;
                                        }
                                        // The parent check is re-run against the selection at the
                                        // time the user answers. If the flagged parent is now
                                        // selected, the asset stays selected and gets the child
                                        // warning instead.
                                        if (GetDirectParentAsset(nAssetId) > 0 && IsTransAsWholeParentAlreadySelectedInUI(nAssetId, pelmeviaGridView))
                                        {
                                            SetRowIconWarning(rowParent, true,false);
                                        }

                                        if (bTurnOffParentFlag && validateOject.IsAssetTranAsWhole && validateOject.AssetChildIdList.Count > 0)
                                        {
                                            SetRowIconWarning(rowParent, true, true);
                                            SetAllChildWarning(pelmeviaGridView, validateOject);
                                        }
                                    }

                                    m_ItemsHandled++;
                                    NotifyCaller();
                                }
                            }, 500, 220);
                        return;
                    }
                }

                // Reached when the parent is not flagged. A flagged parent with children gets the
                // parent-style warning, and each child is selected and given the child-style
                // warning.
                if (validateOject.IsAssetTranAsWhole && validateOject.AssetChildIdList.Count > 0)
                {
                    SetRowIconWarning(rowParent, true, true);
                    SetAllChildWarning(pelmeviaGridView, validateOject);
                }
            }
            // Counts ids handled without a dialog, including ids of zero or less.
            m_ItemsHandled++;
            NotifyCaller();
        }

        /// <summary>
        /// Fires only on exact equality. Example: with m_Items = 2, the first count gives 1 and
        /// nothing fires; the second count gives 2 and the event is raised.
        /// </summary>
        private void NotifyCaller()
        {
            if (m_ItemsHandled == m_Items)
            {
                if (SelectionCompletedHandler != null)
                    SelectionCompletedHandler(true);
            }
        }

        /// <summary>
        /// Starts the model call and shows the progress popup. The completion handler hides the
        /// popup.
        /// </summary>
        private void TurnOffParentTransAsWholeFlag(ObservableCollection<int> AssetIdList)
        {
            m_Model.TurnOffParentTransAsWholeListAsync(AssetIdList);
            m_dlgService.ShowProgressIndicatorPopup( );
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// e.Result holds the ids whose parent flag was turned off. The popup is hidden after the
        /// try block either way, while bHasIdsToTurnOff is cleared only when the reset ran.
        /// </summary>
        private void m_Model_TurnOffParentTransAsWholeListCompleted(object sender, TurnOffParentTransAsWholeListCompletedEventArgs e)
        {
            try
            {
                ObservableCollection<int> lstUpdateList = e.Result;
                ResetParentTransAsWholeFlag(lstUpdateList);
                bHasIdsToTurnOff = false;
            }
            catch
            { }
            m_dlgService.HideProgressIndicatorPopup();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// For each returned id, sets the child's IsParentTranAsWhole to false so
        /// AddSelectedRowIcon no longer asks about it. Example: result [7] with 7 under parent 3
        /// clears IsParentTranAsWhole on 7 and IsAssetTranAsWhole on 3. That second change also
        /// affects 7's siblings, because IsTransAsWholeParentAlreadySelectedInUI reads the flag on
        /// 3.
        /// </summary>
        private void ResetParentTransAsWholeFlag(ObservableCollection<int> lstTurnOffList)
        {
            foreach (int item in lstTurnOffList)
            {
                var assetValidateUpdate = AssetLinkingValidateList.ToList().Where(x => x.AssetId == item).FirstOrDefault();
                if (assetValidateUpdate != null)
                {
                    assetValidateUpdate.IsParentTranAsWhole = false;
                }

                //set the IsAssetTranAsWhole to false of the direct parent as well so we don't have to repeat the DB validation for these 2
                int nDirectParentAsset = GetDirectParentAsset(item);
                if (nDirectParentAsset > 0)
                {
                    var assetValidate = AssetLinkingValidateList.ToList().Where(x => x.AssetId == nDirectParentAsset).FirstOrDefault();
                    if (assetValidate != null)
                    {
                        assetValidate.IsAssetTranAsWhole = false;
                    }
                }
            }
        }

        /// <summary>
        /// Scans entries in list order and returns the AssetId of the first entry whose
        /// AssetChildIdList contains the id. If an id is listed under several parents, the earliest
        /// entry wins, and 0 comes back when none matches.
        /// </summary>
        private int GetDirectParentAsset(int nChildId)
        {
            int nResult = 0;
            foreach (var item in AssetLinkingValidateList)
            {
                if (item.AssetChildIdList.Count > 0)
                {
                    foreach (var ChildId in item.AssetChildIdList)
                    {
                        if (ChildId == nChildId)
                            return item.AssetId;
                    }
                }
            }
            return nResult;

        }

        /// <summary>
        /// For each direct child id, selects the child if it is in ItemsSource and not already
        /// selected, so no duplicates enter SelectedItems. The flags are false only around that
        /// change. A child whose row is realized gets the child-style warning.
        /// </summary>
        private void SetAllChildWarning(PelmeviaGridView pelmeviaGridView, AssetLinkingValidate validateOject)
        {
            foreach (int nChildId in validateOject.AssetChildIdList)
            {
                if (m_Module == ModuleType.CheckOut)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                    var assets = gridItems.Where(x => x.AssetId == nChildId);
                    var asset = assets.FirstOrDefault();
                    if (asset != null)
                    {
                        bChangeAdd = false; bChangeRemove = false;
                        if (!pelmeviaGridView.SelectedItems.Contains(asset))
                        {
                            pelmeviaGridView.SelectedItems.Add(asset);
                        }
                        bChangeAdd = true; bChangeRemove = true;
                    }
                }
                else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                    var assets = gridItems.Where(x => x.AssetId == nChildId);
                    var asset = assets.FirstOrDefault();
                    if (asset != null)
                    {
                        bChangeAdd = false; bChangeRemove = false;
                        if (!pelmeviaGridView.SelectedItems.Contains(asset))
                            pelmeviaGridView.SelectedItems.Add(asset);
                        bChangeAdd = true; bChangeRemove = true;
                    }
                }
                else if (m_Module == ModuleType.Dispose)
                {
                    var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                    var assets = gridItems.Where(x => x.AssetId == nChildId);
                    var asset = assets.FirstOrDefault();
                    if (asset != null)
                    {
                        bChangeAdd = false; bChangeRemove = false;
                        if (!pelmeviaGridView.SelectedItems.Contains(asset))
                            pelmeviaGridView.SelectedItems.Add(asset);
                        bChangeAdd = true; bChangeRemove = true;
                    }
                }
                var row = GetRowById(nChildId, pelmeviaGridView);

                if (row!=null)
                    SetRowIconWarning(row, true, false);
            }
        }
        /// <summary>
        /// Finds the data item by id through the module's row type, then asks the grid's
        /// ItemContainerGenerator for its container. The result is null when the row has no
        /// generated container.
        /// </summary>
        private GridViewRow GetRowById(int nAssetId, PelmeviaGridView pelmeviaGridView)
        {
            var validateOject = AssetLinkingValidateList.Where(x => x.AssetId == nAssetId).FirstOrDefault(); 
            var dataItem = new object();
            if (m_Module == ModuleType.CheckOut)
            {
                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForCheckOut>;
                var assets = gridItems.Where(x => x.AssetId == nAssetId);
                dataItem = assets.FirstOrDefault();   
            }
            else if (m_Module == ModuleType.CheckIn || m_Module == ModuleType.Transfer)
            {
                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetCheckedOutInfo>;
                var assets = gridItems.Where(x => x.AssetId == nAssetId);
                dataItem =  assets.FirstOrDefault();
            }
            else if (m_Module == ModuleType.Dispose)
            {
                var gridItems = pelmeviaGridView.ItemsSource as ObservableCollection<WtLTVSLAssetForDispose>;
                var assets = gridItems.Where(x => x.AssetId == nAssetId);
                dataItem = assets.FirstOrDefault(); 
            }

            var rowParent = pelmeviaGridView.ItemContainerGenerator.ContainerFromItem(dataItem) as GridViewRow;
            return rowParent;
        }
        /// <summary>
        /// Finds Image children named "ErrorImage" and "WarningImage" in the row. Showing the error
        /// hides the warning, so at most one of the two is visible. Hiding the error leaves the
        /// warning as it was, and the tooltip is set either way. A null row is ignored.
        /// </summary>
        private void SetRowIconError(GridViewRow row, bool bAdd)
        {
            if (row == null)
                return;
            var childCollection = row.ChildrenOfType<Image>();
            var imageError = childCollection.Where(x => x.Name == "ErrorImage").FirstOrDefault();
            if (imageError != null)
            {
                imageError.Visibility = bAdd ? Visibility.Visible : Visibility.Collapsed;
                ToolTipService.SetToolTip(imageError, "Cannot select this asset because the parent asset has set the [Transact As Whole] flag to be true.");
                if (imageError.Visibility == Visibility.Visible)
                {
                    var imageWarning = childCollection.Where(x => x.Name == "WarningImage").FirstOrDefault();
                    if (imageWarning != null)
                    {
                        imageWarning.Visibility = Visibility.Collapsed;
                    }

                }
            }

        }
        /// <summary>
        /// bParent picks the tooltip: true for a flagged parent whose children move with it, false
        /// for a child moved by its parent. Showing the warning hides the error, while hiding the
        /// warning leaves the error unchanged.
        /// </summary>
        private void SetRowIconWarning(GridViewRow row, bool bAdd, bool bParent)
        {
            if (row == null)
                return;
            var childCollection = row.ChildrenOfType<Image>();
            var imageWarning = childCollection.Where(x => x.Name == "WarningImage").FirstOrDefault();
            if (imageWarning != null)
            {
                imageWarning.Visibility = bAdd ? Visibility.Visible : Visibility.Collapsed;
                if (imageWarning.Visibility == Visibility.Visible)
                {
                    if (bParent)
                    {
                        ToolTipService.SetToolTip(imageWarning, "The asset contains other assets and is set to [Transact As Whole]. Therefore all the assets that it contains will be transacted together.");
                    }
                    else
                    {
                        ToolTipService.SetToolTip(imageWarning, "The asset is selected/unselected because of the selection status of its parent asset. The parent asset has the [Transact As Whole] flag on.");  

                    }
                    var imageError = childCollection.Where(x => x.Name == "ErrorImage").FirstOrDefault();
                    if (imageError != null)
                    {
                        imageError.Visibility = Visibility.Collapsed;
                    }
                }
            }

        }
        #endregion
        #region Private Members
        /// <summary>
        /// m_Items is the size of the current add batch and m_ItemsHandled is how many of its ids
        /// have been counted. NotifyCaller compares the two.
        /// </summary>
        int m_Items; int m_ItemsHandled;
        /// <summary>
        /// Set by a Yes answer and cleared in the completion handler. TurnOffFromDB sends nothing
        /// while it is false.
        /// </summary>
        private bool bHasIdsToTurnOff = false;
        /// <summary>
        /// Ids passed to the model. Cleared at the start of each add batch and again before each
        /// Yes answer adds its single id.
        /// </summary>
        private ObservableCollection<int> IDList = new ObservableCollection<int>();
        private MainApp.ModuleDataAccess.IAssetTrackingReferenceModel m_Model;
        private IApplicationManager m_AppManager;
        private IDialogService m_dlgService;
        private ILoggerFacade m_logger;
        private ModuleType m_Module;
        private ObservableCollection<AssetLinkingValidate> m_AssetLinkingValidateList = new ObservableCollection<AssetLinkingValidate>();
        /// <summary>
        /// Default true. Set false only while this class changes the grid selection itself, then
        /// restored to true.
        /// </summary>
        private bool bChangeAdd = true;
        private bool bChangeRemove = true;
        private string m_StatusMessage = string.Empty;
        #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached;
        /// otherwise it does nothing.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
