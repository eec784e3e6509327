/*
 * Supplies the icons for the mobile forms as Bitmaps loaded from resources embedded in the running
 * assembly. Every property read calls GetImage, which opens the named manifest resource and
 * decodes a new Bitmap. Nothing is cached, so each caller gets its own object. A resource that
 * cannot be loaded is logged and replaced by a 1×1 bitmap instead of an exception.
 */
using System;
using System.Reflection;
using System.Drawing;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Utility
{
	public class WtImage
	{
        public static Bitmap Cancel
        {
            get { return GetImage("MobileAsset.Images.Cancel.png"); }
        }

        public static Bitmap List
        {
            get { return GetImage("MobileAsset.Images.list16.png"); }
        }

        /// <summary>
        /// Loads the same resource as Save.
        /// </summary>
        public static Bitmap OK
        {
            get { return GetImage("MobileAsset.Images.Save.png"); }
        }

        public static Bitmap Save
        {
            get { return GetImage("MobileAsset.Images.Save.png"); }
        }

        public static Bitmap Upload
        {
            get { return GetImage("MobileAsset.Images.upload.png"); }
        }

        public static Bitmap UploadCritical
        {
            get { return GetImage("MobileAsset.Images.uploadCritical.png"); }
        }

        public static Bitmap Find
        {
            get { return GetImage("MobileAsset.Images.Find.png"); }
        }

        public static Bitmap ClearSearch
        {
            get { return GetImage("MobileAsset.Images.x_search.png"); }
        }

        public static Bitmap Selector
        {
            get { return GetImage("MobileAsset.Images.Selector.gif"); }
        }

        public static Bitmap Signature
        {
            get { return GetImage("MobileAsset.Images.Signature.png"); }
        }

        public static Bitmap Printer
        {
            get { return GetImage("MobileAsset.Images.Printer.png"); }
        }

        public static Bitmap Camera
        {
            get { return GetImage("MobileAsset.Images.camera.png"); }
        }

        public static Bitmap Edit
        {
            get { return GetImage("MobileAsset.Images.edit.png"); }
        }

        public static Bitmap Add
        {
            get { return GetImage("MobileAsset.Images.Add.png"); }

        }

        public static Bitmap DownloadPicture
        {
            get { return GetImage("MobileAsset.Images.DownloadPicture.png"); }
        }

        public static Bitmap PerformTransaction
        {
            get { return GetImage("MobileAsset.Images.PerformTransaction.png");  }
        }

        public static Bitmap Clear
        {
            get { return GetImage("MobileAsset.Images.Eraser16.png"); }
        }

        public static Bitmap Rotate
        {
            get { return GetImage("MobileAsset.Images.rotate16.png"); }
        }

        public static Bitmap LeftArrow
        {
            get { return GetImage("MobileAsset.Images.arrowLeft16.png"); }
        }

        public static Bitmap RightArrow
        {
            get { return GetImage("MobileAsset.Images.arrowRight16.png"); }
        }

        public static Bitmap Camera24
        {
            get { return GetImage("MobileAsset.Images.camera24.png"); }
        }

        public static Bitmap Delete
        {
            get { return GetImage("MobileAsset.Images.Delete16.png"); }
        }

        private static Bitmap GetImage(string sImageName)
        {
            try
            {
                // Manifest resource names are case-sensitive and combine the default namespace,
                // folder and file name. Renaming or moving an image file therefore means changing
                // the string passed in by its property.
                System.IO.Stream stm = Assembly.GetExecutingAssembly().GetManifestResourceStream(sImageName);
                return new Bitmap(stm);
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.WtERROR, String.Format("Get {0} : {1}", sImageName, ex.Message));
            }

            // Reached only after a failure. The 1×1 placeholder lets forms assign the image
            // without checking for null.
            return new Bitmap(1, 1);
            
        }
	}
}
