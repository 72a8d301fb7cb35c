/*
 * Holds geometry helpers for pairs of points, a routine that strokes a GraphicsPath with classic
 * GDI in XOR mode, and PickBox, which puts resize handles around a clicked control. The XOR
 * routine turns the path into device-space integer points and GDI point types, then draws them
 * through an HDC borrowed from the Graphics object. PickBox keeps one selected control at a time,
 * and its resize and move handlers share the captured start values and one dragging flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace DORLANIA.GDIPlus
{
    public static class Gdi_Plus
    {
        /// <summary>
        /// The top-left corner takes the smaller X and the smaller Y, so the points may be any two
        /// opposite corners: (50,10) and (20,40) give Rectangle(20,10,30,30).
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
        /// Width and height are absolute coordinate differences, so they are never negative; equal
        /// points give an empty size.
        /// </summary>
        public static Size P2PSize(Point startP, Point endP)
        {
            Size result = default(Size);
            int max = Math.Max(startP.X, endP.X);
            int min = Math.Min(startP.X, endP.X);
            result.Width = max - min;
            max = Math.Max(startP.Y, endP.Y);
            min = Math.Min(startP.Y, endP.Y);
            result.Height = max - min;
            return result;
        }

        /// <summary>
        /// Euclidean distance computed in double and narrowed to float; the Point overload below
        /// does the same, so (0,0) to (3,4) gives 5.
        /// </summary>
        public static float P2PLength(PointF startP, PointF endP)
        {
            return (float)Math.Sqrt(Math.Pow(startP.X - endP.X, 2.0) + Math.Pow(startP.Y - endP.Y, 2.0));
        }

        public static float P2PLength(Point startP, Point endP)
        {
            return (float)Math.Sqrt(Math.Pow(startP.X - endP.X, 2.0) + Math.Pow(startP.Y - endP.Y, 2.0));
        }

        /// <summary>
        /// Strokes the path with the given pen style, width and color, combined by XOR with the
        /// pixels already there, so drawing the same path twice in the same place restores them. If
        /// reading the path's points or types throws, nothing is drawn.
        /// </summary>
        public static void SelfDefinedPaserPathToGDI(Graphics graphics,
            System.Drawing.Drawing2D.GraphicsPath path,
            GDI_Plus_Interop.PenStyles penStyle,
            int xorWidth,
            Color xorColor)
        {
            PointF[] pathPoints;
            GDI_Plus_Interop.POINT[] points;
            byte[] types;
            try
            {
                pathPoints = path.PathPoints;
                points = new GDI_Plus_Interop.POINT[pathPoints.Length];
                types = path.PathTypes;
            }
            catch
            {
                return;
            }
            // Path points are in world coordinates and GDI draws in device pixels, so the points
            // go through the Graphics transform first; the int cast below then truncates, so 12.9
            // becomes 12.
            graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device,
                System.Drawing.Drawing2D.CoordinateSpace.World, pathPoints);
            for (int i = 0; i < pathPoints.Length; i++)
            {
                points[i].x = (int)pathPoints[i].X;
                points[i].y = (int)pathPoints[i].Y;
            }
            // The Graphics object must not be drawn on while its HDC is held; ReleaseHdc at the
            // end hands it back.
            IntPtr hdc = graphics.GetHdc();
            IntPtr pen = GDI_Plus_Interop.CreatePen(penStyle, xorWidth, GDI_Plus_Interop.RGB(xorColor));
            GDI_Plus_Interop.SetROP2(hdc, (int)GDI_Plus_Interop.GDI_Binary_Raster_Ops.R2_XORPEN);
            IntPtr oldPen = GDI_Plus_Interop.SelectObject(hdc, pen);
            // The null stock brush keeps the stroke from filling anything, and the previous pen
            // and brush are kept so they can be put back.
            IntPtr oldBrush = GDI_Plus_Interop.SelectObject(hdc, GDI_Plus_Interop.GetStockObject((int)GDI_Plus_Interop.Stock_GDI_Objects.NULL_BRUSH));
            GDI_Plus_Interop.BeginPath(hdc);
            // Rewrites GDI+ point-type bytes in place into PolyDraw flags: 0 start, 1 line and 3
            // Bézier, with bit 0x80 closing the figure, so 129 becomes a line that also closes it.
            // Values not listed stay unchanged.
            for (int j = 0; j < types.Length; j++)
            {
                switch (types[j])
                {
                    case 0:
                        types[j] = (byte)GDI_Plus_Interop.PointType.PT_MOVETO;
                        break;
                    case 1:
                        types[j] = (byte)GDI_Plus_Interop.PointType.PT_LINETO;
                        break;
                    case 2:
                        break;
                    case 3:
                        types[j] = (byte)GDI_Plus_Interop.PointType.PT_BEZIERTO;
                        break;
                    case 128:
                        types[j] = (byte)GDI_Plus_Interop.PointType.PT_CLOSEFIGURE;
                        break;
                    case 129:
                        types[j] = (byte)(GDI_Plus_Interop.PointType.PT_LINETO | GDI_Plus_Interop.PointType.PT_CLOSEFIGURE);
                        break;
                    case 131:
                        types[j] = (byte)(GDI_Plus_Interop.PointType.PT_BEZIERTO | GDI_Plus_Interop.PointType.PT_CLOSEFIGURE);
                        break;
                    case 130:
                        break;
                    default:
                        break;
                }
            }
            GDI_Plus_Interop.PolyDraw(hdc, points, types, points.Length);
            GDI_Plus_Interop.EndPath(hdc);
            GDI_Plus_Interop.StrokePath(hdc);
            // The old pen and brush are reselected before the pen is deleted, because a GDI object
            // still selected into a device context must not be deleted.
            GDI_Plus_Interop.SelectObject(hdc, oldBrush);
            GDI_Plus_Interop.SelectObject(hdc, oldPen);
            GDI_Plus_Interop.DeleteObject(pen);
            graphics.ReleaseHdc(hdc);
        }

        /// <summary>
        /// Each control passed to WireControl becomes selectable by click, after which eight labels
        /// on its parent mark its corners and edge midpoints. Dragging a label resizes the control
        /// with width and height kept at least MIN_SIZE, and dragging the control moves it inside
        /// the parent's client area. The handles hide during a drag and are placed and shown again
        /// on mouse up.
        /// </summary>
        public class PickBox
        {
            private const int BOX_SIZE = 8;

            /// <summary>
            /// Smallest width and height a resize allows.
            /// </summary>
            private const int MIN_SIZE = 20;

            /// <summary>
            /// The selected control, or null before the first click and after Remove; the mouse and
            /// focus handlers are attached to it only while it is selected.
            /// </summary>
            private Control m_control;

            private Color BOX_COLOR = Color.White;

            /// <summary>
            /// The label index is also its TabIndex, which lbl_MouseMove reads to pick the edges to
            /// move: 0 top-left, 1 top, 2 top-right, 3 right, 4 bottom-right, 5 bottom, 6
            /// bottom-left, 7 left.
            /// </summary>
            private Label[] lbl = new Label[8];

            /// <summary>
            /// The control's left, top, width and height are captured when a handle is pressed, and
            /// each resize step is computed from these rather than from the current bounds.
            /// </summary>
            private int startl;

            private int startt;

            private int startw;

            private int starth;

            private int startx;

            private int starty;

            /// <summary>
            /// Set by a mouse press on a handle or on the control and cleared on release; move
            /// events do nothing while it is false.
            /// </summary>
            private bool dragging;

            private Cursor oldCursor;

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
            /// Only subscribes to Click, and Remove does not undo this, so a wired control can be
            /// selected again later.
            /// </summary>
            public void WireControl(Control ctl)
            {
                ctl.Click += new EventHandler(this.SelectControl);
            }

            /// <summary>
            /// Detaching the previous selection first means clicking the already selected control
            /// unhooks and rehooks it rather than subscribing twice, and it restores that control's
            /// cursor before the cursor is saved again, so oldCursor never holds SizeAll. The
            /// control is brought to front before the labels so the labels stay above it.
            /// </summary>
            private void SelectControl(object sender, EventArgs e)
            {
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
                    this.m_control.Parent.Controls.Add(this.lbl[i]);
                    this.lbl[i].BringToFront();
                }
                this.MoveHandles();
                this.ShowHandles();
                this.oldCursor = this.m_control.Cursor;
                this.m_control.Cursor = Cursors.SizeAll;
            }

            private void m_control_LostFocus(object sender, EventArgs e)
            {
                this.HideHandles();
            }

            /// <summary>
            /// Hides the handles and restores the selected control's cursor and handlers; the
            /// labels stay in the parent's control collection. With nothing selected, it only hides
            /// the handles.
            /// </summary>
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
            /// Centres the handles on the control's corners and edge midpoints in parent
            /// coordinates. For a control at (10,10) sized 100x50, left and top become 2, width 108
            /// and height 58, so handle 0 lands at (6,6), handle 1 at (56,6) and handle 4 at
            /// (106,56), each 8 pixels square.
            /// </summary>
            private void MoveHandles()
            {
                int left = this.m_control.Left - BOX_SIZE;
                int top = this.m_control.Top - BOX_SIZE;
                int width = this.m_control.Width + BOX_SIZE;
                int height = this.m_control.Height + BOX_SIZE;
                int half = BOX_SIZE / 2;
                int[] xs = new int[]
                {
                    left + half,
                    left + width / 2,
                    left + width - half,
                    left + width - half,
                    left + width - half,
                    left + width / 2,
                    left + half,
                    left + half
                };
                int[] ys = new int[]
                {
                    top + half,
                    top + half,
                    top + half,
                    top + height / 2,
                    top + height - half,
                    top + height - half,
                    top + height - half,
                    top + height / 2
                };
                for (int i = 0; i < 8; i++)
                {
                    this.lbl[i].SetBounds(xs[i], ys[i], BOX_SIZE, BOX_SIZE);
                }
            }

            private void lbl_MouseDown(object sender, MouseEventArgs e)
            {
                this.dragging = true;
                this.startl = this.m_control.Left;
                this.startt = this.m_control.Top;
                this.startw = this.m_control.Width;
                this.starth = this.m_control.Height;
                this.HideHandles();
            }

            /// <summary>
            /// e.X and e.Y are relative to the pressed label, which stays where it was during the
            /// drag, so they are the pointer's offset from that label's position.
            /// </summary>
            private void lbl_MouseMove(object sender, MouseEventArgs e)
            {
                int left = this.m_control.Left;
                int width = this.m_control.Width;
                int top = this.m_control.Top;
                int height = this.m_control.Height;
                if (this.dragging)
                {
                    switch (((Label)sender).TabIndex)
                    {
                        // A moving left or top edge is the start edge plus the offset, capped so
                        // at least MIN_SIZE remains before the fixed opposite edge, and the size
                        // is rebuilt from that fixed edge. With startl 10, startw 100 and e.X 95,
                        // left is capped at 90 and width becomes 20.
                        case 0:
                            left = ((this.startl + e.X < this.startl + this.startw - MIN_SIZE) ?
                                (this.startl + e.X) : (this.startl + this.startw - MIN_SIZE));
                            top = ((this.startt + e.Y < this.startt + this.starth - MIN_SIZE) ?
                                (this.startt + e.Y) : (this.startt + this.starth - MIN_SIZE));
                            width = this.startl + this.startw - left;
                            height = this.startt + this.starth - top;
                            break;
                        case 1:
                            top = ((this.startt + e.Y < this.startt + this.starth - MIN_SIZE) ?
                                (this.startt + e.Y) : (this.startt + this.starth - MIN_SIZE));
                            height = this.startt + this.starth - top;
                            break;
                        case 2:
                            // A right or bottom edge grows by the offset with a floor of MIN_SIZE,
                            // so startw 100 with e.X of -90 gives 20, not 10.
                            width = ((this.startw + e.X > MIN_SIZE) ? (this.startw + e.X) : MIN_SIZE);
                            top = ((this.startt + e.Y < this.startt + this.starth - MIN_SIZE) ?
                                (this.startt + e.Y) : (this.startt + this.starth - MIN_SIZE));
                            height = this.startt + this.starth - top;
                            break;
                        case 3:
                            width = ((this.startw + e.X > MIN_SIZE) ? (this.startw + e.X) : MIN_SIZE);
                            break;
                        case 4:
                            width = ((this.startw + e.X > MIN_SIZE) ? (this.startw + e.X) : MIN_SIZE);
                            height = ((this.starth + e.Y > MIN_SIZE) ? (this.starth + e.Y) : MIN_SIZE);
                            break;
                        case 5:
                            height = ((this.starth + e.Y > MIN_SIZE) ? (this.starth + e.Y) : MIN_SIZE);
                            break;
                        case 6:
                            left = ((this.startl + e.X < this.startl + this.startw - MIN_SIZE) ?
                                (this.startl + e.X) : (this.startl + this.startw - MIN_SIZE));
                            width = this.startl + this.startw - left;
                            height = ((this.starth + e.Y > MIN_SIZE) ? (this.starth + e.Y) : MIN_SIZE);
                            break;
                        case 7:
                            left = ((this.startl + e.X < this.startl + this.startw - MIN_SIZE) ?
                                (this.startl + e.X) : (this.startl + this.startw - MIN_SIZE));
                            width = this.startl + this.startw - left;
                            break;
                        default:
                            break;
                    }

                    // Left and top are raised to 0 if negative, and the width and height computed
                    // above are applied unchanged.
                    left = ((left < 0) ? 0 : left);
                    top = ((top < 0) ? 0 : top);
                    this.m_control.SetBounds(left, top, width, height);
                    this.m_control.Invalidate();
                }
            }

            private void lbl_MouseUp(object sender, MouseEventArgs e)
            {
                this.dragging = false;
                this.MoveHandles();
                this.ShowHandles();
            }

            /// <summary>
            /// Records where inside the control the press happened, so the move keeps that point
            /// under the pointer.
            /// </summary>
            private void ctl_MouseDown(object sender, MouseEventArgs e)
            {
                this.dragging = true;
                this.startx = e.X;
                this.starty = e.Y;
                this.HideHandles();
            }

            private void ctl_MouseMove(object sender, MouseEventArgs e)
            {
                if (this.dragging)
                {
                    // e is relative to the control, which moves on each event, so e.X minus startx
                    // is how far the pointer has drifted from the grab point.
                    int left = this.m_control.Left + e.X - this.startx;
                    int top = this.m_control.Top + e.Y - this.starty;
                    int width = this.m_control.Width;
                    int height = this.m_control.Height;
                    // Keeps the control fully inside the parent's client area: with client width
                    // 300 and control width 100, a left of 250 becomes 200 and a left of -5
                    // becomes 0.
                    left = ((left < 0) ? 0 : ((left + width > this.m_control.Parent.ClientRectangle.Width) ?
                        (this.m_control.Parent.ClientRectangle.Width - width) : left));
                    top = ((top < 0) ? 0 : ((top + height > this.m_control.Parent.ClientRectangle.Height) ?
                        (this.m_control.Parent.ClientRectangle.Height - height) : top));
                    this.m_control.Left = left;
                    this.m_control.Top = top;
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
