/*
 * Exercises the DORLANIA graphics helpers against real System.Drawing bitmaps and Windows Forms
 * controls: image conversion and thumbnailing, GDI unit conversion, pixel comparison and rotation,
 * XML image export, GDI+ geometry and path-to-GDI translation, the PickBox resize handles and the
 * TaskbarNotifier popup. Every test image comes from Filled. The two popup tests share WaitFor,
 * which pumps the message loop until the newest open notifier reaches the asked state. Host
 * supplies scratch folders through NewFolder, and Raise is given the name of an On... method with
 * its event arguments. PolyDraw output is read back through a native stub.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using DORLANIA.Common;
using DORLANIA.GDIPlus;
using DORLANIA.UI;
using Xunit;
using GdiCommon = DORLANIA.GDI.Common;

namespace Tests
{
    public class DorlaniaGraphicsTests
    {
        /// <summary>
        /// Every test image is a solid-colour bitmap from GetColorImage, and the cast to Bitmap is
        /// what lets the tests below read single pixels.
        /// </summary>
        static Bitmap Filled(int width, int height, Color color)
        {
            return (Bitmap)ImageProcess.GetColorImage(color, width, height);
        }

        [Fact]
        public void ImageProcessConvertsAndFits()
        {
            // GetColorImage takes the colour first and then width and height, so this bitmap is 4
            // wide and 3 high and (3,2) is its last pixel.
            Bitmap red = Filled(4, 3, Color.Red);
            Assert.Equal(Color.Red.ToArgb(), red.GetPixel(3, 2).ToArgb());
            // Round-trips through PNG bytes: the decoded image keeps its 4x3 size and reports PNG
            // as its raw format, while a format GUID never seen before maps to the fallback text.
            byte[] png = ImageProcess.ConvertImageToByteArray(red, ImageFormat.Png);
            Image back = ImageProcess.ConvertToImageFromByteArray(png);
            Assert.Equal(new Size(4, 3), back.Size);
            Assert.Equal("PNG", ImageProcess.MatchImageFormat(back.RawFormat));
            Assert.Equal("unidentified format", ImageProcess.MatchImageFormat(new ImageFormat(Guid.NewGuid())));

            // Upper-case .PNG passes, so the extension is matched without regard to case.
            Assert.True(ImageProcess.IsGDIPlusSupportedImageFile("photo.PNG"));
            Assert.False(ImageProcess.IsGDIPlusSupportedImageFile("notes.txt"));

            // A 400x200 image fitted to the width of the 100x80 box would be 100x50, so the test
            // expects transparent bands above and below: row 5 has alpha 0 while the centre
            // (50,40) is blue.
            Bitmap thumb = ImageProcess.GetAdjustThumbnail(Filled(400, 200, Color.Blue), 100, 80);
            Assert.Equal(new Size(100, 80), thumb.Size);
            Assert.Equal(Color.Blue.ToArgb(), thumb.GetPixel(50, 40).ToArgb());
            Assert.Equal(0, thumb.GetPixel(50, 5).A);
            // The tall case mirrors it: 100x400 scaled to 80 high is 20 wide, so column 5 lies in
            // the transparent side margin.
            Image tall = ImageProcess.GetAdjustThumbnailEx(Filled(100, 400, Color.Blue), 100, 80);
            Assert.Equal(0, ((Bitmap)tall).GetPixel(5, 40).A);
            // For 110x100 the width fit (100x91) would be too tall for 80, so the height governs:
            // 88x80 leaves about 6 transparent columns on each side, hence column 2 is empty but
            // row 1 is blue.
            Bitmap nearSquare = ImageProcess.GetAdjustThumbnail(Filled(110, 100, Color.Blue), 100, 80);
            Assert.Equal(0, nearSquare.GetPixel(2, 40).A);
            Assert.Equal(Color.Blue.ToArgb(), nearSquare.GetPixel(50, 1).ToArgb());
            // The Ex variant returns an Image rather than a Bitmap and is expected to make the
            // same choice for this shape.
            Image nearSquareEx = ImageProcess.GetAdjustThumbnailEx(Filled(110, 100, Color.Blue), 100, 80);
            Assert.Equal(0, ((Bitmap)nearSquareEx).GetPixel(2, 40).A);
            // A null source yields null rather than an exception.
            Assert.Null(ImageProcess.GetAdjustThumbnail(null, 10, 10));
        }

        [Fact]
        public void GdiCommonConvertsComparesAndRotates()
        {
            // At 96 dpi, 96 pixels is one inch, which is 25.4 millimetres; the metric conversion
            // is checked in both directions to three decimals.
            Assert.Equal(1f, GdiCommon.PixelToInch(96, 96));
            Assert.Equal(25.4f, GdiCommon.PixelToMetirc(96, 96), 3);
            Assert.Equal(96f, GdiCommon.MetircToPixel(25.4f, 96), 3);

            Bitmap bitmap = new Bitmap(5, 4, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            // After clearing, even the far corner (4,3) of the white bitmap must read 0, that is,
            // fully transparent black.
            GdiCommon.ClearBitmapPixel(bitmap);
            Assert.Equal(0, bitmap.GetPixel(4, 3).ToArgb());

            Assert.Equal(GdiCommon.CompareResultType.ciCompareOk, GdiCommon.Compare(Filled(5, 5, Color.Red), Filled(5, 5, Color.Red)).X_ResultType);
            Bitmap changed = Filled(5, 5, Color.Red);
            changed.SetPixel(2, 2, Color.Green);
            // One changed pixel gives a pixel mismatch whose values come back as ARGB hex strings:
            // red is FFFF0000, and Color.Green, which is (0,128,0), is FF008000.
            GdiCommon.CompareResult mismatch = GdiCommon.Compare(Filled(5, 5, Color.Red), changed);
            Assert.Equal(GdiCommon.CompareResultType.ciPixelMismatch, mismatch.X_ResultType);
            Assert.Equal(new[] { "FFFF0000" }, mismatch.X_SrcValue);
            Assert.Equal(new[] { "FF008000" }, mismatch.X_DestValue);
            // A 24-bit RGB image filled red still matches the 32-bit ARGB one, so the comparison
            // goes by colour, not by pixel format; a width of 6 against 5 is a size mismatch.
            Bitmap rgb = new Bitmap(5, 5, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(rgb))
                g.Clear(Color.Red);
            Assert.Equal(GdiCommon.CompareResultType.ciCompareOk, GdiCommon.Compare(Filled(5, 5, Color.Red), rgb).X_ResultType);
            Assert.Equal(GdiCommon.CompareResultType.ciSizeMismatch, GdiCommon.Compare(Filled(5, 5, Color.Red), Filled(6, 5, Color.Red)).X_ResultType);

            // The expected size is the rotated bounding box rounded up: 40cos30+20sin30 is about
            // 44.6 and 40sin30+20cos30 about 37.3, giving 45x38. A negative angle of the same size
            // gives the same box.
            Assert.Equal(new Size(45, 38), GdiCommon.RotateImage(Filled(40, 20, Color.Red), 30).Size);
            Assert.Equal(new Size(45, 38), GdiCommon.RotateImage(Filled(40, 20, Color.Red), -30).Size);
            // A null image throws ArgumentNullException, while null DIB pointers only produce a
            // null bitmap.
            Assert.Throws<ArgumentNullException>(() => GdiCommon.RotateImage(null, 10));
            Assert.Null(GdiCommon.BitmapFromDIB(IntPtr.Zero, IntPtr.Zero));
        }

        [Fact]
        public void GdiCommonSavesImageToXmlAndReadsUrl()
        {
            // Saving from a file path writes a document whose root holds that path in FileName and
            // the file's bytes as hex text.
            string dir = Host.NewFolder();
            string image = Path.Combine(dir, "red.png");
            Filled(3, 3, Color.Red).Save(image, ImageFormat.Png);
            string xml = Path.Combine(dir, "red.xml");
            Assert.True(GdiCommon.SaveImageToXML(image, xml));

            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            Assert.Equal(image, doc.DocumentElement.GetAttribute("FileName"));
            string hex = doc.DocumentElement.InnerText;
            // Decodes the hex two digits per byte, so the result can be compared with the PNG on
            // disk.
            byte[] bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            Assert.Equal(File.ReadAllBytes(image), bytes);
            // A null Image makes the save fail rather than throw.
            Assert.False(GdiCommon.SaveImageToXML((Image)null, xml));
            // Any earlier file at this path is removed first, so the check further down shows that
            // saving an in-memory Image leaves no file here.
            File.Delete("c:\\temp.bmp");
            Assert.True(GdiCommon.SaveImageToXML(Filled(3, 3, Color.Red), xml));
            doc.Load(xml);
            hex = doc.DocumentElement.InnerText;
            bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            using (Image saved = Image.FromStream(new MemoryStream(bytes)))
                Assert.Equal(new Size(3, 3), saved.Size);
            Assert.False(File.Exists("c:\\temp.bmp"));
            Assert.False(GdiCommon.SaveImageToXML(image, false));

            // A file URI is accepted and the returned stream decodes to the saved 3x3 image; a URI
            // to a missing file throws.
            using (Stream stream = GdiCommon.GetBitmapByUrl(new Uri(image).AbsoluteUri))
            using (Image read = Image.FromStream(stream))
                Assert.Equal(new Size(3, 3), read.Size);
            Assert.ThrowsAny<Exception>(() => GdiCommon.GetBitmapByUrl(new Uri(Path.Combine(dir, "none.png")).AbsoluteUri));
        }

        /// <summary>
        /// Native function in the test library. After the path is drawn, the test expects it to
        /// fill the arrays with up to max points and type bytes handed to the GDI poly-draw call
        /// and to return how many there are.
        /// </summary>
        [DllImport("libwinapi.so")]
        static extern int StubGetPolyDraw([Out] GDI_Plus_Interop.POINT[] points, [Out] byte[] types, int max);

        [Fact]
        public void GdiPlusGeometryAndPathToGdi()
        {
            // The rectangle takes the smaller coordinates as its corner: from (30,5) and (10,40)
            // that is (10,5), with width 20 and height 35. P2PSize gives the same absolute size
            // with the points reversed.
            Assert.Equal(new Rectangle(10, 5, 20, 35), Gdi_Plus.GetRectFromTwoPoint(new Point(30, 5), new Point(10, 40)));
            Assert.Equal(new Size(20, 35), Gdi_Plus.P2PSize(new Point(10, 40), new Point(30, 5)));
            // A 3-4-5 triangle, so both overloads should give exactly 5.
            Assert.Equal(5f, Gdi_Plus.P2PLength(new Point(0, 0), new Point(3, 4)));
            Assert.Equal(5f, Gdi_Plus.P2PLength(new PointF(0, 0), new PointF(3, 4)));
            // RGB packs the colour in Win32 COLORREF order 0x00BBGGRR: red 0x40, green 0x80 and
            // blue 0xFF become 0x00FF8040.
            Assert.Equal(0x00FF8040, GDI_Plus_Interop.RGB(Color.FromArgb(0x40, 0x80, 0xFF)));

            // The line ends where the Bézier starts, so the path holds 5 points: (1,2), (11,2) and
            // the three Bézier points.
            GraphicsPath path = new GraphicsPath();
            path.AddLine(1, 2, 11, 2);
            path.AddBezier(11, 2, 12, 5, 13, 6, 14.7f, 8);
            path.CloseFigure();
            // libgdiplus has no GdipTransformPoints and leaves points untransformed, and a
            // Graphics after GetHdc/ReleaseHdc refuses Dispose, so it is left to no finalizer.
            Graphics g = Graphics.FromImage(new Bitmap(50, 50));
            // Draws the path through GDI with a one-pixel dotted red pen; only the points and
            // types it hands over are checked.
            Gdi_Plus.SelfDefinedPaserPathToGDI(g, path, GDI_Plus_Interop.PenStyles.PS_DOT, 1, Color.Red);
            GC.SuppressFinalize(g);
            GDI_Plus_Interop.POINT[] points = new GDI_Plus_Interop.POINT[16];
            byte[] types = new byte[16];
            int count = StubGetPolyDraw(points, types, 16);
            Assert.Equal(5, count);
            // The fractional 14.7 arrives as 14, so the conversion truncates rather than rounds.
            Assert.Equal(new[] { 1, 11, 12, 13, 14 }, points.Take(count).Select(p => p.x).ToArray());
            Assert.Equal(new[] { 2, 2, 5, 6, 8 }, points.Take(count).Select(p => p.y).ToArray());
            // These are Win32 PolyDraw types: 6 is move-to, 2 line-to and 4 Bézier-to, and 5 is
            // Bézier-to with the close-figure bit 1 set by CloseFigure.
            Assert.Equal(new byte[] { 6, 2, 4, 4, 5 }, types.Take(count).ToArray());
        }

        [Fact]
        public void GraphicsTransformRebuildsRectangleFromCorners()
        {
            // libgdiplus leaves the points as they are (no GdipTransformPoints), so only the
            // rebuilding of sizes and rectangles from the transformed points shows here.
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Assert.Equal(new Point(1, 2), GrahpicsTransform.TransForm(g, CoordinateSpace.Device, CoordinateSpace.World, new Point(1, 2)));
                Assert.Equal(new Size(5, 6), GrahpicsTransform.TransForm(g, CoordinateSpace.Device, CoordinateSpace.World, new Size(5, 6)));
                Assert.Equal(new Rectangle(1, 1, 4, 6), GrahpicsTransform.TransForm(g, CoordinateSpace.Device, CoordinateSpace.World, new Rectangle(1, 1, 4, 6)));
            }
        }

        [Fact]
        public void PickBoxMovesAndResizesControl()
        {
            // The form's 300x300 client area is the boundary that later limits dragging.
            Form form = new Form { ClientSize = new Size(300, 300) };
            Panel panel = new Panel { Bounds = new Rectangle(100, 100, 50, 40) };
            form.Controls.Add(panel);
            form.Show();
            Gdi_Plus.PickBox pickBox = new Gdi_Plus.PickBox();
            pickBox.WireControl(panel);
            // A click on the wired control puts eight handle labels on its parent form; sorting
            // them by TabIndex gives a fixed order.
            Host.Raise(panel, "OnClick", EventArgs.Empty);
            Label[] handles = form.Controls.OfType<Label>().OrderBy(l => l.TabIndex).ToArray();
            Assert.Equal(8, handles.Length);
            // Handle 0 at (96,96) sits 4 pixels up and left of the top-left corner (100,100), and
            // handle 4 at (146,136) has the same offset from the bottom-right corner (150,140).
            Assert.Equal(new Point(96, 96), handles[0].Location);
            Assert.Equal(new Point(146, 136), handles[4].Location);

            // Dragging the bottom-right handle by (10,5) grows the 50x40 panel to 60x45 and leaves
            // its origin alone.
            Host.Raise(handles[4], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Host.Raise(handles[4], "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10, 5, 0));
            Host.Raise(handles[4], "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
            Assert.Equal(new Rectangle(100, 100, 60, 45), panel.Bounds);

            // Dragging the top-left handle by (100,100) would carry it past the opposite corner
            // (160,145). The panel instead stops at 20x20 with its bottom-right corner kept, hence
            // (140,125).
            Host.Raise(handles[0], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Host.Raise(handles[0], "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
            Host.Raise(handles[0], "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Assert.Equal(new Rectangle(140, 125, 20, 20), panel.Bounds);

            // Dragging the panel itself moves it by the mouse delta: from (5,5) to (15,25) is
            // (10,20), so (140,125) becomes (150,145).
            Host.Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Host.Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 15, 25, 0));
            Assert.Equal(new Point(150, 145), panel.Location);
            // A huge move is clamped so the 20x20 panel stays inside the 300-wide client area: x
            // stops at 280 and y at 0.
            Host.Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 500, -500, 0));
            Host.Raise(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(new Point(280, 0), panel.Location);
            form.Dispose();
        }

        /// <summary>
        /// Pumps the message loop up to 300 times, 20 ms apart (about six seconds), and returns the
        /// most recently opened TaskbarNotifier once done accepts it. Otherwise it throws
        /// TimeoutException.
        /// </summary>
        static TaskbarNotifier WaitFor(Func<TaskbarNotifier, bool> done)
        {
            for (int i = 0; i < 300; i++)
            {
                Application.DoEvents();
                TaskbarNotifier notifier = Application.OpenForms.OfType<TaskbarNotifier>().LastOrDefault();
                if (notifier != null && done(notifier))
                    return notifier;
                System.Threading.Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        [Fact]
        public void AboutUsShowsPopup()
        {
            string dir = Host.NewFolder();
            string background = Path.Combine(dir, "bg.bmp");
            string close = Path.Combine(dir, "close.bmp");
            Bitmap bg = Filled(320, 160, Color.LightBlue);
            // The top-left pixel is set to magenta, which the asserts below expect to be cut from
            // the window region: (0,0) is excluded while its neighbour (1,0) stays.
            bg.SetPixel(0, 0, Color.FromArgb(255, 0, 255));
            bg.Save(background, ImageFormat.Bmp);
            Filled(12, 12, Color.DarkRed).Save(close, ImageFormat.Bmp);

            DoTaskBar.aboutUs(background, close, "About", "A utility library");
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Waits until the popup rests on the bottom of the working area. At that point it
            // should also be flush with the right edge and have the background's size.
            TaskbarNotifier popup = WaitFor(n => n.Visible && n.Bottom == area.Bottom);
            Assert.Equal(new Size(320, 160), popup.Size);
            Assert.Equal(area.Right, popup.Right);
            Assert.False(popup.Region.IsVisible(0, 0));
            Assert.True(popup.Region.IsVisible(1, 0));

            // A click in the body leaves the popup open, while one at (285,60) is expected to hit
            // the 12x12 close button and hide it.
            Host.Raise(popup, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 150, 70, 0));
            Assert.True(popup.Visible);
            Host.Raise(popup, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 285, 60, 0));
            Assert.False(popup.Visible);
            popup.Dispose();
        }

        [Fact]
        public void TaskbarNotifierSinksUnlessMouseOver()
        {
            TaskbarNotifier popup = new TaskbarNotifier();
            popup.SetBackgroundBitmap(Filled(100, 50, Color.White), Color.FromArgb(255, 0, 255));
            // With KeepVisibleOnMousOver set, a mouse enter keeps the popup up. It is still shown
            // about 400 ms after reaching the bottom, well past the short timings given to Show,
            // and it only goes once the mouse leaves.
            popup.KeepVisibleOnMousOver = true;
            popup.Show("title", "content", 50, 50, 50);
            Host.Raise(popup, "OnMouseEnter", EventArgs.Empty);
            WaitFor(n => n.Bottom == Screen.PrimaryScreen.WorkingArea.Bottom);
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(popup.Visible);
            Host.Raise(popup, "OnMouseLeave", EventArgs.Empty);
            WaitFor(n => !n.Visible);
            popup.Dispose();
        }
    }
}
