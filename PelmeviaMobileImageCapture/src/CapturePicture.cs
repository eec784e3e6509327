/*
 * Keeps a list of pictures for one entry and lets the user page through it, add pictures from the
 * camera or by browsing, and delete them, showing the current one as a thumbnail. Pictures already
 * saved carry an id and their bytes, while pictures added in this session carry only a file path,
 * and ShowCurrentPicture and GetPictureBytes read from whichever source applies. Every change to
 * the list or to the current index ends in ShowCurrentPicture or TogglePictureButtons, so that
 * button visibility matches the index. Deleting a saved picture only queues its id in PicsToDelete
 * for the caller to act on. CleanUpPictures removes the files the camera wrote.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Utility;
using OpenNETCF.Drawing;
using OpenNETCF.Drawing.Imaging;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Forms;

namespace Pelmevia.Mobile.ImageCapture
{
    public partial class CapturePicture : UserControl
    {
        public class PictureProperties
        {
            /// <summary>
            /// True for pictures added in this session, which are read from FileName; false for
            /// saved pictures, which are read from Picture and identified by PictureId.
            /// </summary>
            public bool IsNewPicture;
            /// <summary>
            /// Only camera pictures have their files deleted on removal or cleanup; files picked by
            /// browsing stay on disk.
            /// </summary>
            public bool IsTakenWithCamera;
            public byte[] Picture;
            public int PictureId = -1;
            public String FileName = "";
        }

        /// <summary>
        /// The images are stored before InitializeComponent so that LoadIcons, run afterwards, can
        /// replace the designer's resource images with them.
        /// </summary>
        public CapturePicture(Image iLeftArrow, Image iRightArrow, Image iDelete, Image iCamera)
        {
            PelmeviaLogger.Log(WtLogLevel.Log, "Loading CapturePicture form");
            LeftArrow = iLeftArrow;
            RightArrow = iRightArrow;
            Delete = iDelete;
            Camera = iCamera;
            InitializeComponent();
            SetupForm();
            LoadIcons();
        }

        List<PictureProperties> m_listPictures = new List<PictureProperties>();
        List<int> m_listPictureIdsToDelete = new List<int>();
        /// <summary>
        /// -1 means no picture is selected; adding a picture sets it to the new entry's position.
        /// </summary>
        int m_nCurrentPicIndex = -1;
        bool m_bIsCameraDetected = false;
        int m_nMaxPics;

        #region public properties
        /// <summary>
        /// Setting these replaces the list without refreshing the display; call ShowCurrentPicture
        /// or TogglePictureButtons afterwards.
        /// </summary>
        public List<PictureProperties> ListPictures
        {
            get { return m_listPictures; }
            set { m_listPictures = value; }
        }

        public List<int> PicsToDelete
        {
            get { return m_listPictureIdsToDelete; }
            set { m_listPictureIdsToDelete = value; }
        }

        public int CurrentPicIndex
        {
            get { return m_nCurrentPicIndex; }
            set { m_nCurrentPicIndex = value; }
        }

        public int MaxPics
        {
            get { return m_nMaxPics; }
            set { m_nMaxPics = value; }
        }
        #endregion

        private Image LeftArrow;
        private Image RightArrow;
        private Image Delete;
        private Image Camera;

        private void SetupForm()
        {
            TogglePictureButtons();
            // Camera detection runs only on a recognised Windows CE platform; otherwise the flag
            // stays false and the add button goes straight to browsing.
            if (SystemSettings.Platform != WinCEPlatform.Unknown)
            {
                if (Microsoft.WindowsMobile.Status.SystemState.CameraPresent)
                    m_bIsCameraDetected = true;
            }
        }

        private void LoadIcons()
        {
            btnNextPicture.Image = RightArrow;
            btnPrevPicture.Image = LeftArrow;
            btnTakePicture.Image = Camera;
            btnDeletePicture.Image = Delete;
        }

        private void btnDeletePicture_Click(object sender, EventArgs e)
        {
            if (m_nCurrentPicIndex >= 0 && m_listPictures.Count > m_nCurrentPicIndex)
            {
                // A saved picture is only queued by id for deletion; a camera picture from this
                // session has its file removed now.
                if (!m_listPictures[m_nCurrentPicIndex].IsNewPicture)
                    m_listPictureIdsToDelete.Add(m_listPictures[m_nCurrentPicIndex].PictureId);
                else
                {
                    if (m_listPictures[m_nCurrentPicIndex].IsTakenWithCamera)
                        File.Delete(m_listPictures[m_nCurrentPicIndex].FileName);
                }
                m_listPictures.RemoveAt(m_nCurrentPicIndex);
                // Moving back one keeps the view near the removed entry: deleting index 2 of 3
                // leaves index 1, the new last entry; deleting index 0 gives -1, which is clamped
                // to 0 and shows the former second picture.
                m_nCurrentPicIndex--;
                if (m_listPictures.Count > 0)
                {
                    if (m_nCurrentPicIndex < 0)
                        m_nCurrentPicIndex = 0;
                    ShowCurrentPicture();
                }
                else
                {
                    pictureBox.Image = null;
                    TogglePictureButtons();
                }
            }
        }

        private void btnNextPicture_Click(object sender, EventArgs e)
        {
            // No bounds check here; the index stays in range only because TogglePictureButtons
            // hides Next at the last entry and Prev at the first.
            m_nCurrentPicIndex++;
            ShowCurrentPicture();
        }

        private void btnPrevPicture_Click(object sender, EventArgs e)
        {
            m_nCurrentPicIndex--;
            ShowCurrentPicture();
        }

        private void btnAddPicture_Click(object sender, EventArgs e)
        {
            if (m_bIsCameraDetected)
                contextMenuPicture.Show(btnTakePicture, new Point(5, 5));
            else
                BrowseForPicture(null, null);
        }

        private bool CheckMaxPictures()
        {
            // With MaxPics left at 0 every add is refused; with MaxPics 3 and three pictures
            // listed, the fourth is refused.
            if (System.Convert.ToInt16(m_nMaxPics) <= m_listPictures.Count)
            {
                MessageBox.Show("Cannot add another picture. You may only have " + m_nMaxPics.ToString() + " pictures per entry.");
                return false;
            }
            return true;
        }

        private void TakePicture(Object sender, EventArgs e)
        {
            if (!CheckMaxPictures())
                return;

            try
            {
                CameraCaptureDialog camDialog = new CameraCaptureDialog();
                camDialog.Owner = this;
                camDialog.InitialDirectory = "\\My Documents";
                DateTime dt = DateTime.Now;
                // Date and time parts are not zero-padded, so 9:05:03 becomes "953" in the time
                // part.
                camDialog.DefaultFileName = string.Format("PelmeviaPicture_{0}{1}{2}_{3}{4}{5}.jpg", 
                                                             dt.Year, dt.Month, dt.Day,
                                                             dt.Hour, dt.Minute, dt.Second);
                camDialog.Title = "Pelmevia Picture";
                camDialog.Mode = CameraCaptureMode.Still;
                DialogResult result = camDialog.ShowDialog();

                if (DialogResult.OK == result)
                {
                    if (System.IO.File.Exists(camDialog.FileName))
                    {
                        // The index is set to the current count before Add, so it points at the
                        // entry about to be appended.
                        m_nCurrentPicIndex = m_listPictures.Count;
                        PictureProperties picProps = new PictureProperties();
                        picProps.FileName = camDialog.FileName;
                        picProps.IsNewPicture = true;
                        picProps.IsTakenWithCamera = true;
                        m_listPictures.Add(picProps);
                        camDialog.Dispose();
                        ShowCurrentPicture();
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "Receive.TakePicture(): " + ex.ToString());
                MessageBox.Show("Error processing picture: " + ex.Message);
            }
        }

        private void BrowseForPicture(Object sender, EventArgs e)
        {
            if (!CheckMaxPictures())
                return;

            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Image files (jpg, png, bmp)|*.BMP;*.JPG;*.PNG|All files|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK && System.IO.File.Exists(fileDialog.FileName))
                {
                    String sFileType = Path.GetExtension(fileDialog.FileName).ToLower();
                    // The check accepts .jpeg and .gif as well, and is needed because the "All
                    // files" filter lets any extension through.
                    if (sFileType == ".jpg" ||
                        sFileType == ".jpeg" ||
                        sFileType == ".gif" ||
                        sFileType == ".bmp" ||
                        sFileType == ".png")
                    {
                        m_nCurrentPicIndex = m_listPictures.Count;
                        PictureProperties picProps = new PictureProperties();
                        picProps.FileName = fileDialog.FileName;
                        picProps.IsNewPicture = true;
                        picProps.IsTakenWithCamera = false;
                        m_listPictures.Add(picProps);

                        ShowCurrentPicture();
                    }
                    else
                        MessageBox.Show("File format not supported as a picture.", "Error");
                }
                fileDialog.Dispose();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
                MessageBox.Show("Error browsing for picture.", "Error");
            }
        }

        public void ShowCurrentPicture()
        {
            try
            {
                if (m_nCurrentPicIndex >= 0 && m_listPictures.Count > 0)
                {
                    // When a new picture's file no longer exists, the previous image is left in
                    // place and only the buttons are updated.
                    if (m_listPictures[m_nCurrentPicIndex].IsNewPicture)
                    {
                        if (System.IO.File.Exists(m_listPictures[m_nCurrentPicIndex].FileName))
                        {
                            // The old bitmap is disposed before being replaced so its memory is
                            // released.
                            if (pictureBox.Image != null)
                                pictureBox.Image.Dispose();
                            pictureBox.Image = null;

                            using (FileStream m_fileStream = new FileStream(m_listPictures[m_nCurrentPicIndex].FileName, FileMode.Open))
                            {
                                // The thumbnail is scaled to the picture box size, not to the full
                                // image size.
                                IBitmapImage _image = ImageUtils.CreateThumbnail(m_fileStream, pictureBox.Size);
                                if (_image != null)
                                    pictureBox.Image = ImageUtils.IBitmapImageToBitmap(_image);
                            }
                        }
                    }
                    else
                    {
                        if (pictureBox.Image != null)
                            pictureBox.Image.Dispose();
                        pictureBox.Image = null;

                        using (MemoryStream ms = new MemoryStream(m_listPictures[m_nCurrentPicIndex].Picture))
                        {
                            IBitmapImage _image = ImageUtils.CreateThumbnail(ms, pictureBox.Size);
                            if (_image != null)
                                pictureBox.Image = ImageUtils.IBitmapImageToBitmap(_image);
                        }
                    }
                }
                TogglePictureButtons();
            }
            catch (Exception e)
            {
                String sEMsg = e.Message;
                // Only an exact match on this message text is replaced by a friendlier
                // explanation.
                if (sEMsg == "0x887b0005")
                    sEMsg = "May not be able to preview the picture because the picture format may not be supported by this device.";
                MessageBox.Show("Error showing picture: " + sEMsg);
                PelmeviaLogger.Log(WtLogLevel.Error, "Receive.ShowCurrentPicture() : " + e.ToString());
            }
        }

        public void TogglePictureButtons()
        {
            if (m_listPictures.Count > 0)
            {
                btnDeletePicture.Visible = true;
                // With three pictures, index 0 shows only Next, index 2 shows only Prev, and index
                // 1 shows both; a single picture shows neither.
                btnPrevPicture.Visible = (m_nCurrentPicIndex > 0 && m_listPictures.Count > 1);
                btnNextPicture.Visible = (m_nCurrentPicIndex < m_listPictures.Count - 1);
            }
            else
            {
                btnDeletePicture.Visible = false;
                btnPrevPicture.Visible = false;
                btnNextPicture.Visible = false;
            }
        }

        /// <summary>
        /// Resets the control for a fresh entry by clearing the pictures, the pending deletions and
        /// the selection.
        /// </summary>
        public void NewItem()
        {
            m_listPictures.Clear();
            m_listPictureIdsToDelete.Clear();
            m_nCurrentPicIndex = -1;
            pictureBox.Image = null;
            TogglePictureButtons();
        }

        /// <summary>
        /// Reads the whole file at FileName, so only entries added in this session yield bytes;
        /// saved entries keep the default empty FileName and return an empty array. A missing or
        /// empty file returns an empty array, and a bad index or read error shows a message and
        /// also returns an empty array.
        /// </summary>
        public byte[] GetPictureBytes(int nIndex)
        {
            try
            {
                byte[] bytePicture = new byte[0];
                if (System.IO.File.Exists(m_listPictures[nIndex].FileName))
                {
                    using (FileStream m_fileStream = new FileStream(m_listPictures[nIndex].FileName, FileMode.Open))
                    {
                        bytePicture = new Byte[(int)m_fileStream.Length];

                        //Read block of bytes from stream into the byte array
                        m_fileStream.Read(bytePicture, 0, (int)m_fileStream.Length);
                    }

                    if (bytePicture != null && bytePicture.Length > 0)
                        return bytePicture;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error getting picture for save. " + e.Message);
                PelmeviaLogger.Log(WtLogLevel.Error, "Receive.GetPictureBytes() : " + e.ToString());
            }
            return new byte[0];
        }
        
        /// <summary>
        /// Files are deleted for every camera picture still in the list; the list itself is not
        /// cleared. The first failing delete ends the loop and is only logged.
        /// </summary>
        public void CleanUpPictures()
        {
            try
            {
                for (int i = 0; i < m_listPictures.Count; i++)
                {
                    if (m_listPictures[i].IsTakenWithCamera)
                        File.Delete(m_listPictures[i].FileName);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "CapturePicture.CleanUpPictures() : " + ex.ToString());
            }
        }
    }
}
