/*
 * A templated content control that shows Title and its content; when the template supplies a
 * PART_CLOSE button, clicking it raises OnClose with this panel as sender and the click's routed
 * args. The panel does not hide or remove itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DALVORIX.MyControls
{
    /// <summary>
    /// Shows Title and a close button around its content; the close button raises OnClose.
    /// </summary>
    [TemplatePart(Name = PartCloseName, Type = typeof(ButtonBase))]
    public class DialogPanel : ContentControl
    {
        private const string PartCloseName = "PART_CLOSE";

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DialogPanel));

        static DialogPanel()
        {
            // Points the default style key at this type so the assembly's generic theme dictionary
            // supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogPanel), new FrameworkPropertyMetadata(typeof(DialogPanel)));
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public event RoutedEventHandler OnClose;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ButtonBase close = GetTemplateChild(PartCloseName) as ButtonBase;
            // A template without PART_CLOSE is allowed; the panel then never raises OnClose.
            if (close != null)
            {
                close.Click += (sender, e) =>
                {
                    if (OnClose != null)
                    {
                        OnClose(this, e);
                    }
                };
            }
        }
    }
}
