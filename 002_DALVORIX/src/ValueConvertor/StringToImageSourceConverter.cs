/*
 * Turns a path or URI string from a binding into a BitmapImage for display; a null, empty or
 * non-string value gives null, and converting back always gives null.
 */
using System;
using System.Windows.Data;

namespace DALVORIX.ValueConvertor
{
    /// <summary>
    /// 自定义datagrid 路径绑定转换器
    /// </summary>
    public sealed class StringToImageSourceConverter : IValueConverter
    {
        public object Convert(object o, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var filename = o as string;
            if (string.IsNullOrEmpty(filename))
                return null;

            // RelativeOrAbsolute accepts both a relative path such as images/a.png and a full URI.
            var uri = new Uri(filename,UriKind.RelativeOrAbsolute);
            var result = new System.Windows.Media.Imaging.BitmapImage(uri);

            return result;
        }

        public object ConvertBack(object o, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
