/*
 * Declares P/Invoke entry points for classic GDI drawing in gdi32.dll and one GDI+ call that wraps
 * a device-independent bitmap, along with the Win32 constants and structures those calls take.
 * Each drawing function works on a device-context handle that the caller passes in. The usual
 * sequence is to get a pen from CreatePen or GetStockObject and select it with SelectObject. Then
 * adjust state with SetROP2 or SetMapMode, draw, and finally reselect the old object and delete
 * what was created. RGB packs color channels into the integer color form that CreatePen accepts.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DORLANIA.GDIPlus
{
    public class GDI_Plus_Interop
    {
        public enum PenStyles
        {
            PS_SOLID = 0,       //pen type

            PS_DASH = 1,       //-------    dash

            PS_DOT = 2,        //.......    dot

            PS_DASHDOT = 3,    //_._._._    dashdot

            PS_DASHDOTDOT = 4,    //_.._.._    dashdotdot

        }
        /// <summary>
        /// Builds a GDI+ bitmap from a BITMAPINFO header pointer and a pixel buffer; the return
        /// value is a GDI+ status code where 0 means success.
        /// </summary>
        [DllImport("GdiPlus.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern int GdipCreateBitmapFromGdiDib(IntPtr pBIH, IntPtr pPix, out IntPtr pBitmap);

        /// <summary>
        /// Takes a GDI_Binary_Raster_Ops value cast to int and returns the previous mode, so the
        /// caller can restore it after drawing.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern int SetROP2(IntPtr hdc, int enDrawMode);
        //****************************************************************************
        //CreatePen   
        //****************************************************************************
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern IntPtr CreatePen(PenStyles enPenStyle, int nWidth, int crColor);

        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Returns the object that was selected into the device context before this call. A pen
        /// made by CreatePen should be swapped back out with that handle before DeleteObject,
        /// because GDI must not delete an object still selected into a context.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);
        /// <summary>
        /// GDI closes the polygon by joining the last point back to the first, outlines it with the
        /// current pen and fills it with the current brush.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int Polygon(int hdc, [In()][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] GDI_Plus_Interop.POINT[] lpPoints, int nCount);
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern void Rectangle(IntPtr hdc, int X1, int Y1, int X2, int Y2);
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern void Ellipse(IntPtr hdc, int X1, int Y1, int X2, int Y2);

        //Get a handle to a stock pen, brush or font(not 25 system color objects)
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern IntPtr GetStockObject(int brStyle);
        /// <summary>
        /// Between BeginPath and EndPath, drawing calls such as MoveToEx, LineTo and PolyBezier are
        /// recorded into a path rather than drawn; StrokePath then draws that path with the
        /// selected pen.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern bool BeginPath(IntPtr hdc);

        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern bool EndPath(IntPtr hdc);

        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern bool StrokePath(IntPtr hdc);

        /// <summary>
        /// The point count must be 1 + 3n: one start point, then two control points and an end
        /// point per curve. So one curve takes 4 points and two curves take 7.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = false)]
        public static extern bool PolyBezier(IntPtr hdc, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] GDI_Plus_Interop.POINT[] lpPOINT, int nCount);

        /// <summary>
        /// Passing IntPtr.Zero for lpPoint skips returning the previous position; LineTo then draws
        /// from here and leaves the current position at its end point.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);
        [DllImport("gdi32.dll")]
        public static extern bool LineTo(IntPtr hdc, int nXEnd, int nYEnd);

        [DllImport("gdi32.dll")]
        public static extern int SetMapMode(IntPtr hdc, int fnMapMode);

        [DllImport("gdi32.dll")]
        public static extern bool PolyDraw(IntPtr hdc, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] POINT[] lppt, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 7)] byte[] lpbTypes, int cCount);

        [DllImportAttribute("gdi32.dll")]
        private static extern int SetPolyFillMode(IntPtr hdc, int iPolyFillMode);
        //ret Colour for windows use
        public static int RGB(int R, int G, int B)
        {
            // Shifts bind tighter than |, so red lands in the low byte, green in the next and blue
            // above it. For example, RGB(255, 128, 0) gives 255 | 32768 = 33023 (0x0080FF).
            // Channels are not masked, so each must stay within 0 to 255.
            return (R | G << 8 | B << 16);
        }
        public static int RGB(Color argbColor)
        {
            return RGB(argbColor.R, argbColor.G, argbColor.B);
        }

        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public override string ToString()
            {
                return "{left=" + left + ", top=" + top + ", right=" + right + ", bottom=" + bottom + "}";
            }
        }
        public enum GDI_Binary_Raster_Ops
        {
            R2_BLACK = 1,   /*  0       */
            R2_NOTMERGEPEN = 2, /* DPon     */
            R2_MASKNOTPEN = 3,  /* DPna     */
            R2_NOTCOPYPEN = 4,  /* PN       */
            R2_MASKPENNOT = 5,  /* PDna     */
            R2_NOT = 6, /* Dn       */
            R2_XORPEN = 7,  /* DPx      */
            R2_NOTMASKPEN = 8,  /* DPan     */
            R2_MASKPEN = 9, /* DPa      */
            R2_NOTXORPEN = 10,  /* DPxn     */
            R2_NOP = 11,    /* D        */
            R2_MERGENOTPEN = 12,    /* DPno     */
            R2_COPYPEN = 13,    /* P        */
            R2_MERGEPENNOT = 14,    /* PDno     */
            R2_MERGEPEN = 15,   /* DPo      */
            R2_WHITE = 16,   /*  1       */
            R2_LAST = 16,
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        public enum PloyFillMode : int
        {
            ALTERNATE = 1,   // GDI fills area between odd-numbered  
            // and even-numbered polygon sides 
            // on each scan line. That is, GDI fills 
            // the area between the first and 
            // second side, between the third 
            // and fourth side, and so on.
            WINDING = 2,  // GDI fills any region that has a 
            // nonnegative winding number.
            POLYFILL_LAST = 2,

        };

        /// <summary>
        /// Per-point flags for PolyDraw; PT_CLOSEFIGURE is OR-ed onto a PT_LINETO or PT_BEZIERTO
        /// entry to close the figure after that point.
        /// </summary>
        public enum PointType : byte
        {
            PT_CLOSEFIGURE = 0x01,
            PT_LINETO = 0x02,
            PT_BEZIERTO = 0x04,
            PT_MOVETO = 0x06,
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        /// <summary>
        /// Index values for GetStockObject; stock objects belong to the system and are not passed
        /// to DeleteObject.
        /// </summary>
        public enum Stock_GDI_Objects : int
        {
            WHITE_BRUSH = 0,
            LTGRAY_BRUSH = 1,
            GRAY_BRUSH = 2,
            DKGRAY_BRUSH = 3,
            BLACK_BRUSH = 4,
            NULL_BRUSH = 5,
            HOLLOW_BRUSH = NULL_BRUSH,
            WHITE_PEN = 6,
            BLACK_PEN = 7,
            NULL_PEN = 8,
            OEM_FIXED_FONT = 10,
            ANSI_FIXED_FONT = 11,
            ANSI_VAR_FONT = 12,
            SYSTEM_FONT = 13,
            DEVICE_DEFAULT_FONT = 14,
            DEFAULT_PALETTE = 15,
            SYSTEM_FIXED_FONT = 16,
        }
    }
}
