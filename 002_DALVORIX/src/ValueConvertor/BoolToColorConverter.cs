/*
 * Converts a bool binding value to a brush, giving Red for true and Black for false; converting
 * back always yields null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace DALVORIX.ValueConvertor
{
    public sealed class BoolToColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object o, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct unboxing cast throws when o is null or not a bool.
            if (!(bool)o) return Brushes.Black; else return Brushes.Red;
        }

        public object ConvertBack(object o, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
