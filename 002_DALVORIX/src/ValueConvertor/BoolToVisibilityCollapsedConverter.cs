/*
 * Maps a boolean to Visible or Collapsed for WPF bindings, with InvertBoolean flipping the mapping
 * in both directions.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace DALVORIX.ValueConvertor
{
    public class BoolToVisibilityCollapsedConverter : IValueConverter
    {
        public object Convert(object o, Type targetType, object parameter, CultureInfo culture)
        {
            var visibility = Visibility.Collapsed;

            // A boxed bool passes this test, since a bool? with a value boxes as a plain bool;
            // null and other types fall through and give Collapsed. Example: true with
            // InvertBoolean set gives true ^ true = false, so Collapsed.
            if (o is bool?)
            {
                if (((bool?)o).Value ^ this.invertBoolean)
                    visibility = Visibility.Visible;
                return visibility;
            }
            else
            {
                if (o is bool && (((bool)o) ^ invertBoolean))
                    visibility = Visibility.Visible;
                return visibility;
            }
        }


        public object ConvertBack(object o, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast expects a Visibility; Hidden counts as not visible, giving false,
            // or true when inverted.
            var visibility = (Visibility)o;
            return ((visibility == Visibility.Visible) ^ this.invertBoolean);
        }

        public BoolToVisibilityCollapsedConverter()
        { }

        private bool invertBoolean;

        public bool InvertBoolean
        {
            get { return this.invertBoolean; }
            set { this.invertBoolean = value; }
        }
    }
}
