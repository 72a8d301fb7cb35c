/*
 * Turns the hosted window around its centre to 90 degrees over AnimationTime, which defaults to
 * 0.3 s, and does the same when loading and when closing. Both interface methods are implemented
 * explicitly, so they can only be called through IDialogAnimation, and each raises
 * AnimationEndedEvent when its storyboard completes. Each call replaces the window's
 * RenderTransform with a new RotateTransform centred on the window's current ActualWidth and
 * ActualHeight.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media;

namespace DALVORIX.DialogAnimations
{
    [Obsolete("Currenlty not work")]
    [MyAnimation(DisplayName = "RotateAnimation", IsEnable = true)]
    class RotateAnimation : IDialogAnimation
    {
        public Window HostedElement { get; set; }

        public RotateAnimation(Window element)
        {
           
            HostedElement = element;

            // The auto-property accepts any duration, including zero.
            AnimationTime = TimeSpan.Parse("00:00:00.3");
        }
        /// <summary>
        /// 旋转动画
        /// </summary>
        void IDialogAnimation.CallLoadAnimation()
        {
            var duration = new Duration(AnimationTime);

            //平滑旋转过渡动画
            DoubleAnimation rotateAnimation = new DoubleAnimation();//平滑动画
            rotateAnimation.Duration = duration;
            // With no From, the rotation starts from the new transform's angle of 0.
            rotateAnimation.To = 90;//去到某个值
            

            Storyboard storyboard = new Storyboard();
            storyboard.Duration = duration;
            storyboard.Children.Add(rotateAnimation);
            storyboard.Completed += (m, n) =>
            {
                if (AnimationEndedEvent != null)
                {
                    AnimationEndedEvent(m, n);
                }
            };            
            RotateTransform rotateTransform = new RotateTransform();
            // The centre is half the current size, so a 400 by 300 window turns about the point
            // (200, 150).
            rotateTransform.CenterX = HostedElement.ActualWidth / 2.0;
            rotateTransform.CenterY = HostedElement.ActualHeight / 2.0;//动画轴上转换
            HostedElement.RenderTransform = rotateTransform;
          
            // The target is set as an object rather than a name, so no name scope is needed and
            // Begin can be called without a containing element.
            Storyboard.SetTarget(rotateAnimation, rotateTransform);
            Storyboard.SetTargetProperty(rotateAnimation, new PropertyPath("Angle"));
            storyboard.Begin();
        }

        /// <summary>
        /// 旋转动画
        /// </summary>
        void IDialogAnimation.CallCloseAnimation()
        {
            var duration = new Duration(AnimationTime);

            //平滑旋转过渡动画
            DoubleAnimation rotateAnimation = new DoubleAnimation();//平滑动画
            rotateAnimation.Duration = duration;
            // Close runs the same steps as load, so it also turns a fresh transform from 0 to 90
            // degrees.
            rotateAnimation.To = 90;//去到某个值
            

            Storyboard storyboard = new Storyboard();
            storyboard.Duration = duration;
            storyboard.Children.Add(rotateAnimation);
            storyboard.Completed += (m, n) =>
            {
                if (AnimationEndedEvent != null)
                {
                    AnimationEndedEvent(m, n);
                }
            };            
            RotateTransform rotateTransform = new RotateTransform();
            rotateTransform.CenterX = HostedElement.ActualWidth / 2.0;
            rotateTransform.CenterY = HostedElement.ActualHeight / 2.0;//动画轴上转换
            HostedElement.RenderTransform = rotateTransform;
          
            Storyboard.SetTarget(rotateAnimation, rotateTransform);
            Storyboard.SetTargetProperty(rotateAnimation, new PropertyPath("Angle"));
            storyboard.Begin();
        }
        /// <summary>
        /// 动画持续运行的时间
        /// </summary>
        public TimeSpan AnimationTime
        {
            get;
            set;
        }
        /// <summary>
        /// 动画完成后回调函数
        /// </summary>
        public event EventHandler AnimationEndedEvent;
    }
}
