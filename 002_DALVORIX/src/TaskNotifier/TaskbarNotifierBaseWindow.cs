using System.Windows;

namespace DALVORIX.TaskNotifier
{
    /// <summary>
    /// A borderless topmost window that stays at the bottom right of the working area.
    /// </summary>
    public class TaskbarNotifierBaseWindow : Window
    {
        public TaskbarNotifierBaseWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            Topmost = true;
            SizeChanged += (sender, e) =>
            {
                Rect workArea = SystemParameters.WorkArea;
                Left = workArea.Right - ActualWidth;
                Top = workArea.Bottom - ActualHeight;
            };
        }

        public void ForceHidden()
        {
            Hide();
        }
    }
}
