/*
 * Maps points, sizes and rectangles between the coordinate spaces of a Graphics object by passing
 * their corner points through Graphics.TransformPoints.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace DORLANIA.GDIPlus
{
    public static class GrahpicsTransform
    {
        /// <summary>
        /// Transforms the top-left and bottom-right corners and rebuilds the size from their
        /// difference. With a scale of 2 and an offset of (10,10), (1,1,3,4) has corners (12,12)
        /// and (18,20), giving Rectangle(12,12,6,8). A rotating or mirroring transform can give a
        /// negative width or height.
        /// </summary>
        public static Rectangle TransForm(Graphics graphics, System.Drawing.Drawing2D.CoordinateSpace dest, System.Drawing.Drawing2D.CoordinateSpace src, Rectangle rect)
        {
            Point[] points = new Point[]
			{
				new Point(rect.Left, rect.Top),
				new Point(rect.Right, rect.Bottom)
			};
            graphics.TransformPoints(dest, src, points);
            return new Rectangle(points[0], new Size(points[1].X - points[0].X, points[1].Y - points[0].Y));
        }

        public static Size TransForm(Graphics graphics, System.Drawing.Drawing2D.CoordinateSpace dest, System.Drawing.Drawing2D.CoordinateSpace src, Size size)
        {
            // The size is rebuilt from the transformed origin and corner, so a translation in the
            // transform cancels out.
            Point[] points = new Point[]
			{
				new Point(0, 0),
				new Point(size)
			};
            graphics.TransformPoints(dest, src, points);
            return new Size(points[1].X - points[0].X, points[1].Y - points[0].Y);
        }

        public static Point TransForm(Graphics graphics, System.Drawing.Drawing2D.CoordinateSpace dest, System.Drawing.Drawing2D.CoordinateSpace src, Point pt)
        {
            Point[] points = new Point[]
			{
				new Point(pt.X, pt.Y)
			};
            graphics.TransformPoints(dest, src, points);
            return points[0];
        }

    }
}
