/*
 * Plots a SortedList of date/value pairs as a line chart, in date order, inside MainRect, which is
 * an inset of the client area computed once in Init. Resizing does not change MainRect. Each paint
 * fills the background, draws one vertical grid line and month/day tick per point, then the
 * horizontal lines, then the data line with value labels. DrawVGrid stores each point's x in
 * cp.SortedX, which DrawData reads while storing y in cp.SortedY, so the vertical pass must run
 * first. PushData and the X_Properties setter clear both caches and reset the HasStored flags, so
 * the next paint fills them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms ;

namespace DigitalTextBox
{
    public partial class FlatChart : UserControl
    {
        /// <summary>
        /// Groups the property under this category name in the designer's property grid.
        /// </summary>
        [Category("X_Velvatra")]
        public ControlProperties X_Properties
        {
            set
            {
                // Replacing cp does not recompute MainRect; the new cp gets the positions on the
                // next paint.
                cp = value;
                cp.SortedX.Clear();
                cp.SortedY.Clear();
                HasStoredX = HasStoredY = false;
            }
            get
            {
                return cp;
            }
        }

        ControlProperties cp = new ControlProperties();
        private Rectangle MainRect = Rectangle.Empty ;
        private SortedList<DateTime, double> showData = new SortedList<DateTime, double>();

        public FlatChart()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Null or empty data is ignored and the previous chart stays. The list is stored by
        /// reference, and Refresh repaints at once, which refills the caches.
        /// </summary>
        public void PushData(SortedList<DateTime, double> testData)
        {
            if (testData == null)
            {
                return;
            }
            else if (testData.Count == 0)
            {
                return;
            }
            showData = testData;
            cp.SortedX.Clear();
            cp.SortedY.Clear();
            HasStoredX = HasStoredY = false;
            Refresh();         
        }

        void Init()
        {
            // Double buffering keeps the full redraw from flickering. Because Init runs after
            // InitializeComponent, MainRect is based on the designer size. For example, 531x354
            // with HSpace 20 and VSpace 30 gives (20,30) and 491x294.
            this.DoubleBuffered = true;
            MainRect = new Rectangle(new Point(this.ClientRectangle.Location.X + cp.HSpace, this.ClientRectangle.Location.Y + cp.VSpace), new Size(this.ClientRectangle.Width - cp.HSpace * 2, this.ClientRectangle.Height - cp.VSpace * 2));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBG(e.Graphics );
            DrawVGrid(e.Graphics );
            DrawHGrid(e.Graphics );
            DrawData(e.Graphics );
        }

        private void DrawHGrid(Graphics graphics)
        {
            if (showData == null)
            {
                return;
            }
            if (showData.Count == 0)
            {
                return;
            }
            float eachBlock = MainRect.Height / (cp.VGridEachStep + 1);
            using (Pen borderPen = new Pen(cp.BgGridLineColor))
            {
                for (int i = 0; i < cp.VGridEachStep + 1; i++)
                {
                    graphics.DrawLine(borderPen, new Point(MainRect.Location.X, MainRect.Location.Y + (int)(eachBlock * (i + 1))), new Point(MainRect.Location.X + MainRect.Width, MainRect.Location.Y + (int)(eachBlock * (i + 1))));
                }      
            }          
        }

        private void DrawVGrid(Graphics graphics)
        {
            if (showData == null)
            {
                return;
            }
            if (showData.Count == 0)
            {
                return;
            }
                              
            //All Our jobs are controlled by the main rectangle
            float eachBlock = MainRect.Width / (showData.Count + 1);

            Point VPointTop;
            Point VPointBottom;
            string tickStr;
       
            using (Brush GridText = new SolidBrush(cp.GridTextColor))
            {
                using (Pen BorderPen = new Pen(cp.BgGridLineColor))
                using (Font tickFont = new Font("Arial", 9))
                {
                    for (int i = 0; i < showData.Count; i++)
                    {
                        Point Location = MainRect.Location;
                        VPointTop = new Point(Location.X + (int)(eachBlock * (i + 1)), MainRect.Location.Y);
                        VPointBottom = new Point(VPointTop.X, VPointTop.Y + MainRect.Height);

                        graphics.DrawLine(BorderPen, VPointTop, VPointBottom);

                        // SortedX and SortedY are filled on the first paint after PushData. The
                        // flags prevent a second Add of the same key on later paints.
                        if (HasStoredX == false)
                        {
                            cp.SortedX.Add(i, VPointTop.X);
                        }
                        tickStr = showData.Keys[i].Month + "/" + showData.Keys[i].Day;
                        // The tick sits 10 px left of and 10 px below the bottom of its line.
                        graphics.DrawString(tickStr, tickFont, GridText, new Point(VPointBottom.X - 10, VPointBottom.Y + 10));
                    }
                    HasStoredX = true;
                }
            }
        }

        private void DrawData(Graphics graphics)
        {
            if (showData == null)
            {
                return;
            }
            if (showData.Count == 0)
            {
                return;
            }

            // Sorted ascending only to find the minimum at [0] and the maximum at the end.
            List<double> orderedData = GetOrderedData(showData);
            // orderedData[0] is the smallest value, drawn BasePointScale of the height up. E.g.
            // height 300, scale 0.5 and minimum 10 give 15 px per unit, so 10 lands at y 150 and
            // 20 at y 0. A smallest value of zero or below is measured from itself less the spread
            // (at least 1), so it counts as positive.
            double baseValue = orderedData[0] > 0 ? 0 : orderedData[0] - Math.Max(orderedData[orderedData.Count - 1] - orderedData[0], 1);
            double maxValueAfterScale = (MainRect.Height * cp.BasePointScale) / (orderedData[0] - baseValue);

            Point currentPoint = Point.Empty;
            Point nextPoint = Point.Empty;

            using (Brush dataTextBrush = new SolidBrush(cp.DataTextForeColor))
            {
                using (Pen dataLine = new Pen(cp.DataLineForeColor))
                using (Font dataFont = new Font("Arial", 9))
                {
                    // Each pass draws the segment from point i to point i + 1 and the label of
                    // point i. The last label is drawn after the loop, and SortedY only gets Count
                    // - 1 entries. With a single point the loop does not run, and that label is
                    // placed against Point.Empty.
                    for (int i = 0; i < showData.Count - 1; i++)
                    {
                        // y is MainRect.Height minus the scaled value, counted from the control's
                        // top edge rather than from MainRect.Y.
                        currentPoint = new Point(cp.SortedX.Values[i], MainRect.Height - (int)((showData.Values[i] - baseValue) * maxValueAfterScale));
                        if (HasStoredY == false)
                        {
                            cp.SortedY.Add(i, currentPoint.Y);                            
                        }
                        nextPoint = new Point(cp.SortedX.Values[i + 1], MainRect.Height - (int)((showData.Values[i + 1] - baseValue) * maxValueAfterScale));

                        //connect points
                        graphics.DrawLine(dataLine, currentPoint, nextPoint);
                        //draw text
                        graphics.DrawString(showData.Values[i].ToString(), dataFont, dataTextBrush, new Point(currentPoint.X - cp.OffsetTextOfDataX, currentPoint.Y + cp.OffsetTextOfDataY));
                    }
                    graphics.DrawString(showData.Values[showData.Count - 1].ToString(), dataFont, dataTextBrush, new Point(nextPoint.X - cp.OffsetTextOfDataX, nextPoint.Y + cp.OffsetTextOfDataY));
                    HasStoredY = true;
                }
            }
        }

        /// <summary>
        /// Copies showData's values and sorts them ascending.
        /// </summary>
        private List<double> GetOrderedData(SortedList<DateTime, double> data)
        {
            List<double> orderedData = new List<double>();
            for (int i = 0; i < data.Count; i++)
            {
                orderedData.Add(showData.Values[i]);
            }
            orderedData.Sort();
            return orderedData;
        }

        /// <summary>
        /// Set by the first paint after new data or properties, so later paints do not Add the same
        /// index to the sorted caches again.
        /// </summary>
        bool HasStoredX = false;
        bool HasStoredY = false;
        private void DrawBG(Graphics graphics)
        {
            // Only MainRect is filled, so the margins keep the control's own BackColor.
            using (SolidBrush bgBrush = new SolidBrush(cp.OuterBorderBgColor))
                graphics.FillRectangle(bgBrush, MainRect);
        }
    }
}
