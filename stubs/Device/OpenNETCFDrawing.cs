// Stands in for OpenNETCF.Drawing (RotationAngle) and OpenNETCF.Drawing.Imaging (ImageUtils,
// ImageCodecInfo, IBitmapImage) of the Smart Device Framework, handing on to System.Drawing.
using System.Drawing;
using System.IO;

namespace OpenNETCF.Drawing
{
    /// <summary>
    /// Clockwise rotation in degrees. The program names the angles both ways.
    /// </summary>
    public enum RotationAngle
    {
        Zero = 0,
        Clockwise90 = 90,
        Clockwise180 = 180,
        Clockwise270 = 270,
        DEGREE_0 = Zero,
        DEGREE_90 = Clockwise90,
        DEGREE_180 = Clockwise180,
        DEGREE_270 = Clockwise270
    }
}

namespace OpenNETCF.Drawing.Imaging
{
    /// <summary>
    /// An image decoded by the imaging library.
    /// </summary>
    public interface IBitmapImage
    {
    }

    /// <summary>
    /// An installed image encoder.
    /// </summary>
    public class ImageCodecInfo
    {
        internal ImageCodecInfo(System.Drawing.Imaging.ImageCodecInfo codec)
        {
            FormatDescription = codec.FormatDescription;
        }

        /// <summary>
        /// The file format, e.g. "JPEG".
        /// </summary>
        public string FormatDescription { get; }
    }

    public static class ImageUtils
    {
        /// <summary>
        /// Returns a copy of the bitmap turned clockwise by the angle.
        /// </summary>
        public static Bitmap Rotate(Bitmap bitmap, RotationAngle angle)
        {
            Bitmap rotated = new Bitmap(bitmap);
            switch (angle)
            {
                case RotationAngle.Clockwise90:
                    rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case RotationAngle.Clockwise180:
                    rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case RotationAngle.Clockwise270:
                    rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return rotated;
        }

        /// <summary>
        /// The image encoders System.Drawing has.
        /// </summary>
        public static ImageCodecInfo[] GetInstalledEncoders()
        {
            System.Drawing.Imaging.ImageCodecInfo[] aEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo[] aResult = new ImageCodecInfo[aEncoders.Length];
            for (int i = 0; i < aEncoders.Length; i++)
            {
                aResult[i] = new ImageCodecInfo(aEncoders[i]);
            }
            return aResult;
        }

        /// <summary>
        /// Decodes the image in the stream and scales it to the size.
        /// </summary>
        public static IBitmapImage CreateThumbnail(Stream stream, Size size)
        {
            using (Image image = Image.FromStream(stream))
            {
                return new BitmapImage(new Bitmap(image, size));
            }
        }

        public static Bitmap IBitmapImageToBitmap(IBitmapImage image)
        {
            return ((BitmapImage)image).Bitmap;
        }

        private class BitmapImage : IBitmapImage
        {
            public BitmapImage(Bitmap bitmap)
            {
                Bitmap = bitmap;
            }

            public Bitmap Bitmap { get; }
        }
    }
}
