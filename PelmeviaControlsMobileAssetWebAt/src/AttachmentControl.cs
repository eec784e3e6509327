/*
 * Manages a tree of file attachments and keeps the in-memory collection m_Attachments in step with
 * it. Top-level nodes stand for one attachment type and related item, and their children are the
 * files. Hosts fill the tree through PopulateData and should call PopulateIcons first, because an
 * icon is picked only when a node is created. Users add files through an open dialog, which reads
 * their bytes, and can remove them, save them, view them or mark an image as the default.
 * Selection changes set which buttons are enabled, and the ImageChanged and RetrieveFileData
 * events pass attachments back to the host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.IO;

using Telerik.Windows.Controls;

using Pelmevia.Controls.MobileAsset.Web.AttachmentControl;
using Pelmevia.Controls.MobileAsset.Web.Common;
using Pelmevia.MessageBox;
using MainApp.ModuleDataAccess;
using MainApp.ModuleDataAccess.AssetTrackingServiceReference;

using CommonLibrary;

namespace Pelmevia.Controls.MobileAsset.Web.AttachmentControl
{
    /// <summary>
    /// A usercontrol encaptulates the addition and removal of an attachment with a TreeView.
    /// </summary>
    public partial class AttachmentControl : UserControl
    {
        /// <summary>
        /// Suffix added to the header of a node whose attachment is the default image. AddNode and
        /// SetDefaultImage append it, while SetDefaultImage and RemoveDefaultImage set the header
        /// back to the plain FileName.
        /// </summary>
        private const string ATTACH_DEFAULT = " (default)";

        /// <summary>
        /// Raised by btnSave_Click when the selected attachment has no bytes, with the attachment
        /// as its argument. SaveToFile is public and writes to the file already chosen in the
        /// shared save dialog, so a handler can pass it the bytes it fetches.
        /// </summary>
        public event RetrieveFileDataEventHandler RetrieveFileData;
        /// <summary>
        /// Raised with the attachment when it becomes the default, either in SetDefaultImage or in
        /// AddNode for an attachment already flagged IsDefault. It is raised with null arguments
        /// when btnRemove_Click removes a default attachment.
        /// </summary>
        public event ImageChangedEventHandler ImageChanged;

        /// <summary>
        /// Filled by PopulateData and btnAdd_Click, and trimmed by RemoveRootNote, ClearItems and
        /// btnRemove_Click. The placeholder attachments on root nodes are never added to it.
        /// </summary>
        private ObservableCollection<WtLTAttachment> m_Attachments;             // The collection of the attachments.
        /// <summary>
        /// rtvAttachment_SelectionChanged tests membership with Contains against
        /// att.AttachType.ToUpper(), which is case-sensitive. An entry in lower or mixed case
        /// therefore never matches, and an empty collection lifts the restriction entirely.
        /// </summary>
        private ObservableCollection<string> m_RemovableAttachmentType;         // The attachment types that are allowed to remove if not empty. All in upper case.
        /// <summary>
        /// Entry 0 doubles as the fallback icon in GetIcon. While this is null or empty, new nodes
        /// get no icon.
        /// </summary>
        private ObservableCollection<WtLTImageIcon> m_Icons = null;             // The icons for all the different file types.
        /// <summary>
        /// One dialog instance is shared. btnSave_Click shows it, and SaveToFile later opens the
        /// file it selected, so SaveToFile writes to whatever file the last successful ShowDialog
        /// picked.
        /// </summary>
        private SaveFileDialog m_dlgSaveFile = null;
        
        public ObservableCollection<WtLTAttachment> Attachments
        {
            get
            {
                return m_Attachments;
            }            
        }

        /// <summary>
        /// Upper-cases both sides, so the match ignores case. It returns a new collection holding
        /// the same attachment objects, so adding to or removing from the result leaves
        /// m_Attachments unchanged. A null sType, or an attachment with a null AttachType, throws
        /// NullReferenceException.
        /// </summary>
        public ObservableCollection<WtLTAttachment> AttachmentsByType(string sType)
        {
            ObservableCollection<WtLTAttachment> attachments = new ObservableCollection<WtLTAttachment>();
            foreach (WtLTAttachment att in Attachments)
            {
                if (att.AttachType.ToUpper() == sType.ToUpper())
                {
                    attachments.Add(att);
                }
            }

            return attachments;
        }

        public ObservableCollection<string> RemovableAttachmentType
        {
            get
            {
                return m_RemovableAttachmentType;
            }
            set
            {
                m_RemovableAttachmentType = value;
            }
        }

        /// <summary>
        /// Write-only; it sets MaxHeight on the tree view directly.
        /// </summary>
        public int MaxTreeViewHeight
        {
            set
            {
                rtvAttachment.MaxHeight = value;
            }
        }

        /// <summary>
        /// Every action button except Add starts disabled. rtvAttachment_SelectionChanged enables
        /// them once a node is selected.
        /// </summary>
        public AttachmentControl()
        {
            InitializeComponent();

            m_Attachments = new ObservableCollection<WtLTAttachment>();
            m_RemovableAttachmentType = new ObservableCollection<string>();

            rtvAttachment.SelectionMode = Telerik.Windows.Controls.SelectionMode.Single;

            m_dlgSaveFile = new SaveFileDialog();
            m_dlgSaveFile.Filter = "Documents (*.doc;*.htm;*.pdf;*.rtf;*.txt)|*.doc;*.htm;*.pdf;*.rtf;*.txt|Image Files(*.bmp;*.gif;*.jpg)|*.bmp;*.gif;*.jpg|All files (*.*)|*.*";
            // FilterIndex counts from 1, so 3 picks the third filter pair, "All files (*.*)".
            m_dlgSaveFile.FilterIndex = 3;

            btnView.IsEnabled = false;
            btnRemove.IsEnabled = false;
            btnImage.IsEnabled = false;
            btnRemoveImage.IsEnabled = false;
            btnSave.IsEnabled = false;
        }

        /// <summary>
        /// Set data to populated for the controls.
        /// </summary>
        // Required.
        public string AttachmentType { get; set; }
        /// <summary>
        /// Together with AttachmentType, this is stamped on a new attachment in btnAdd_Click when
        /// no tree node is selected.
        /// </summary>
        public int AttachID { get; set; }

        /// <summary>
        /// ClearItems, AddNode, rtvAttachment_SelectionChanged and btnView_Click branch on this
        /// value. In AddNode, any value other than 1 or 2 puts new children directly under the
        /// resolved parent node.
        /// </summary>
        private int m_nMaxBranchLevel = 2;          // 0: no sub-branches; 1: one level sub-branch; 2: two level sub-branches.

        public int MaximalBranchLevel
        {
            get
            {
                return m_nMaxBranchLevel;
            }
            set
            {
                m_nMaxBranchLevel = value;
            }
        }

        private bool m_bEnabled = true;

        /// <summary>
        /// Hides the inherited IsEnabled. Setting it through this type switches all six buttons on
        /// or off at once, whatever is selected. rtvAttachment_SelectionChanged reads m_bEnabled
        /// again when it re-evaluates the Remove and image buttons.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return m_bEnabled;
            }
            set
            {
                m_bEnabled = value;

                btnAdd.IsEnabled = m_bEnabled;
                btnRemove.IsEnabled = m_bEnabled;
                btnView.IsEnabled = m_bEnabled;
                btnImage.IsEnabled = m_bEnabled;
                btnSave.IsEnabled = m_bEnabled;
                btnRemoveImage.IsEnabled = m_bEnabled;
            }
        }

        /// <summary>
        /// Counts only top-level items: root nodes, plus files added at the top level when
        /// MaximalBranchLevel is 1.
        /// </summary>
        public int AttachmentCount
        {
            get
            {
                return rtvAttachment.Items.Count;
            }
        }

        /// <summary>
        /// Only collapses the two buttons. rtvAttachment_SelectionChanged still updates their
        /// IsEnabled state.
        /// </summary>
        public void HideSetDefaultImageButton()
        {
            btnImage.Visibility = Visibility.Collapsed;
            btnRemoveImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clears only the tree. m_Attachments is left untouched, unlike in ClearItems.
        /// </summary>
        public void ClearAll()
        {
            rtvAttachment.Items.Clear();
        }

        /// <summary>
        /// At level 1 the whole tree is cleared. At other levels the root nodes are kept, their
        /// children are emptied and the first root is selected again. In both cases m_Attachments
        /// is emptied at the end.
        /// </summary>
        public void ClearItems()
        {
            if (m_nMaxBranchLevel == 1)        // Only one branch.
            {
                if (rtvAttachment.Items != null)
                {
                    rtvAttachment.Items.Clear();
                }
            }
            else
            {
                // First level branch.
                Collection<RadTreeViewItem> rootNodes = GetAllItemContainers(rtvAttachment);
                // GetAllItemContainers returns roots together with all their realized descendants,
                // so the IsRootItem test limits clearing to top-level nodes.
                for (int i = rootNodes.Count - 1; i >= 0; i--)
                {
                    if (rootNodes[i] != null && rootNodes[i].IsRootItem)
                    {
                        if (rootNodes[i].Items != null)
                        {
                            rootNodes[i].Items.Clear();
                        }
                    }
                }

                // Selecting the first root again gives SelectedContainer a live node, so a later
                // btnAdd_Click still has a parent to resolve.
                if (rtvAttachment.Items.Count > 0)
                {
                    ((RadTreeViewItem)rtvAttachment.Items[0]).IsSelected = true;
                }
            }

            m_Attachments.Clear();
        }

        /// <summary>
        /// Removes the first top-level node whose header equals the trimmed text and remembers its
        /// AttachType. Every attachment of that type is then dropped from m_Attachments, ignoring
        /// case, even entries that belong to another root with the same type. If no root matches,
        /// sType stays empty, and String.Compare with ignoreCase returns 0 only for attachments
        /// whose AttachType is also empty.
        /// </summary>
        public void RemoveRootNote(string sRootNodeText)
        {
            if (rtvAttachment.Items.Count > 0)
            {
                string sType = "";
                RadTreeViewItem root;
                foreach (object item in rtvAttachment.Items)
                {
                    root = (RadTreeViewItem)item;

                    if ((root.Header as string) == sRootNodeText.Trim() && root.Parent is RadTreeView)
                    {
                        sType = (root.Tag as WtLTAttachment).AttachType;
                        rtvAttachment.Items.Remove(root);
                        break;
                    }
                }

                if (rtvAttachment.Items.Count > 0)
                {
                    ((RadTreeViewItem)rtvAttachment.Items[0]).IsSelected = true;
                }

                // Update in-memory attachment collection.
                for (int i = m_Attachments.Count - 1; i >= 0; i--)
                {
                    if (String.Compare(m_Attachments[i].AttachType, sType, true) == 0)
                    {
                        m_Attachments.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first top-level node whose header equals the trimmed text and reports
        /// whether one was found.
        /// </summary>
        public bool SelectRootNode(string sRootNodeText)
        {
            bool found = false;
            RadTreeViewItem root;

            foreach (object item in rtvAttachment.Items)
            {
                root = (RadTreeViewItem)item;

                if ((root.Header as string) == sRootNodeText.Trim() && root.Parent is RadTreeView)
                {
                    root.IsSelected = true;
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// The root's Tag is a placeholder attachment with an empty FileName and null FileData.
        /// btnAdd_Click copies AttachId and AttachType from it, and GetTreeViewContainers uses the
        /// empty FileName to skip it. Because SelectRootNode picks the first matching header, an
        /// older root with the same text would be selected instead of this one, so PopulateData
        /// removes any such root first.
        /// </summary>
        public RadTreeViewItem SetRootNode(string sAttachmentType, string sRootNodeText, int nRelatedItemID)
        {
            WtLTAttachment att = new WtLTAttachment();
            att.AttachId = nRelatedItemID;
            att.AttachType = sAttachmentType;
            att.FileName = "";
            att.FileData = null;

            RadTreeViewItem root = new RadTreeViewItem();
            root.Header = sRootNodeText;
            root.Tag = att;
            root.IsSelected = true;

            rtvAttachment.Items.Add(root);
            SelectRootNode(sRootNodeText);

            return root;
        }

        /// <summary>
        /// Maps any node to its top-level ancestor. A null node is passed through as null.
        /// </summary>
        private RadTreeViewItem GetRootNode(RadTreeViewItem item)
        {
            RadTreeViewItem rootNode = item;

            if (item != null)
            {
                rootNode = item.RootItem;
            }

            return rootNode;
        }

        /// <summary>
        /// Derives the root text from the type, so sType "Asset" gives "Asset Attachments".
        /// </summary>
        public void PopulateData(string sType, int nId, ObservableCollection<WtLTAttachment> arAttachments)
        {
            PopulateData(sType, sType + " Attachments", nId, arAttachments);
        }

        /// <summary>
        /// Replaces rather than appends. Calling it twice with the same root text leaves one root
        /// holding the second set of files. Exceptions are caught and shown in a message box, so
        /// the caller never sees them.
        /// </summary>
        public void PopulateData(string sType, string sRootNodeText, int nId, ObservableCollection<WtLTAttachment> arAttachments)
        {
            try
            {
                // Removing first also drops that type's entries from m_Attachments, which stops
                // the loop below from adding duplicates.
                RemoveRootNote(sRootNodeText);

                // Insert a new root node.
                RadTreeViewItem root = SetRootNode(sType, sRootNodeText, nId);

                if (arAttachments != null)
                {
                    foreach (WtLTAttachment att in arAttachments)
                    {
                        // Children get the new root as an explicit parent, so the current
                        // selection plays no part. An attachment flagged IsDefault raises
                        // ImageChanged inside AddNode.
                        m_Attachments.Add(att);
                        AddNode(root, att.FileName, att);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Failed to populate data: {0}", ex.Message);
                ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }

        /// <summary>
        /// Stored only. Nodes created before this call keep having no icon.
        /// </summary>
        public void PopulateIcons(ObservableCollection<WtLTImageIcon> icons)
        {
            // Set the icons.
            m_Icons = icons;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Select the attachment.
                OpenFileDialog dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Filter = "Documents (*.doc;*.htm;*.pdf;*.rtf;*.txt)|*.doc;*.htm;*.pdf;*.rtf;*.txt|Image Files(*.bmp;*.gif;*.jpg)|*.bmp;*.gif;*.jpg|All files (*.*)|*.*";
                dlgOpenFile.FilterIndex = 3;
                dlgOpenFile.Multiselect = false;
                bool? dialogResult = dlgOpenFile.ShowDialog();

                // A cancelled dialog, or a file name that is blank after trimming, adds nothing.
                if (dialogResult == true && dlgOpenFile.File.Name.Trim() != string.Empty)
                {
                    FileInfo selectedFile = dlgOpenFile.File;

                    // Validate the current selected node.
                    RadTreeViewItem group = rtvAttachment.SelectedContainer;
                    // Maps a selected file node up to its root, so the new attachment inherits the
                    // AttachId and AttachType of the group it is added to.
                    if (group != null && group.Parent != null)
                    {
                        group = GetRootNode(group);
                    }

                    // Build the new attachment.
                    WtLTAttachment attachment = new WtLTAttachment();
                    attachment.FileName = dlgOpenFile.File.Name;
                    attachment.IsDefault = false;

                    // With nothing selected, the AttachID and AttachmentType properties supply the
                    // identity.
                    if (group == null)
                    {
                        attachment.AttachId = AttachID;
                        attachment.AttachType = AttachmentType;
                    }
                    else
                    {
                        attachment.AttachId = (group.Tag as WtLTAttachment).AttachId;
                        attachment.AttachType = (group.Tag as WtLTAttachment).AttachType;
                    }

                    // Extensions are compared ignoring case. The four image extensions give the
                    // image type, and every other extension gives doc.
                    // rtvAttachment_SelectionChanged and SetDefaultImage use this type to decide
                    // whether the default-image actions apply.
                    if (String.Compare(dlgOpenFile.File.Extension, ".bmp", true) == 0 || String.Compare(dlgOpenFile.File.Extension, ".gif", true) == 0 || String.Compare(dlgOpenFile.File.Extension, ".png", true) == 0 || String.Compare(dlgOpenFile.File.Extension, ".jpg", true) == 0)
                    {
                        attachment.FileDataType = (int)WtAttachementFileType.image;
                    }
                    else
                    {
                        attachment.FileDataType = (int)WtAttachementFileType.doc;
                    }

                    int nErrorId = 0;
                    // The bytes are read now, so a newly added attachment carries its data and
                    // btnSave_Click can write it without raising RetrieveFileData.
                    attachment.FileData = LoadFromFile(dlgOpenFile.File, ref nErrorId);
                    // A null root makes AddNode place the node relative to the current selection,
                    // which is the same group resolved above.
                    AddNode(null, selectedFile.Name, attachment);
                    m_Attachments.Add(attachment);
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Failed to add attachment: {0}", ex.Message);
                ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }

        /// <summary>
        /// Builds the node with the default suffix and an icon, then picks a parent. With an
        /// explicit root, the node is added under that root, except at level 1, where it goes to
        /// the top level. With a null root at level 2, a selected file node is mapped to its root.
        /// For example, selecting "a.pdf" under "Asset Attachments" puts the new file next to it.
        /// With nothing selected, the node goes to the top level.
        /// </summary>
        private void AddNode(RadTreeViewItem root, string sNodeText, WtLTAttachment att)
        {
            RadTreeViewItem child = new RadTreeViewItem();

            if (att.IsDefault)
            {
                child.Header = sNodeText + ATTACH_DEFAULT;
            }
            else
            {
                child.Header = sNodeText;
            }

            child.Tag = att;

            // Set the icon.
            child.IsSelected = true;
            // The icon is chosen from the extension of the node text, so the text passed in should
            // be a file name.
            child.DefaultImageSrc = GetIcon(sNodeText);

            RadTreeViewItem parent = root;

            if (root == null)
            {
                // Read before the new child is inserted, so this is the node that was selected
                // before the call.
                parent = rtvAttachment.SelectedContainer;

                // For a single branch three level tree view, the user may not select one of the second level node.
                if (m_nMaxBranchLevel == 2 && parent != null && !parent.IsRootItem)
                {
                    // Moves up one level only. For deeper nodes, the level-2 branch below still
                    // reaches the root through GetRootNode.
                    parent = parent.Parent as RadTreeViewItem;
                }
            }

            // Adding the child node to its specific parent container according to given parent's tree view item.
            if(parent == null)
            {
                rtvAttachment.Items.Add(child);
            }
            else if (m_nMaxBranchLevel == 1)    // Only one branch.
            {
                rtvAttachment.Items.Add(child);
            }
            else if (m_nMaxBranchLevel == 2)    // Two childred branches.
            {
                RadTreeViewItem rootParent = root;
                if (root == null)
                {
                    rootParent = GetRootNode(parent);
                }

                if (rootParent != null)
                {
                    rootParent.Items.Add(child);
                    rootParent.IsExpanded = true;
                }
            }
			else
			{
			    parent.Items.Add(child);
                parent.IsExpanded = true;
			}

            // Inserting an attachment that is already the default notifies the host at once, so
            // populating from stored data also updates the host's image.
            if (att.IsDefault && ImageChanged != null)
            {
                ImageChanged(this, new MainApp.Common.WtRoutedEventArgs(att));
            }
        }

        /// <summary>
        /// Get the image of the current attachment according to its file extension.
        /// </summary>
        private Object GetIcon(string sNodeText)
        {
            // Returns null when no icons are loaded or when decoding fails. For "report.final.pdf"
            // the last dot is at index 12, so ".pdf", dot included, is compared to ImageLabel
            // ignoring case. A name with no dot, or only a leading dot, skips the lookup and uses
            // entry 0.
            BitmapImage imageSrc = null;

            try
            {
                if (m_Icons != null && m_Icons.Count > 0)
                {
                    MemoryStream stream = null;
                    int nDotIndex = sNodeText.LastIndexOf('.');
                    if (nDotIndex > 0 && sNodeText.Length > 1)
                    {
                        string sExt = sNodeText.Substring(nDotIndex);
                        foreach (WtLTImageIcon icon in m_Icons)
                        {
                            if (String.Compare(icon.ImageLabel, sExt, true) == 0)
                            {
                                stream = new MemoryStream(icon.Image);
                                break;
                            }
                        }
                    }

                    if (stream == null)
                    {
                        stream = new MemoryStream(m_Icons[0].Image);  // Default icon.
                    }

                    imageSrc = new BitmapImage();
                    // Rewinds the stream so that SetSource decodes from the first byte.
                    stream.Position = 0;
                    imageSrc.SetSource(stream);
                }
            }
            catch
            {
                // No matter what happens, just ignore it. This is just for icon display.
            }

            return imageSrc;
        }

        /// <summary>
        /// For a file node, an attachment whose FileData is empty stays in m_Attachments with
        /// RecordStatus set to delete. An attachment that carries bytes is simply removed from the
        /// collection. A selected top-level node is removed from the tree only, and m_Attachments
        /// is left as it is.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            RadTreeViewItem item = rtvAttachment.SelectedContainer;
            if (item == null)
            {
                return;
            }

            if (item.Parent is RadTreeViewItem)
            {
                WtLTAttachment att = item.Tag as WtLTAttachment;

                if (att.FileData.Length == 0)
                {
                    att.RecordStatus = (int)WtAppDataRecordStatus.delete;
                }
                else if (m_Attachments.Contains(att))
                {
                    m_Attachments.Remove(att);
                }

                // Null arguments tell the host that the default image is gone.
                if (att.IsDefault && ImageChanged != null)
                {
                    ImageChanged(this, null);
                }

                // The root is captured before the node is detached. Selecting the root afterwards
                // keeps a selection that later adds can resolve.
                RadTreeViewItem rootItem = item.RootItem;

                (item.Parent as RadTreeViewItem).Items.Remove(item);
                rootItem.IsSelected = true;
            }
            else
            {
                rtvAttachment.Items.Remove(item);
            }
        }

        /// <summary>
        /// Reads the whole content of the given file.
        /// </summary>
        /// <param name="nErrorCode"> IN/OUT - Error Code</param>
        public byte[] LoadFromFile(FileInfo file, ref int nErrorCode)
        {
            // Reports failure through the returned null together with a nonzero nErrorCode, and
            // never returns partial data. The whole file is read with a single Read call, and a
            // short count counts as failure.
            nErrorCode = 0;
            Stream fs = file.OpenRead();
            if (fs == null)
            {
                nErrorCode = -51021;
                return null;
            }

            byte[] data = new byte[fs.Length];

            int curRead = fs.Read(data, 0, data.Length);
            fs.Close();

            if (curRead != data.Length) //if more byte need to be read, but return 0, it failed.
            {
                nErrorCode = -51022;
                return null;
            }

            return data;
        }

        /// <summary>
        /// The save dialog is shown before anything is checked. If the attachment already has
        /// bytes, they are written at once. Otherwise RetrieveFileData is raised, and the chosen
        /// file stays in m_dlgSaveFile for SaveToFile to use later. Cancelling does nothing, and an
        /// empty SafeFileName is reported as an error.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RadTreeViewItem item = rtvAttachment.SelectedContainer;
                if (item != null && item.Tag is WtLTAttachment)
                {
                    WtLTAttachment att = item.Tag as WtLTAttachment;

                    bool? dlgReturn = m_dlgSaveFile.ShowDialog();
                    if (dlgReturn == true && m_dlgSaveFile.SafeFileName != "")
                    {
                        if (att.FileData != null && att.FileData.Length > 0)
                        {
                            SaveToFile(att.FileData);
                        }
                        else
                        {
                            if (RetrieveFileData != null)
                            {
                                RetrieveFileData(this, new MainApp.Common.WtRoutedEventArgs(att));
                            }
                        }
                    }
                    else if (dlgReturn == true && m_dlgSaveFile.SafeFileName == "")
                    {
                        string message = string.Format("Please enter a valid name");
                        ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Failed to save file: {0}", ex.Message);
                ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }

        /// <summary>
        /// Must follow a successful ShowDialog on m_dlgSaveFile, because it writes to the file that
        /// dialog selected. Write failures are thrown again to the caller, and btnSave_Click shows
        /// them in a message box. Null or empty data shows a message instead of writing.
        /// </summary>
        public void SaveToFile(byte[] data)
        {
            // Verify for the solidity of the attachment data.
            if (data != null && data.Length > 0)
            {
                try
                {
                    // Actually saving the file to local computer.
                    Stream stream = m_dlgSaveFile.OpenFile();
                    if (stream == null)
                    {
                        string message = string.Format("Failed to create file {0}", m_dlgSaveFile.SafeFileName);
                        ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    }

                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                    stream.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                string message = string.Format("No file data to save");
                ShowMessageBox("Error", message, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }

        /// <summary>
        /// With single selection, at most one node arrives here. Worked example, with the control
        /// enabled, RemovableAttachmentType {"PHOTO"} and a doc attachment of type "Manual": Remove
        /// and both image buttons end up off, while Save is on. btnView is enabled only when
        /// FileData is non-null and empty.
        /// </summary>
        private void rtvAttachment_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            foreach (RadTreeViewItem item in e.AddedItems)
            {
                if (item.Tag is WtLTAttachment)
                {
                    WtLTAttachment att = item.Tag as WtLTAttachment;

                    btnImage.IsEnabled = (att.FileDataType == (int)WtAttachementFileType.image);
                    btnRemoveImage.IsEnabled = (att.FileDataType == (int)WtAttachementFileType.image);

                    // At level 2, a top-level node is a group placeholder, so every action except
                    // Add is turned off.
                    if (MaximalBranchLevel == 2 && item.Parent != null && item.Parent is RadTreeView)
                    {
                        btnRemove.IsEnabled = false;
                        btnSave.IsEnabled = false;
                        btnImage.IsEnabled = false;
                        btnView.IsEnabled = false;
                        btnRemoveImage.IsEnabled = false;
                    }
                    else
                    {
                        // When the control is disabled, Remove and the image buttons are turned
                        // off, but Save and View are still set below.
                        if (!m_bEnabled)
                        {
                            btnRemove.IsEnabled = false;
                            btnImage.IsEnabled = false;
                            btnRemoveImage.IsEnabled = false;
                        }
                        else
                        {
                            // btnRemoveImage is switched on here for any file type. btnImage keeps
                            // the image-type value set above.
                            btnRemove.IsEnabled = true;
                            btnRemoveImage.IsEnabled = true;

                            // Limitation is enabled. It is only apply to three level attachment control.
                            if (m_RemovableAttachmentType.Count > 0 && !m_RemovableAttachmentType.Contains(att.AttachType.ToUpper()))
                            {
                                btnRemove.IsEnabled = false;
                                btnImage.IsEnabled = (att.FileDataType == (int)WtAttachementFileType.image);
                                btnRemoveImage.IsEnabled = false;
                                btnRemoveImage.IsEnabled = (att.FileDataType == (int)WtAttachementFileType.image);
                            }
                        }

                        btnSave.IsEnabled = true;
                        btnView.IsEnabled = (att.FileData != null && att.FileData.Length == 0);
                    }
                }
            }
        }

        /// <summary>
        /// Set current attachment as the default image.
        /// </summary>
        private void SetDefaultImage()
        {
            // Only images qualify. The loop clears the first other default under the same root,
            // and because the item itself is among the root's children, at most one default per
            // root is kept. For example, with a.jpg as default, choosing b.gif makes a.jpg's
            // header plain and b.gif's header "b.gif (default)", then raises ImageChanged with
            // b.gif.
            RadTreeViewItem item = rtvAttachment.SelectedContainer;
            if (item != null && item.Tag is WtLTAttachment)
            {
                WtLTAttachment att = item.Tag as WtLTAttachment;

                // Only image file is default image.
                if (att.FileDataType == (int)WtAttachementFileType.image)
                {
                    RadTreeViewItem rootItem = GetRootNode(item);
                    foreach (RadTreeViewItem branch in rootItem.Items)
                    {
                        if ((branch.Tag as WtLTAttachment).IsDefault)
                        {
                            (branch.Tag as WtLTAttachment).IsDefault = false;
                            branch.Header = (branch.Tag as WtLTAttachment).FileName;

                            break;
                        }
                    }

                    att.IsDefault = true;
                    item.Header = att.FileName + ATTACH_DEFAULT;

                    MainApp.Common.WtRoutedEventArgs evt = new MainApp.Common.WtRoutedEventArgs();
                    evt.WtObject = att;
                    if (ImageChanged != null)
                    {
                        ImageChanged(this, evt);
                    }
                }
            }
        }

        /// <summary>
        /// Remove the default image mark from the current attachment.
        /// </summary>
        private void RemoveDefaultImage()
        {
            // Clears the flag and the header suffix for an image node. ImageChanged is not raised
            // here.
            RadTreeViewItem item = rtvAttachment.SelectedContainer;
            if (item != null && item.Tag is WtLTAttachment)
            {
                WtLTAttachment att = item.Tag as WtLTAttachment;

                // Only image file is default image.
                if (att.FileDataType == (int)WtAttachementFileType.image)
                {
                    RadTreeViewItem rootItem = GetRootNode(item);

                    att.IsDefault = false;
                    item.Header = att.FileName;
                }
            }
        }

        /// <summary>
        /// Set selected attachment item image as the other page default image, or remove default image.
        /// </summary>
        private void btnImage_Click(object sender, RoutedEventArgs e)
        {
            // Dispatches on the sender's Name, so one handler can serve both default-image
            // buttons. Any other sender does nothing.
            Button btn = sender as Button;

            switch (btn.Name)
            {
                case "btnImage":
                    SetDefaultImage();
                    break;
                case "btnRemoveImage":
                    RemoveDefaultImage();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Collects every realized node whose attachment has a non-empty FileName into
        /// m_Attachments, which skips root placeholders. It appends without clearing, so it expects
        /// m_Attachments to be empty beforehand.
        /// </summary>
        private void GetTreeViewContainers()
        {
            // All the containers of this tree view.
            Collection<RadTreeViewItem> containers = GetAllItemContainers(rtvAttachment);
            // Getting all the attachments existing item.
            foreach (RadTreeViewItem container in containers)
            {
                if (container != null && container.Tag is WtLTAttachment)
                {
                    WtLTAttachment attachment = container.Tag as WtLTAttachment;

                    if (attachment.FileName != "")  // Exclude the root item.
                    {
                        m_Attachments.Add(attachment);
                    }
                }
            }
        }

        /// <summary>
        /// The function attemps to get all the RadTreeViewItems which are in a treeview.
        /// </summary>
        /// <param name="itemsControl"> An items control helps to drill down the tree view.</param>
        /// <returns> A collection of tree view items.</returns>
        private Collection<RadTreeViewItem> GetAllItemContainers(Telerik.Windows.Controls.ItemsControl itemsControl )
        {
            // Walks depth-first, so each node is listed before its descendants. UpdateLayout runs
            // first so that item containers exist. An item whose container is not generated is
            // skipped together with its whole subtree.
            Collection<RadTreeViewItem> listTempTVI = new Collection<RadTreeViewItem>();

            rtvAttachment.UpdateLayout();
            for (int i = 0; i < itemsControl.Items.Count; i++)
            {
                RadTreeViewItem treeItem = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as RadTreeViewItem;
                if (treeItem != null)
                {
                    listTempTVI.Add(treeItem);

                    Collection<RadTreeViewItem> childTreeItems = GetAllItemContainers(treeItem);
                    foreach (RadTreeViewItem childTVI in childTreeItems)
                    {
                        listTempTVI.Add(childTVI);
                    }
                }
            }

            return listTempTVI;
        }

        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            string sParam = string.Empty;

            RadTreeViewItem item = rtvAttachment.SelectedContainer;
            if (item != null)
            {
                // At levels above 1, a root node has no file to show, so sParam stays empty and
                // nothing opens.
                if (m_nMaxBranchLevel > 1 && item.IsRootItem)  // Root node.
                {
                }
                else
                {
                    WtLTAttachment attach = item.Tag as WtLTAttachment;
                    sParam = "?Aid={0}&Atype={1}&Aname={2}";

                    // The type and name are escaped. AttachId 7, type "Work Order" and name "a
                    // b.pdf" give "?Aid=7&Atype=Work%20Order&Aname=a%20b.pdf".
                    sParam = string.Format(sParam, attach.AttachId, Uri.EscapeDataString(attach.AttachType ?? string.Empty), Uri.EscapeDataString(attach.FileName ?? string.Empty));
                }

                if (sParam != string.Empty)
                {
                    // The relative path is resolved against the application's host source URI, and
                    // the page opens in a new browser window.
                    Uri pageUri = new Uri(Application.Current.Host.Source, "../MainApp.ViewAttachment.aspx" + sParam);
                    System.Windows.Browser.HtmlPage.Window.Navigate(pageUri, "_blank");
                }
            }
        }

        /// <summary>
        /// Show returns without waiting for the user, so callers carry on right after the call.
        /// Passing null as the close delegate adds no handler.
        /// </summary>
        public void ShowMessageBox(string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxChildWindow.MessageBoxClosedDelegate delegateOnMessageBoxClosed)
        {
            MessageBoxChildWindow messageBox = new MessageBoxChildWindow(title, message, buttons, icon);
            messageBox.OnMessageBoxClosed += delegateOnMessageBoxClosed;
            messageBox.Show();
        }
    }
}
