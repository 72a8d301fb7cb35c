using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace DALVORIX.ValueConvertor
{
    public class HoverSelectToVisibilityConverter : IMultiValueConverter
    {
        private bool _isInvert;
        /// <summary>
        /// 获取或设置一个值,该值指示此控件的可见性
        /// 是否是反向的
        /// </summary>
        public bool IsInvert
        {
            get { return _isInvert; }
            set { _isInvert = value; }
        }

        #region IMultiValueConverter Members

        /// <summary>
        /// 转化
        /// </summary>
        /// <param name="values">传给可见性转换器的参数</param>
        /// <param name="targetType">被转换的类型</param>
        /// <param name="parameter">参数化</param>
        /// <param name="culture">区划</param>
        /// <returns>
        /// 转化后的可见性
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] and values[1] must both be bool, or the cast throws; either one true
            // counts as active.
            if ((bool)values[0] || (bool)values[1])
            {
                // An active state gives Visible and an idle one Collapsed; IsInvert swaps the two.
                // Hidden is never returned.
                if (_isInvert)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
            else
            {
                if (_isInvert)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }       
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: visibility cannot be split back into the two states.
            throw new NotSupportedException();
        }

        #endregion
    }
}
