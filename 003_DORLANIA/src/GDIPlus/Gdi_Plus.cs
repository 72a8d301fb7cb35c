using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace DORLANIA.GDIPlus
{
    public static class Gdi_Plus
    {
        /// <summary>
        /// Corners may come in any order: (30,5) and (10,40) give X=10, Y=5, Width=20, Height=35.
        /// </summary>
        public static Rectangle GetRectFromTwoPoint(Point t, Point m)
        {
            return new Rectangle(new Point
            {
                X = t.X < m.X ? t.X : m.X,
                Y = t.Y < m.Y ? t.Y : m.Y
            }, P2PSize(t, m));
        }

        /// <summary>
        /// Absolute difference on each axis, so neither side is ever negative.
        /// </summary>
        public static Size P2PSize(Point startP, Point endP)
        {
            Size result = default(Size);
            int num = Math.Max(startP.X, endP.X);
            int num2 = Math.Min(startP.X, endP.X);
            result.Width = num - num2;
            num = Math.Max(startP.Y, endP.Y);
            num2 = Math.Min(startP.Y, endP.Y);
            result.Height = num - num2;
            return result;
        }

        /// <summary>
        /// Straight-line distance: (0,0) to (3,4) gives 5.
        /// </summary>
        public static float P2PLength(PointF startP, PointF endP)
        {
            return (float)Math.Sqrt(Math.Pow((double)(startP.X - endP.X), 2.0) + Math.Pow((double)(startP.Y - endP.Y), 2.0));
        }

        public static float P2PLength(Point startP, Point endP)
        {
            return (float)Math.Sqrt(Math.Pow((double)(startP.X - endP.X), 2.0) + Math.Pow((double)(startP.Y - endP.Y), 2.0));
        }

        /// <summary>
        /// Strokes the path straight onto the device context with a GDI pen as an XOR outline, so
        /// drawing the same path again with the same pen restores the pixels.
        /// </summary>
        public static void SelfDefinedPaserPathToGDI(Graphics graphics,
            System.Drawing.Drawing2D.GraphicsPath path,
            GDI_Plus_Interop.PenStyles penStyle,
            int xorWidth,
            Color xorColor)
        {
            PointF[] pathPoints;
            GDI_Plus_Interop.POINT[] array;
            byte[] array2;
            // If reading the path fails, the method returns without drawing.
            try
            {
                pathPoints = path.PathPoints;
                array = new GDI_Plus_Interop.POINT[pathPoints.Length];
                array2 = path.PathTypes;
            }
            catch
            {
                return;
            }
            // GDI draws in device pixels and ignores the Graphics world transform, so the points
            // are converted first. The cast below truncates, so 10.7 becomes 10.
            graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device,
                System.Drawing.Drawing2D.CoordinateSpace.World, pathPoints);
            for (int i = 0; i < pathPoints.Length; i++)
            {
                array[i].x = (int)pathPoints[i].X;
                array[i].y = (int)pathPoints[i].Y;
            }
            // Between GetHdc and ReleaseHdc the Graphics object must not be used to draw. Every
            // call below goes through hdc.
            IntPtr hdc = graphics.GetHdc();
            IntPtr hgdiobj = GDI_Plus_Interop.CreatePen(penStyle, xorWidth, GDI_Plus_Interop.RGB(xorColor));
            // Raster mode for the XOR outline.
            GDI_Plus_Interop.SetROP2(hdc, 7);
            IntPtr hgdiobj2 = GDI_Plus_Interop.SelectObject(hdc, hgdiobj);
            // The previous brush is kept so it can be put back.
            IntPtr hgdiobj3 = GDI_Plus_Interop.SelectObject(hdc, GDI_Plus_Interop.GetStockObject(5));
            GDI_Plus_Interop.BeginPath(hdc);
            // GDI+ path type codes differ from the codes PolyDraw expects, so each byte is
            // rewritten in place. Codes not listed pass through unchanged.
            for (int j = 0; j < array2.Length; j++)
            {
                switch (array2[j])
                {
                    case 0:
                        array2[j] = 6;
                        break;
                    case 1:
                        array2[j] = 2;
                        break;
                    case 2:
                        break;
                    case 3:
                        array2[j] = 4;
                        break;
                    case 128:
                        array2[j] = 1;
                        break;
                    case 129:
                        array2[j] = 3;
                        break;
                    case 131:
                        array2[j] = 5;
                        break;
                    case 130:
                        break;
                    default:
                        break;
                }
            }
            // Inside BeginPath/EndPath, PolyDraw only records the figure. StrokePath then draws it
            // with the selected pen.
            GDI_Plus_Interop.PolyDraw(hdc, array, array2, array.Length);
            GDI_Plus_Interop.EndPath(hdc);
            GDI_Plus_Interop.StrokePath(hdc);
            // The original objects go back before the pen is deleted, since a GDI object must not
            // be deleted while it is selected into a device context.
            GDI_Plus_Interop.SelectObject(hdc, hgdiobj3);
            GDI_Plus_Interop.SelectObject(hdc, hgdiobj2);
            GDI_Plus_Interop.DeleteObject(hgdiobj);
            graphics.ReleaseHdc(hdc);
        }

        /// <summary>
        /// Eight handle labels around the selected control let the user resize it, and dragging the
        /// control itself moves it. Handles are numbered clockwise from the top-left: 0 top-left, 1
        /// top, 2 top-right, 3 right, 4 bottom-right, 5 bottom, 6 bottom-left, 7 left.
        /// </summary>
        public class PickBox
        {
            private const int BOX_SIZE = 8;

            /// <summary>
            /// Smallest width and height a resize allows. lbl_MouseMove uses the literal 20, so
            /// both must change together.
            /// </summary>
            private const int MIN_SIZE = 20;

            private Control m_control;

            private Color BOX_COLOR = Color.White;

            private Label[] lbl = new Label[8];

            private int startl;

            private int startt;

            private int startw;

            private int starth;

            private int startx;

            private int starty;

            private bool dragging;

            private Cursor oldCursor;

            /// <summary>
            /// Cursor for each handle index, matching the direction that handle resizes.
            /// </summary>
            private Cursor[] arrArrow = new Cursor[]
            {
                Cursors.SizeNWSE,
                Cursors.SizeNS,
                Cursors.SizeNESW,
                Cursors.SizeWE,
                Cursors.SizeNWSE,
                Cursors.SizeNS,
                Cursors.SizeNESW,
                Cursors.SizeWE
            };

            public PickBox()
            {
                for (int i = 0; i < 8; i++)
                {
                    this.lbl[i] = new Label();
                    // TabIndex holds the handle index that lbl_MouseMove switches on.
                    this.lbl[i].TabIndex = i;
                    this.lbl[i].FlatStyle = FlatStyle.Flat;
                    this.lbl[i].BorderStyle = BorderStyle.FixedSingle;
                    this.lbl[i].BackColor = this.BOX_COLOR;
                    this.lbl[i].Cursor = this.arrArrow[i];
                    this.lbl[i].BringToFront();
                    this.lbl[i].MouseDown += this.lbl_MouseDown;
                    this.lbl[i].MouseMove += this.lbl_MouseMove;
                    this.lbl[i].MouseUp += this.lbl_MouseUp;
                }
            }

            /// <summary>
            /// Only Click is hooked, so a control gains move and resize only after it is first
            /// clicked.
            /// </summary>
            public void WireControl(Control ctl)
            {
                ctl.Click += new EventHandler(this.SelectControl);
            }

            private void SelectControl(object sender, EventArgs e)
            {
                // Unhook the previously selected control and give back its cursor before
                // switching.
                if (this.m_control != null)
                {
                    this.m_control.Cursor = this.oldCursor;
                    this.m_control.MouseDown -= this.ctl_MouseDown;
                    this.m_control.MouseMove -= this.ctl_MouseMove;
                    this.m_control.MouseUp -= this.ctl_MouseUp;
                    this.m_control.LostFocus -= this.m_control_LostFocus;
                    this.m_control = null;
                }
                this.m_control = (Control)sender;
                this.m_control.MouseDown += this.ctl_MouseDown;
                this.m_control.MouseMove += this.ctl_MouseMove;
                this.m_control.MouseUp += this.ctl_MouseUp;
                this.m_control.BringToFront();
                this.m_control.LostFocus += new EventHandler(this.m_control_LostFocus);
                for (int i = 0; i < 8; i++)
                {
                    // Handles go into the selected control's parent so they share its coordinate
                    // space. Adding them again moves them out of any earlier parent.
                    this.m_control.Parent.Controls.Add(this.lbl[i]);
                    this.lbl[i].BringToFront();
                }
                this.MoveHandles();
                this.ShowHandles();
                // The cursor must be saved before SizeAll replaces it, or a later restore would
                // keep SizeAll.
                this.oldCursor = this.m_control.Cursor;
                this.m_control.Cursor = Cursors.SizeAll;
            }

            private void m_control_LostFocus(object sender, EventArgs e)
            {
                this.HideHandles();
            }

            public void Remove()
            {
                this.HideHandles();
                if (this.m_control != null)
                {
                    this.m_control.Cursor = this.oldCursor;
                    this.m_control.MouseDown -= this.ctl_MouseDown;
                    this.m_control.MouseMove -= this.ctl_MouseMove;
                    this.m_control.MouseUp -= this.ctl_MouseUp;
                    this.m_control.LostFocus -= this.m_control_LostFocus;
                    this.m_control = null;
                }
            }

            private void ShowHandles()
            {
                if (this.m_control != null)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        this.lbl[i].Visible = true;
                    }
                }
            }

            private void HideHandles()
            {
                for (int i = 0; i < 8; i++)
                {
                    this.lbl[i].Visible = false;
                }
            }

            /// <summary>
            /// Centres each 8-pixel handle on a corner or an edge midpoint. With Left=100 and
            /// Width=50, the x positions are 96, 121 and 146.
            /// </summary>
            private void MoveHandles()
            {
                int left = this.m_control.Left - 8;
                int top = this.m_control.Top - 8;
                int width = this.m_control.Width + 8;
                int height = this.m_control.Height + 8;
                int num = 4;
                int[] array = new int[]
                {
                    left + num,
                    left + width / 2,
                    left + width - num,
                    left + width - num,
                    left + width - num,
                    left + width / 2,
                    left + num,
                    left + num
                };
                int[] array2 = new int[]
                {
                    top + num,
                    top + num,
                    top + num,
                    top + height / 2,
                    top + height - num,
                    top + height - num,
                    top + height - num,
                    top + height / 2
                };
                for (int i = 0; i < 8; i++)
                {
                    this.lbl[i].SetBounds(array[i], array2[i], 8, 8);
                }
            }

            /// <summary>
            /// Bounds are snapshotted at the press, and each move works from this snapshot plus the
            /// mouse offset, so offsets do not accumulate.
            /// </summary>
            private void lbl_MouseDown(object sender, MouseEventArgs e)
            {
                this.dragging = true;
                this.startl = this.m_control.Left;
                this.startt = this.m_control.Top;
                this.startw = this.m_control.Width;
                this.starth = this.m_control.Height;
                this.HideHandles();
            }

            private void lbl_MouseMove(object sender, MouseEventArgs e)
            {
                int num = this.m_control.Left;
                int num2 = this.m_control.Width;
                int num3 = this.m_control.Top;
                int num4 = this.m_control.Height;
                if (this.dragging)
                {
                    // e.X and e.Y are relative to the pressed handle, which stays hidden and
                    // unmoved during the drag, so they act as the drag offset.
                    switch (((Label)sender).TabIndex)
                    {
                        // A left or top edge is capped at the opposite edge minus 20 to keep the
                        // size at least 20. With startl=100 and startw=50, the left edge stops at
                        // 130.
                        case 0:
                            num = ((this.startl + e.X < this.startl + this.startw - 20) ?
                                (this.startl + e.X) : (this.startl + this.startw - 20));
                            num3 = ((this.startt + e.Y < this.startt + this.starth - 20) ?
                                (this.startt + e.Y) : (this.startt + this.starth - 20));
                            num2 = this.startl + this.startw - num;
                            num4 = this.startt + this.starth - num3;
                            break;
                        case 1:
                            num3 = ((this.startt + e.Y < this.startt + this.starth - 20) ?
                                (this.startt + e.Y) : (this.startt + this.starth - 20));
                            num4 = this.startt + this.starth - num3;
                            break;
                        case 2:
                            // Right and bottom edges change only the size, which is held at 20 or
                            // more.
                            num2 = ((this.startw + e.X > 20) ? (this.startw + e.X) : 20);
                            num3 = ((this.startt + e.Y < this.startt + this.starth - 20) ?
                                (this.startt + e.Y) : (this.startt + this.starth - 20));
                            num4 = this.startt + this.starth - num3;
                            break;
                        case 3:
                            num2 = ((this.startw + e.X > 20) ? (this.startw + e.X) : 20);
                            break;
                        case 4:
                            num2 = ((this.startw + e.X > 20) ? (this.startw + e.X) : 20);
                            num4 = ((this.starth + e.Y > 20) ? (this.starth + e.Y) : 20);
                            break;
                        case 5:
                            num4 = ((this.starth + e.Y > 20) ? (this.starth + e.Y) : 20);
                            break;
                        case 6:
                            num = ((this.startl + e.X < this.startl + this.startw - 20) ?
                                (this.startl + e.X) : (this.startl + this.startw - 20));
                            num2 = this.startl + this.startw - num;
                            num4 = ((this.starth + e.Y > 20) ? (this.starth + e.Y) : 20);
                            break;
                        case 7:
                            num = ((this.startl + e.X < this.startl + this.startw - 20) ?
                                (this.startl + e.X) : (this.startl + this.startw - 20));
                            num2 = this.startl + this.startw - num;
                            break;
                        default:
                            break;
                    }

                    // Position is kept non-negative so the control cannot pass the parent's left
                    // or top edge. The size is not limited by the parent.
                    num = ((num < 0) ? 0 : num);
                    num3 = ((num3 < 0) ? 0 : num3);
                    this.m_control.SetBounds(num, num3, num2, num4);
                    this.m_control.Invalidate();
                }
            }

            /// <summary>
            /// Handles reappear at the control's new bounds.
            /// </summary>
            private void lbl_MouseUp(object sender, MouseEventArgs e)
            {
                this.dragging = false;
                this.MoveHandles();
                this.ShowHandles();
            }

            private void ctl_MouseDown(object sender, MouseEventArgs e)
            {
                this.dragging = true;
                // Grab point inside the control, which ctl_MouseMove keeps under the cursor.
                this.startx = e.X;
                this.starty = e.Y;
                this.HideHandles();
            }

            private void ctl_MouseMove(object sender, MouseEventArgs e)
            {
                if (this.dragging)
                {
                    // e is relative to the control, which moves with each step, so Left + e.X -
                    // startx gives the new left.
                    int num = this.m_control.Left + e.X - this.startx;
                    int num2 = this.m_control.Top + e.Y - this.starty;
                    int width = this.m_control.Width;
                    int height = this.m_control.Height;
                    // Clamped so the control stays wholly inside the parent's client area.
                    num = ((num < 0) ? 0 : ((num + width > this.m_control.Parent.ClientRectangle.Width) ?
                        (this.m_control.Parent.ClientRectangle.Width - width) : num));
                    num2 = ((num2 < 0) ? 0 : ((num2 + height > this.m_control.Parent.ClientRectangle.Height) ?
                        (this.m_control.Parent.ClientRectangle.Height - height) : num2));
                    this.m_control.Left = num;
                    this.m_control.Top = num2;
                }
            }

            private void ctl_MouseUp(object sender, MouseEventArgs e)
            {
                this.dragging = false;
                this.MoveHandles();
                this.ShowHandles();
            }
        }
    }
}
