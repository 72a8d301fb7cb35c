/*
 * Fades a window in and out by animating its Opacity between 0 and 1 over AnimationTime, 300
 * milliseconds unless changed. The close fade reports its end through AnimationEndedEvent, which
 * lets a caller act once the window is fully transparent; the load fade raises nothing.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DALVORIX.DialogAnimations
{
    /// <summary>
    /// BaseFadeDialog's default: the window's opacity rises on load and falls on close.
    /// </summary>
    [MyAnimation(DisplayName = "FadeAnimation", IsEnable = true)]
    class FadeAnimation : IDialogAnimation
    {
        public FadeAnimation(Window element)
        {
            this.HostedElement = element;
            this.AnimationTime = TimeSpan.Parse("00:00:00.300");
        }

        public void CallLoadAnimation()
        {
            var opacityAnimation = new DoubleAnimation(0, 1, new Duration(this.AnimationTime));
            this.HostedElement.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
        }

        public void CallCloseAnimation()
        {
            var opacityAnimation = new DoubleAnimation(1, 0, new Duration(this.AnimationTime));
            // Subscribed before BeginAnimation so the handler is in place when the fade finishes;
            // the sender and args are passed on unchanged.
            opacityAnimation.Completed += (m, n) =>
            {
                if (this.AnimationEndedEvent != null)
                {
                    this.AnimationEndedEvent(m, n);
                }
            };
            this.HostedElement.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
        }

        public Window HostedElement { get; set; }
        public TimeSpan AnimationTime { get; set; }
        public event EventHandler AnimationEndedEvent;
    }
}
