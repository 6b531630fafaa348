using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OBROVIA
{
    /// <summary>
    /// Bitmap helpers for the wave views and the report images.
    /// </summary>
    public static class DrawImageTool
    {
        /// <summary>
        /// A white 24-bit Bgr24 bitmap, or null for an empty size. Its memory layout is GDI+'s
        /// Format24bppRgb, so callers can wrap the back buffer as such a GDI+ bitmap and draw into it.
        /// </summary>
        public static WriteableBitmap CreateWriteableBitmap(int width, int height, int dpiX, int dpiY)
        {
            if (width <= 0 || height <= 0)
            {
                return null;
            }
            WriteableBitmap bitmap = new WriteableBitmap(width, height, dpiX, dpiY, PixelFormats.Bgr24, null);
            // A new bitmap is all zeros, which is black; the callers draw on a white start.
            byte[] white = new byte[width * 3 * height];
            for (int i = 0; i < white.Length; i++)
            {
                white[i] = 255;
            }
            bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, width, height), white, width * 3, 0);
            return bitmap;
        }

        /// <summary>
        /// Copies source into target with its top left corner at (x, y), clipped to the target.
        /// </summary>
        public static void PasteToBitmap(WriteableBitmap source, WriteableBitmap target, int x, int y)
        {
            if (source == null || target == null)
            {
                return;
            }
            int width = Math.Min(source.PixelWidth, target.PixelWidth - x);
            int height = Math.Min(source.PixelHeight, target.PixelHeight - y);
            if (width <= 0 || height <= 0)
            {
                return;
            }
            FormatConvertedBitmap converted = new FormatConvertedBitmap(source, target.Format, null, 0);
            int stride = width * ((target.Format.BitsPerPixel + 7) / 8);
            byte[] pixels = new byte[stride * height];
            converted.CopyPixels(new System.Windows.Int32Rect(0, 0, width, height), pixels, stride, 0);
            target.WritePixels(new System.Windows.Int32Rect(x, y, width, height), pixels, stride, 0);
        }

        /// <summary>
        /// Cuts the rectangle (srcX, srcY, srcWidth, srcHeight) out of source and draws it scaled
        /// into a new width x height bitmap.
        /// </summary>
        public static Bitmap MakeThumbnailImage(Bitmap source, int width, int height, int srcWidth, int srcHeight, int srcX, int srcY)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.Clear(System.Drawing.Color.Transparent);
                g.DrawImage(source, new Rectangle(0, 0, width, height), new Rectangle(srcX, srcY, srcWidth, srcHeight), GraphicsUnit.Pixel);
            }
            return result;
        }
    }
}
