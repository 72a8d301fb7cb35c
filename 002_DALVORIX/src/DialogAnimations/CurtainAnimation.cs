/*
 * Slides a dialog window open and shut by animating its Height between zero and a height captured
 * once at construction. The constructor records that target height and collapses the window to
 * zero, so CallLoadAnimation is what makes the window visible. CallCloseAnimation reverses the
 * motion and raises AnimationEndedEvent only when the shrink has finished.
 */
using System;

using System.Windows;
using System.Windows.Media.Animation;

namespace DALVORIX.DialogAnimations
{
    [MyAnimationAttribute(DisplayName = "CurtainAnimation", IsEnable = true)]
    class CurtainAnimation : IDialogAnimation
    {
        /// <summary>
        /// Height to grow to. It is taken from Window.Height, or from the content's ActualHeight
        /// when Height is NaN (auto-sized); for example, content measured at 240 gives a 0 to 240
        /// slide over 0.3 s.
        /// </summary>
        private double actualHeigth;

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

        public CurtainAnimation(Window element)
        {
            this.HostedElement = element;
            this.AnimationTime = TimeSpan.Parse("00:00:00.3");
            
            actualHeigth = HostedElement.Height;
            if (double.IsNaN(actualHeigth))
            {
                FrameworkElement content = HostedElement.Content as FrameworkElement;
                actualHeigth = content.ActualHeight;
            }
            HostedElement.Height = 0;
        }

        public void CallLoadAnimation()
        {
            var heightAnimation = new DoubleAnimation();
            heightAnimation.From = 0;
            heightAnimation.To = actualHeigth;
            heightAnimation.Duration = new Duration(this.AnimationTime);
            HostedElement.BeginAnimation(FrameworkElement.HeightProperty, heightAnimation);
        }

        public void CallCloseAnimation()
        {
            var heightAnimation = new DoubleAnimation();
            heightAnimation.From = actualHeigth;
            heightAnimation.To = 0;
            heightAnimation.Duration = new Duration(this.AnimationTime);
            heightAnimation.Completed += (m, n) =>
            {
                if (AnimationEndedEvent != null)
                {
                    AnimationEndedEvent(m, n);
                }
            };
            HostedElement.BeginAnimation(FrameworkElement.HeightProperty, heightAnimation);
        }

        public event EventHandler AnimationEndedEvent;
    }
}
