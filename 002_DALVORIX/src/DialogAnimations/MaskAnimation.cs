/*
 * Dims the screen behind a dialog with a borderless gray window at 0.6 opacity that covers the
 * work area. The mask is shown together with the dialog, then faded to transparent on close, after
 * which both helper windows are closed and AnimationEndedEvent fires. The mask and the dialog
 * share a hidden 1×1 owner window parked off-screen, and the dialog pulls activation back to
 * itself whenever it loses it.
 */
using System;

using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace DALVORIX.DialogAnimations
{
    [MyAnimationAttribute(DisplayName = "MaskAnimation", IsEnable = true)]
    class MaskAnimation : IDialogAnimation
    {
        private double StartOpacityValue = 0.6;
        private Window maskWin;
        private Brush maskLayerBrush;
        private Window tempWin;

        public Window HostedElement
        {
            get;
            set;
        }

        public TimeSpan AnimationTime
        {
            get;
            set;
        }

        public MaskAnimation(Window element)
        {
            try
            {
                this.HostedElement = element;
                this.AnimationTime = TimeSpan.Parse("00:00:00.3");
                maskLayerBrush = Brushes.Gray;

                HostedElement.Hide();
                
                maskWin = new Window();
                tempWin = new Window();

                tempWin.Left = -100;
                tempWin.Top = -100;
                tempWin.Width = 1;
                tempWin.Height = 1;
                tempWin.WindowStyle = System.Windows.WindowStyle.ToolWindow;
                tempWin.ShowInTaskbar = false;
                // WPF refuses an Owner that has never been shown, so the helper window is shown
                // briefly, used as the owner, and then hidden.
                tempWin.Show();
                maskWin.Owner = tempWin;
                tempWin.Hide();

                maskWin.Opacity = StartOpacityValue;
                maskWin.Width = SystemParameters.WorkArea.Width;
                maskWin.Height = SystemParameters.WorkArea.Height;
                maskWin.WindowStyle = WindowStyle.None;
                maskWin.ShowInTaskbar = false;
                maskWin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                maskWin.AllowsTransparency = true;
                maskWin.Background = maskLayerBrush;
                maskWin.Focusable = false;
                // Because the mask is not hit-testable, focusable or a tab stop, clicks and
                // keyboard focus do not land on it.
                maskWin.IsHitTestVisible = false;
                maskWin.IsTabStop = false;

                element.Owner = null;
                element.Owner = tempWin;
                // Whenever the dialog is deactivated it takes focus and activation back, keeping
                // it the active window while it is open.
                element.Deactivated += (sender, e) =>
                {
                    element.Focus();
                    element.Activate();
                    element.BringIntoView();
                };
            }
            catch (Exception)
            {
            }
        }

        public void CallLoadAnimation()
        {
            // The mask is shown before the dialog, so the dialog, shown afterwards, sits above it.
            maskWin.Show();
            HostedElement.AllowDrop = false;
            HostedElement.Show();
            HostedElement.Activate();
        }

        public void CallCloseAnimation()
        {
            // Fades the mask from 0.6 to 0 over AnimationTime; the dialog window itself is not
            // closed here.
            var opacityAnimation = new DoubleAnimation(StartOpacityValue, 0, new Duration(this.AnimationTime));
            opacityAnimation.Completed += (m, n) =>
            {
                maskWin.Close();
                maskWin = null;
                tempWin.Close();
                tempWin = null;
                if (AnimationEndedEvent != null)
                {
                    AnimationEndedEvent(m, n);
                }
            };
            maskWin.BeginAnimation(FrameworkElement.OpacityProperty, opacityAnimation);
        }

        public event EventHandler AnimationEndedEvent;
    }
}
