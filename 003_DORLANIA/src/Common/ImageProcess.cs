/*
 * Static helpers around System.Drawing images that share no state: converting an Image to and from
 * encoded bytes, checking a file extension against a fixed list, naming an ImageFormat, filling a
 * solid-colour bitmap, and drawing a picture centred in a fixed-size canvas while keeping its
 * aspect ratio. The two thumbnail methods dispose the image passed in and return a new bitmap, so
 * the caller must not use the source afterwards and owns the result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace DORLANIA.Common
{
    /// <summary>
    /// 进行图形水印，图片合并，泛化操作等
    /// </summary>
    public static class ImageProcess
    {
        /// <summary>
        /// 进行Image 到 Byte
        /// </summary>
        public static byte[] ConvertImageToByteArray(System.Drawing.Image imageToConvert,
                                    System.Drawing.Imaging.ImageFormat formatOfImage)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    //If the image format is the same as the original image you can pass through the 
                    //image format of the orignal image ie: ImageFormat.Jpeg. However if it is not the 
                    //same format you need to hard code the image format in i.e ImageFormat.Jpeg
                    imageToConvert.Save(ms, formatOfImage);
                    // ToArray copies only the bytes written, so the result is exactly the encoded
                    // image in the requested format, not the stream's larger internal buffer.
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                //Error in the conversion from Image to byte[]
                throw;
            }
        }

        /// <summary>
        /// 进行Byte 到 image
        /// </summary>
        public static System.Drawing.Image ConvertToImageFromByteArray(byte[] myByteArray)
        {
            // The image reads from the stream for as long as it lives, so the stream stays open.
            MemoryStream ms = new MemoryStream(myByteArray, 0, myByteArray.Length);
            // The stream already wraps this array, so the write copies the same bytes over
            // themselves and leaves Position at the end; resetting it to 0 lets FromStream read
            // from the first byte.
            ms.Write(myByteArray, 0, myByteArray.Length);
            ms.Position = 0;
            //Write the Byte array into MemoryStream
            System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms, true);
            //Convert Byte[] To Image

            return returnImage;
        }

        /// <summary>
        /// 查看此GDI+是否支持这种图片
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool IsGDIPlusSupportedImageFile(string filename)
        {
            // Only the lowercased extension is compared, so "Photo.JPG" passes as ".jpg"; a name
            // with no extension gives an empty string and returns false, as does any extension not
            // in these nine, such as ".tiff".
            string ext = System.IO.Path.GetExtension(filename).ToLower();

            //translate all upper case chartacter into lower case 
            switch (ext)
            {
                case ".bmp": return true;
                case ".jpg": return true;
                case ".jpeg": return true;
                case ".png": return true;
                case ".gif": return true;
                case ".tif": return true;
                case ".ico": return true;
                case ".wmf": return true;
                case ".emf": return true;

                default: return false;
            }

        }

        /// <summary>
        /// 将一个Bitmap转化成指定大小的thumbWidth,thumbHeight，3:2，将把以前的图片放在中间
        /// </summary>
        /// <param name="bitmap">Bitmap统一大小：1024*768最大，百分之七十，800*600</param>
        /// <param name="thumbWidth">缩略图的宽度统一784*588，百分70\latter112*84，TITLE128*96\128大小</param>
        /// <param name="thumbHeight">缩略图的高度</param>
        /// <returns>返回一个调整完成后的Bitmap对象</returns>
        public static Bitmap GetAdjustThumbnail(Bitmap bitmap, int thumbWidth, int thumbHeight)
        {

            // A null source yields null rather than an empty canvas.
            if (bitmap == null)
                return null;
            Bitmap bitmapRev = new Bitmap(thumbWidth, thumbHeight);

            using (Graphics graphics = Graphics.FromImage(bitmapRev))
            {
                int width = 0;
                int height = 0;
                int srcWidth = bitmap.Width;
                int srcHeight = bitmap.Height;
                // Cross-multiplying compares aspect ratios without division: a relatively wider
                // source is pinned to the canvas width, otherwise to its height. Example: 800x400
                // into 120x90 gives 72000 > 48000, so width 120, height 400*120/800 = 60, drawn at
                // (0, 15) with equal empty bands above and below.
                if (srcWidth * thumbHeight > srcHeight * thumbWidth)
                {
                    height = srcHeight * thumbWidth / srcWidth;
                    width = thumbWidth;
                }
                else
                {
                    width = srcWidth * thumbHeight / srcHeight;
                    height = thumbHeight;
                }
                Rectangle rectangle = new Rectangle(
                    new Point((thumbWidth - width) / 2, (thumbHeight - height) / 2),
                    new Size(width, height));
                graphics.DrawImage(bitmap, rectangle);
            }

            // The source bitmap is disposed, so every non-null call takes ownership of it away
            // from the caller.
            if (bitmap != null)
                bitmap.Dispose();

            return bitmapRev;
        }

        /// <summary>
        /// 将一个Image转化成指定大小的thumbWidth,thumbHeight，3:2，将把以前的图片放在中间
        /// </summary>
        /// <param name="bitmap">Bitmap统一大小：1024*768最大，百分之七十，800*600</param>
        /// <param name="thumbWidth">缩略图的宽度统一784*588，百分70\latter112*84，TITLE128*96\128大小</param>
        /// <param name="thumbHeight">缩略图的高度</param>
        /// <returns>返回一个调整完成后的Bitmap对象</returns>
        public static Image GetAdjustThumbnailEx(Image bitmap, int thumbWidth, int thumbHeight)
        {

            if (bitmap == null)
                return null;
            Bitmap bitmapRev = new Bitmap(thumbWidth, thumbHeight);

            using (Graphics graphics = Graphics.FromImage(bitmapRev))
            {
                int width = 0;
                int height = 0;
                int srcWidth = bitmap.Width;
                int srcHeight = bitmap.Height;
                // Same letterboxing as GetAdjustThumbnail for any Image; integer division
                // truncates, e.g. 1000x300 into 128x96 gives height 300*128/1000 = 38, centred at
                // y = (96-38)/2 = 29.
                if (srcWidth * thumbHeight > srcHeight * thumbWidth)
                {
                    height = srcHeight * thumbWidth / srcWidth;
                    width = thumbWidth;
                }
                else
                {
                    width = srcWidth * thumbHeight / srcHeight;
                    height = thumbHeight;
                }
                Rectangle rectangle = new Rectangle(
                    new Point((thumbWidth - width) / 2, (thumbHeight - height) / 2),
                    new Size(width, height));
                graphics.DrawImage(bitmap, rectangle);
            }

            // The input image is disposed here as well, even though the result is a separate
            // Bitmap.
            if (bitmap != null)
                bitmap.Dispose();

            return bitmapRev;
        }


        /// <summary>
        /// 得到图片的格式类型
        /// </summary>
        public static string MatchImageFormat(ImageFormat bmpFormat)
        {
            string strFormat = "unidentified format";
            // ImageFormat equality compares the format GUID, so a format read from a decoded image
            // matches these static instances; any other GUID keeps the default text.
            if (bmpFormat.Equals(ImageFormat.Bmp))
                strFormat = "BMP";
            else if (bmpFormat.Equals(ImageFormat.Emf))
                strFormat = "EMF";
            else if (bmpFormat.Equals(ImageFormat.Exif))
                strFormat = "EXIF";
            else if (bmpFormat.Equals(ImageFormat.Gif))
                strFormat = "GIF";
            else if (bmpFormat.Equals(ImageFormat.Icon))
                strFormat = "Icon";
            else if (bmpFormat.Equals(ImageFormat.Jpeg))
                strFormat = "JPEG";
            else if (bmpFormat.Equals(ImageFormat.MemoryBmp))
                strFormat = "MemoryBMP";
            else if (bmpFormat.Equals(ImageFormat.Png))
                strFormat = "PNG";
            else if (bmpFormat.Equals(ImageFormat.Tiff))
                strFormat = "TIFF";
            else if (bmpFormat.Equals(ImageFormat.Wmf))
                strFormat = "WMF";

            return strFormat;
        }

        /// <summary>
        /// Returns a new width-by-height bitmap filled entirely with the given colour; the caller
        /// owns it and must dispose it.
        /// </summary>
        public static Image GetColorImage(System.Drawing.Color cColor, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                using (SolidBrush mybrush = new SolidBrush(cColor))
                {
                    g.FillRectangle(mybrush, new Rectangle(0, 0, width, height));
                }
            }
            return bmp;
        }
     
    }

}
