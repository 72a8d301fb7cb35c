using System.Windows;
using System.Windows.Markup;

namespace DALVORIX.MarkupExtensions
{
    /// <summary>
    /// This markup extension returns a localized string
    /// </summary>
    /// <example>
    /// {localizeExt:Localize HelloResource}
    /// </example>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalizeMarkupExtension : MarkupExtension
    {
        string key;
        // Held weakly, so the static CultureChanged event does not keep a closed view alive.
        System.WeakReference targetObject;
        DependencyProperty targetProperty;

        /// <summary>
        /// Constructor with the string as a key
        /// </summary>
        /// <param name="key">Key to the string</param>
        public LocalizeMarkupExtension(string key)
        {
            this.key = key;
            Translator.CultureChanged += delegate
                {
                    DependencyObject target = targetObject == null ? null : targetObject.Target as DependencyObject;
                    if (target != null && targetProperty != null)
                    {
                        target.SetValue(targetProperty, Translator.MyResManager.GetObject(key));
                    }
                };
        }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            var pvt = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            targetObject = new System.WeakReference(pvt.TargetObject as DependencyObject);
            // If the target is not a dependency property, these fields stay null and that target
            // keeps its first text after a culture change.
            targetProperty = pvt.TargetProperty as DependencyProperty;

            // Translator.MyResManager must be set before any XAML that uses this extension is
            // loaded.
            return Translator.MyResManager.GetObject(key);
        }
    }
}
