/*
 * Holds display settings as get/set properties over private fields that start with fixed defaults:
 * label offsets, two sorted integer lists, colours for data text, data lines, grid lines, grid
 * text and the outer border, a base point scale, a vertical grid step, a detail area ratio and two
 * spacing values. No setter validates, clamps or notifies, so each assigned value, null included,
 * is stored exactly as given, and callers own any range checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DigitalTextBox
{
    public class ControlProperties
    {
        /// <summary>
        /// Both label offsets default to 10 and are set independently of each other.
        /// </summary>
        private int _offsetTextOfDataY = 10;
        private int _offsetTextOfDataX = 10;
        public int OffsetTextOfDataY
        {

            get { return _offsetTextOfDataY; }
            set { _offsetTextOfDataY = value; }
        }

        public int OffsetTextOfDataX
        {
            get { return _offsetTextOfDataX; }
            set { _offsetTextOfDataX = value; }
        }

        /// <summary>
        /// SortedList keeps its entries ordered by key and throws ArgumentException when a
        /// duplicate key is added. The setter swaps in a whole new list, so a reference taken
        /// earlier through the getter no longer tracks this object.
        /// </summary>
        private System.Collections.Generic.SortedList<int, int> _sortedY = new System.Collections.Generic.SortedList<int, int>();
        public System.Collections.Generic.SortedList<int, int> SortedY
        {
            get { return _sortedY; }
            set { _sortedY = value; }
        }




        /// <summary>
        /// Follows the same ordering, duplicate-key and replacement rules as SortedY, with its own
        /// separate list.
        /// </summary>
        private System.Collections.Generic.SortedList<int, int> _sortedX = new System.Collections.Generic.SortedList<int, int>();
        public System.Collections.Generic.SortedList<int, int> SortedX
        {
            get { return _sortedX; }
            set { _sortedX = value; }
        }

        /// <summary>
        /// 資料點的文字顏色
        /// </summary>
        private System.Drawing.Color _dataTextForeColor = System.Drawing.Color.Yellow;
        public System.Drawing.Color DataTextForeColor
        {
            get { return _dataTextForeColor; }
            set { _dataTextForeColor = value; }
        }

        /// <summary>
        /// 資料點的線條顏色
        /// </summary>
        private System.Drawing.Color _dataLineForeColor = System.Drawing.Color.Red;
        public System.Drawing.Color DataLineForeColor
        {
            get { return _dataLineForeColor; }
            set { _dataLineForeColor = value; }
        }

        /// <summary>
        /// 基準點縮放大小
        /// </summary>
        private float _basePointScale = 0.4F;
        /// <summary>
        /// Defaults to 0.4; zero and negative values are accepted without any check.
        /// </summary>
        public float BasePointScale
        {
            get { return _basePointScale; }
            set { _basePointScale = value; }
        }

        /// <summary>
        /// 背景格線文字顏色
        /// </summary>
        private System.Drawing.Color _gridTextColor = System.Drawing.Color.Black;
        public System.Drawing.Color GridTextColor
        {
            get { return _gridTextColor; }
            set { _gridTextColor = value; }
        }

        /// <summary>
        /// 背景格線文字間距(垂直)
        /// </summary>
        int _vGridEachStep = 20;
        /// <summary>
        /// Defaults to 20; zero or negative steps are not rejected here.
        /// </summary>
        public int VGridEachStep
        {
            get { return _vGridEachStep; }
            set { _vGridEachStep = value; }
        }

        /// <summary>
        /// 背景格線顏色
        /// </summary>
        private System.Drawing.Color _bgGridLineColor = System.Drawing.Color.Green;
        public System.Drawing.Color BgGridLineColor
        {
            get { return _bgGridLineColor; }
            set { _bgGridLineColor = value; }
        }

        /// <summary>
        /// 詳細資料顯示區,佔整個控制項的面積比例
        /// 1.0--全部都是顯示區
        /// 0.9--左側九成是顯示區
        /// 0.8--左側八成是顯示區
        /// 0.0--沒有顯示區
        /// </summary>
        private float _detailShowAreaRatio = 0.8F;
        /// <summary>
        /// Defaults to 0.8, and values outside the documented 0.0 to 1.0 range are stored
        /// unchanged.
        /// </summary>
        public float DetailShowAreaRatio
        {
            get { return _detailShowAreaRatio; }
            set { _detailShowAreaRatio = value; }
        }



        /// <summary>
        /// 顯示區外框顏色
        /// </summary>
        private System.Drawing.Color _outerBorderBgColor = System.Drawing.Color.Black;
        public System.Drawing.Color OuterBorderBgColor
        {
            get { return _outerBorderBgColor; }
            set { _outerBorderBgColor = value; }
        }

        /// <summary>
        /// Defaults to 50, independent of HSpace.
        /// </summary>
        int _vSpace = 50;
        public int VSpace
        {
            get { return _vSpace; }
            set { _vSpace = value; }
        }

        /// <summary>
        /// Defaults to 50; changing it leaves VSpace as it was.
        /// </summary>
        int _hSpace = 50;
        public int HSpace
        {
            get { return _hSpace; }
            set { _hSpace = value; }
        }



    }
}
