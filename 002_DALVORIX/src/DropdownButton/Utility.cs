using System;
using System.Windows;

namespace DALVORIX.DropdownButton
{
    public static class Utility
    {
        /// <summary>
        /// A new element of the same type holding the current values of the element's locally set
        /// properties.
        /// </summary>
        public static object CloneElement(DependencyObject element)
        {
            DependencyObject clone = (DependencyObject)Activator.CreateInstance(element.GetType());
            LocalValueEnumerator values = element.GetLocalValueEnumerator();
            while (values.MoveNext())
            {
                DependencyProperty property = values.Current.Property;
                if (!property.ReadOnly)
                {
                    clone.SetValue(property, element.GetValue(property));
                }
            }
            return clone;
        }
    }
}
