/*
 * Animates a WPF window's width and height together between zero and its current size, so it grows
 * toward or shrinks from the bottom-right while its top-left stays put. The constructor names the
 * window, gives it its own name scope and registers the name there, so each storyboard built later
 * can find the window by name. Opening grows both sizes from zero. Closing shrinks them to zero
 * and then raises AnimationEndedEvent, which opening never raises.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DALVORIX.DialogAnimations
{
    [MyAnimation(DisplayName = "LeftTopToRightBottomAnimation", IsEnable = true)]
    internal class LeftTopToRightBottomAnimation : IDialogAnimation
    {
        /// <summary>
        /// Raised only when the closing storyboard completes, and it passes that storyboard's
        /// sender and arguments on.
        /// </summary>
        public event EventHandler AnimationEndedEvent;

        public LeftTopToRightBottomAnimation(Window element)
        {
            HostedElement = element;
            // Any name the window already had is replaced, and both storyboards target this name.
            HostedElement.Name = "MyAnimationHoster";
            AnimationTime = TimeSpan.Parse("00:00:00.3");

            // Registering the name in a fresh scope on the window itself lets Begin(HostedElement)
            // resolve the target name against this window.
            NameScope.SetNameScope(HostedElement, new NameScope());
            HostedElement.RegisterName(HostedElement.Name, HostedElement);
        }

        public void CallLoadAnimation()
        {
            var w_showAnimation = new DoubleAnimation();
            w_showAnimation.From = 0;
            // Read at call time, so the window must already be laid out; an unmeasured window
            // reports zero and stays at zero.
            w_showAnimation.To = HostedElement.ActualWidth;
            w_showAnimation.Duration = new Duration(AnimationTime);

            var h_showAnimation = new DoubleAnimation();
            h_showAnimation.From = 0;
            h_showAnimation.To = HostedElement.ActualHeight;
            h_showAnimation.Duration = new Duration(AnimationTime);

            var _showStoryboard = new Storyboard();

            Storyboard.SetTargetName(w_showAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(w_showAnimation, new PropertyPath(Window.WidthProperty));

            Storyboard.SetTargetName(h_showAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(h_showAnimation, new PropertyPath(Window.HeightProperty));

            _showStoryboard.Children.Add(w_showAnimation);
            _showStoryboard.Children.Add(h_showAnimation);

            // With the default fill behavior, the final sizes are kept after the storyboard ends.
            _showStoryboard.Begin(HostedElement);
        }

        public void CallCloseAnimation()
        {
            var w_showAnimation = new DoubleAnimation();
            w_showAnimation.To = 0;
            w_showAnimation.From = HostedElement.ActualWidth;
            w_showAnimation.Duration = new Duration(AnimationTime);

            var h_showAnimation = new DoubleAnimation();
            h_showAnimation.To = 0;
            h_showAnimation.From = HostedElement.ActualHeight;
            h_showAnimation.Duration = new Duration(AnimationTime);

            var _showStoryboard = new Storyboard();

            Storyboard.SetTargetName(w_showAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(w_showAnimation, new PropertyPath(Window.WidthProperty));

            Storyboard.SetTargetName(h_showAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(h_showAnimation, new PropertyPath(Window.HeightProperty));

            _showStoryboard.Children.Add(w_showAnimation);
            _showStoryboard.Children.Add(h_showAnimation);

            // Subscribed before Begin so this storyboard's completion is not missed.
            _showStoryboard.Completed += (m, n) =>
            {
                if (AnimationEndedEvent != null)
                    AnimationEndedEvent(m, n);
            };

            _showStoryboard.Begin(HostedElement);
        }

        public Window HostedElement { get; set; }
        public TimeSpan AnimationTime { get; set; }
    }
}
