/*
 * Static helpers for GDI+ images and WinForms dialogs. They convert between pixels, inches and
 * millimetres at a given DPI, zero a locked bitmap buffer, and show open and save dialogs that
 * return a path or an empty string on cancel. Others open a web response stream, compare two
 * bitmaps pixel by pixel into a CompareResult, write an image's file bytes as BinHex inside an XML
 * jpeg element, draw a rotated image onto an enlarged canvas, and wrap a native GDI+ bitmap built
 * from a DIB. The methods share no state and may be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Runtime.InteropServices; 
using System.Xml;

using DORLANIA.GDIPlus; 
using System.Collections.Generic; 
using DORLANIA.Common; 

namespace DORLANIA.GDI
{
	/// <summary>
	/// Summary description for Common.
	/// </summary>
	public static class Common
    {
        /// <summary>
        /// if you had changed DPI By using PI/Ruler,You maybe keep scalar
        /// </summary>
        /// <param name="pixel">the content you want to get</param>
        /// <param name="dpi">DPI</param>
        public static float PixelToInch(float pixel, float dpi)
        {
            // Inches are pixels divided by dots per inch, so 192 px at 96 DPI gives 2 in; with
            // float division a dpi of 0 yields infinity or NaN instead of throwing.
            return pixel / dpi;
        }
        


        /// <summary>
        /// if you had changed DPI By using PI/Ruler,You maybe keep scalar
        /// </summary>
        /// <param name="pixel">the content you want to get</param>
        /// <param name="dpi">DPI</param>
        public static float PixelToMetirc(float pixel, float dpi)
        {
            // One inch is 25.4 mm, so 96 px at 96 DPI gives 96*25.4/96 = 25.4 mm.
            return pixel*25.4f/dpi;
        }

        /// <summary>
        /// if you had changed DPI By using PI/Ruler,You maybe keep scalar
        /// </summary>
        public static float MetircToPixel(float metric, float dpi)
        {
            // Inverse of PixelToMetirc: 25.4 mm at 96 DPI gives 96*25.4/25.4 = 96 px.
            return dpi*metric/25.4f;
        }



        /// <summary>
        ///ClearBitmapPixel fills a 32bpp image with black
        /// </summary>
        public static void ClearBitmapPixel(Bitmap bitmap)
        {
            int iWidth = bitmap.Width;
            int iHeight = bitmap.Height;

            // Locks the whole image for reading and writing in its own pixel format; the bitmap
            // stays locked until UnlockBits below.
            BitmapData bitmapData = bitmap.LockBits(
                new Rectangle(0, 0, iWidth, iHeight),
                ImageLockMode.ReadWrite,
                bitmap.PixelFormat);

            // Scan0 is the address of the first pixel row in the locked buffer.
            IntPtr ptBits = bitmapData.Scan0;

            // expecting 32bpp image
            int nMemSize = iHeight*iWidth*4;

            // The size assumes 4 bytes per pixel with rows of exactly width*4 bytes, as in 32bpp
            // formats; a 10x5 image gives 200 bytes.
            byte[] pixelValues = new byte[nMemSize];

            // fill the buffer with black and transparent
            System.Runtime.InteropServices.Marshal.Copy(ptBits, pixelValues, 0, nMemSize);

            // Every byte becomes zero, which for 32bpp ARGB means black with alpha 0, i.e. fully
            // transparent.
            for (int i = 0; i < pixelValues.Length; i++)
                pixelValues[i] = 0;

            // Writes the zeroed buffer back over the locked pixels.
            System.Runtime.InteropServices.Marshal.Copy(pixelValues, 0, ptBits, nMemSize);

            // Unlocking commits the written bytes to the bitmap and releases the lock taken by
            // LockBits.
            bitmap.UnlockBits(bitmapData);
        }

        /// <summary>
        /// get selected file
        /// </summary>
        public static string GetSelectedImageFileSingleMode
        {
            // Each read of this property opens a modal dialog, so reading it twice asks the user
            // twice.
            get
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    // The dialog refuses names of files that do not exist, so a returned path
                    // names an existing file at that moment.
                    ofd.CheckFileExists = true;

                    ofd.Title = "Please select your image file";
                    ofd.Filter =
                        "jpg(*.jpg)|*.jpg|bitmap(*.bmp)|*.bmp|tiff(*.tif)|*.tif;*.tiff|png(*.png)|*.png|gif(*.gif)|*.gif|ico(*.ico)|*.ico|All Files(*.*)|*.*";
                    // Browsing starts in the application's base directory.
                    ofd.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    // Cancel or close returns an empty string rather than null, so callers test
                    // for an empty result.
                    if (ofd.ShowDialog() == DialogResult.OK)
                        return ofd.FileName;
                    else
                        return "";
                }
            }
        }


        /// <summary>
        /// get a filename
        /// </summary>
        public static string GetSavedAsImageFileNameEx(string title)
        {
            // The dialog is disposed when the using block ends, after its FileName has been read.
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // AddExtension lets the dialog append an extension when the user types a name
                // without one.
                sfd.AddExtension = true;
                sfd.CheckPathExists = true;
                // CreatePrompt asks before a new file name is accepted, and OverwritePrompt asks
                // before an existing file is chosen.
                sfd.CreatePrompt = true;
                sfd.OverwritePrompt = true;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                sfd.RestoreDirectory = true;
                sfd.Title = title;
                // All Files is listed first, so it is the filter selected when the dialog opens.
                sfd.Filter =
                    "All Files(*.*)|*.*|bitmap(*.bmp)|*.bmp|jpg(*.jpg)|*.jpg|tiff(*.tif)|*.tif;*.tiff|png(*.png)|*.png|gif(*.gif)|*.gif|ico(*.ico)|*.ico";

                if (sfd.ShowDialog() == DialogResult.OK)
                    return sfd.FileName;

                // Cancel gives an empty string, never null.
                return "";
            }
        }

        /// <summary>
        /// get a filename
        /// </summary>
        public static string GetSavedAsImageFileName
        {
            // Same dialog as GetSavedAsImageFileNameEx with a fixed title; every read of the
            // property shows it again.
            get
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.AddExtension = true;
                    sfd.CheckPathExists = true;
                    sfd.CreatePrompt = true;
                    sfd.OverwritePrompt = true;
                    sfd.RestoreDirectory = true;
                    sfd.Title = "Please input your saved file name";
                    sfd.Filter =
                        "All Files(*.*)|*.*|bitmap(*.bmp)|*.bmp|jpg(*.jpg)|*.jpg|tiff(*.tif)|*.tif;*.tiff|png(*.png)|*.png|gif(*.gif)|*.gif|ico(*.ico)|*.ico";

                    if (sfd.ShowDialog() == DialogResult.OK)
                        return sfd.FileName;

                    return "";
                }
            }
        }

        /// <summary>
        /// get a stream by url if failed,throw an exception
        /// </summary>
        public static Stream GetBitmapByUrl(object url)
        {
            try
            {
                // The argument is cast with as string, so a non-string becomes null and
                // WebRequest.Create throws, which reaches the caller.
                WebRequest rquest = System.Net.WebRequest.Create(url as string);
                // GetResponse performs the request; the returned stream belongs to the caller, who
                // must close it.
                WebResponse response = rquest.GetResponse();
                Stream stream = response.GetResponseStream();
                // A null stream shows a message box and returns null instead of throwing.
                if (stream == null)
                {
                    MessageBox.Show("No Such File");
                    return null;
                }
                else
                    return stream;
            }
            catch (Exception xe)
            {
                throw xe;
            }
        }

        //defined the result for imagepair compare 
        public enum CompareResultType
        {
            /// <summary>
            /// Result kinds for Compare; InvalidResult is the default value and Compare never sets
            /// it.
            /// </summary>
            InvalidResult = 0,
            ciCompareOk = 1,
            ciPixelMismatch = 2,
            ciSizeMismatch = 3,
        }

        /// <summary>
        /// Holds the comparison outcome plus two parallel lists of hex ARGB strings, one entry per
        /// differing pixel, where index i of X_SrcValue pairs with index i of X_DestValue.
        /// </summary>
        public class CompareResult
        {
            private CompareResultType _resultType;

            /// <summary>
            /// Both lists start empty, so they are not null unless a caller assigns null.
            /// </summary>
            private List<string> _srcValue = new List<string>();
            private List<string> _destValue = new List<string>();

            public CompareResultType X_ResultType
            {
                get { return _resultType; }
                set { _resultType = value; }
            }

            public List<string> X_SrcValue
            {
                get { return _srcValue; }
                set { _srcValue = value; }
            }

            public List<string> X_DestValue
            {
                get { return _destValue; }
                set { _destValue = value; }
            }
        }

        public static CompareResult Compare(Bitmap bmp1, Bitmap bmp2)
        {
            CompareResult aResult = new CompareResult();
            // Starts as a match and is downgraded only when a difference is found.
            aResult.X_ResultType = CompareResultType.ciCompareOk;

            // A size mismatch skips the pixel scan, leaving both value lists empty.
            if (bmp1.Size != bmp2.Size)
                aResult.X_ResultType = CompareResultType.ciSizeMismatch;
            else
            {
                // Scans rows top to bottom and each row left to right, continuing after the first
                // mismatch so every differing pixel is recorded in that order; coordinates are not
                // stored.
                for (int y = 0; y < bmp1.Height; y++)
                    for (int x = 0; x < bmp1.Width; x++)
                    {
                        int argb1 = bmp1.GetPixel(x, y).ToArgb();
                        int argb2 = bmp2.GetPixel(x, y).ToArgb();
                        if (argb1 != argb2)
                        {
                            aResult.X_ResultType = CompareResultType.ciPixelMismatch;
                            // X8 gives eight uppercase hex digits, so opaque red becomes FFFF0000.
                            aResult.X_SrcValue.Add(argb1.ToString("X8"));
                            aResult.X_DestValue.Add(argb2.ToString("X8"));
                        }
                    }
            }

            return aResult;
        }

        public static bool SaveImageToXML(string imageName, bool InnerUse)
        {
            // When InnerUse is false nothing is shown or written and the result is false.
            if (!InnerUse) return false;

            XmlTextWriter xw = null;

            if (imageName == null)
            {
                MessageBox.Show("No Image ");
                return false; 
            }

            // FileInfo is created before the dialog; its Length is read only after the user
            // confirms.
            FileInfo fi = new FileInfo(imageName);

            using (SaveFileDialog sd = new SaveFileDialog())
            {
                sd.Filter = "xml file(*.xml)|*.xml|all file(*.*)|*.*";
                sd.RestoreDirectory = true;
                sd.ValidateNames = true;
                sd.Title = "Please input your save to filename";

                sd.ShowHelp = true;

                try
                {
                    // Cancelling returns false without creating any file.
                    if (DialogResult.OK == sd.ShowDialog())
                    {
                        // A null encoding makes XmlTextWriter write UTF-8.
                        xw = new XmlTextWriter(sd.FileName, null);
                        // WriteStartDocument(true) writes standalone="yes" in the XML declaration.
                        xw.WriteStartDocument(true);
                        xw.WriteComment("Contains a BinHex JPEG image");
                        xw.WriteStartElement("jpeg");
                        xw.WriteAttributeString("FileName", imageName);

                        int lenFile = (int) fi.Length;
                        Byte[] buff = new byte[lenFile];
                        // FileMode.Open throws if the image file is missing; closing the
                        // BinaryReader also closes this stream.
                        FileStream fs = new FileStream(imageName, FileMode.Open);
                        BinaryReader br = new BinaryReader(fs);

                        buff = br.ReadBytes(lenFile);
                        br.Close();

                        // WriteBinHex writes each byte as two hex characters, so a 3-byte file
                        // becomes 6 characters of element text.
                        xw.WriteBinHex(buff, 0, lenFile);

                        xw.WriteEndElement();
                        xw.WriteEndDocument();
                        xw.Close();

                        // The confirmation appears only after the writer has been closed
                        // successfully.
                        MessageBox.Show("Save OK");
                    }
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    // Closes the writer so the output file is released, then passes the exception
                    // to the caller.
                    if (xw != null) xw.Close();
                    throw ex;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the same XML as the dialog overload, but to the path given in destStreamName
        /// without asking the user.
        /// </summary>
        public static bool SaveImageToXML(string srcImageName, string destStreamName)
        {
            XmlTextWriter xw = null;
            FileInfo fi = new FileInfo(srcImageName);

            try
            {
                xw = new XmlTextWriter(destStreamName, null);
                xw.WriteStartDocument(true);
                xw.WriteComment("Contains a BinHex JPEG image");
                xw.WriteStartElement("jpeg");
                // The attribute records the source path exactly as passed in.
                xw.WriteAttributeString("FileName", srcImageName);

                int lenFile = (int) fi.Length;
                Byte[] buff = new byte[lenFile];
                FileStream fs = new FileStream(srcImageName, FileMode.Open);
                BinaryReader br = new BinaryReader(fs);

                buff = br.ReadBytes(lenFile);
                br.Close();

                xw.WriteBinHex(buff, 0, lenFile);

                xw.WriteEndElement();
                xw.WriteEndDocument();
                xw.Close();
            }
            catch (Exception ex)
            {
                if (xw != null) xw.Close();
                throw ex;
            }
            return true;
        }

        public static bool SaveImageToXML(Image image, string destStreamName)
        {
            // A null image returns false before any file is created.
            if (image == null) return false;

            XmlTextWriter xw = null;
            try
            {
                xw = new XmlTextWriter(destStreamName, null);
                xw.WriteStartDocument(true);
                xw.WriteComment("Contains a BinHex JPEG image");
                xw.WriteStartElement("jpeg");
                // The FileName attribute is always the literal text image, since an Image carries
                // no source path here.
                xw.WriteAttributeString("FileName", "image");

                // The image is saved to a temporary file so its encoded bytes can be read back
                // like a file on disk.
                string s = Path.GetTempFileName();
                image.Save(s);
                FileInfo fi = new FileInfo(s);

                FileStream fs = new FileStream(s, FileMode.Open);

                int lenFile = (int) fi.Length;
                Byte[] buff = new byte[lenFile];
                BinaryReader br = new BinaryReader(fs);
                buff = br.ReadBytes(lenFile);
                br.Close();
                // The temporary file is deleted only after its bytes are in memory.
                File.Delete(s);

                xw.WriteBinHex(buff, 0, lenFile);

                xw.WriteEndElement();
                xw.WriteEndDocument();
                xw.Close();
            }
            catch (Exception ex)
            {
                if (xw != null) xw.Close();
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Rotate a image with angle
        /// </summary>
        public static System.Drawing.Bitmap RotateImage(Image image, float angle)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            double srcWidth = image.Width;
            double srcHeight = image.Height;

            // Degrees to radians: 90 becomes PI/2.
            double radian = angle*System.Math.PI/180;

            double radian2 = radian;
            // Adds full turns until the angle is non-negative, so -90 degrees becomes 3*PI/2.
            for (; radian2 < 0; )
                radian2 += System.Math.PI*2;

            double newWidth, newHeight;

            double nWidth;
            double nHeight;
            double nWidth1;
            double nHeight1;

            // In the first and third quadrants the bounding box is |cos|*w + |sin|*h wide and
            // |sin|*w + |cos|*h high; for 100x50 at 30 degrees, 86.6 + 25 = 111.6 and 50 + 43.3 =
            // 93.3.
            if ((0 <= radian2 && radian2 < System.Math.PI/2) ||
                (System.Math.PI <= radian2 && radian2 < System.Math.PI*3/2))
            {
                nWidth = System.Math.Abs(System.Math.Cos(radian2))*srcWidth;
                nHeight = System.Math.Abs(System.Math.Sin(radian2))*srcWidth;

                nWidth1 = System.Math.Abs(System.Math.Cos(radian2))*srcHeight;
                nHeight1 = System.Math.Abs(System.Math.Sin(radian2))*srcHeight;

                newWidth = nWidth + nHeight1;
                newHeight = nHeight + nWidth1;
            }
            else
            {
                // In the second and fourth quadrants the width and height terms swap roles, giving
                // |sin|*h + |cos|*w wide and |sin|*w + |cos|*h high.
                nWidth = System.Math.Abs(System.Math.Sin(radian2))*srcHeight;
                nHeight = System.Math.Abs(System.Math.Cos(radian2))*srcHeight;

                nWidth1 = System.Math.Abs(System.Math.Sin(radian2))*srcWidth;
                nHeight1 = System.Math.Abs(System.Math.Cos(radian2))*srcWidth;
                newWidth = nWidth + nHeight1;
                newHeight = nWidth1 + nHeight;
            }

            // Rounding up makes the canvas cover the fractional box, so 111.6 x 93.3 becomes 112 x
            // 94.
            int intNewWidth = (int) System.Math.Ceiling(newWidth);
            int intNewHeight = (int) System.Math.Ceiling(newHeight);

            Bitmap img = new Bitmap(intNewWidth, intNewHeight);

            using (Graphics g = System.Drawing.Graphics.FromImage(img))
            {
                Point[] points;

                // DrawImage maps the source's upper-left, upper-right and lower-left corners to
                // these three points and derives the fourth; for 100x50 at 30 degrees they are
                // (25,0), (112,50) and (0,43), truncated to whole pixels.
                if (0 <= radian2 && radian2 < System.Math.PI/2)
                    points = new Point[] {new Point((int) nHeight1, 0), new Point(intNewWidth, (int) nHeight), new Point(0, (int) nWidth1)};
                else if (System.Math.PI/2 <= radian2 && radian2 < System.Math.PI)
                    points = new Point[] {new Point(intNewWidth, (int) nHeight), new Point((int) nWidth, intNewHeight), new Point((int) nHeight1, 0)};
                else if (System.Math.PI <= radian2 && radian2 < System.Math.PI*3/2)
                    points = new Point[] {new Point((int) nWidth, intNewHeight), new Point(0, (int) nWidth1), new Point(intNewWidth, (int) nHeight)};
                else
                    points = new Point[] {new Point(0, (int) nWidth1), new Point((int) nHeight1, 0), new Point((int) nWidth, intNewHeight)};

                g.DrawImage(image, points);
          }
            return img;
        }

        public static Bitmap BitmapFromDIB(IntPtr pDIB, IntPtr pPix)
        {
            // Looks up Bitmap's non-public static FromGDIplus by reflection; if the runtime lacks
            // it, the result is null and no native bitmap is created.
            MethodInfo mi = typeof(Bitmap).GetMethod("FromGDIplus", BindingFlags.Static | BindingFlags.NonPublic);
            if (mi == null)
                return null;

            IntPtr nativeBitmap = IntPtr.Zero;
            // GdipCreateBitmapFromGdiDib builds a native GDI+ bitmap from a BITMAPINFO pointer and
            // its pixel data; status 0 is GDI+ Ok.
            int status= GDI_Plus_Interop.GdipCreateBitmapFromGdiDib(pDIB, pPix, out nativeBitmap);
            // On success the native handle is wrapped in a managed Bitmap; any failure status or a
            // zero handle returns null.
            if( status== 0 && nativeBitmap != IntPtr.Zero)
                return (Bitmap)mi.Invoke(null, new object[] { nativeBitmap });
            else
                return null;
        }
	}
}
