/*
 * Plays key-framed size animations on a WPF window as a dialog opens and closes. The constructor
 * names the window, gives it its own name scope and sets a three-second run time. Opening grows
 * the height first and then the width, so the window appears as a thin strip that spreads
 * sideways; closing shrinks the height early and the width late. Every key frame that uses
 * ActualWidth or ActualHeight captures the value when the method is called, so the window must
 * already be laid out. Only the close storyboard raises AnimationEndedEvent.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Controls;


namespace DALVORIX.DialogAnimations
{
    [MyAnimation(DisplayName = "OpenDoorAnimation", IsEnable = true)]
    class OpenDoorAnimation : IDialogAnimation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenDoorAnimation" /> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public OpenDoorAnimation(Window element)
        {
            HostedElement = element;
            // Replaces any name the window had; the close storyboard finds the window by this
            // exact name.
            HostedElement.Name = "MyAnimationHoster";
            // Goes through the setter, which refuses anything under two seconds.
            AnimationTime = TimeSpan.Parse("00:00:03");

            // A fresh name scope lets RegisterName succeed on a window that has none, and it is
            // the scope in which SetTargetName in CallCloseAnimation is resolved.
            NameScope.SetNameScope(HostedElement, new NameScope());
            HostedElement.RegisterName(HostedElement.Name, HostedElement);
        }


        
       /// <summary>
       /// 抽屉动画
       /// </summary>
        public void CallLoadAnimation()
        {

            //纵向拉伸动画
            DoubleAnimationUsingKeyFrames heightAnimation = new DoubleAnimationUsingKeyFrames();
            heightAnimation.BeginTime = TimeSpan.Parse("00:00:00"); 

            heightAnimation.KeyFrames.Add(
                new SplineDoubleKeyFrame
                {
                    KeyTime = TimeSpan.Parse("00:00:00"),
                    Value = 0
                });

            // Height rises from 0 to 100 in the first 0.8 s.
            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 100,
                        KeyTime = TimeSpan.Parse("00:00:00.8000000"),
                    }
                );
            // Height then jumps to the full ActualHeight by 1 s; a window not yet measured reports
            // 0 here, so it would stay collapsed.
            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualHeight,
                        KeyTime = TimeSpan.Parse("00:00:01"),
                    }
                );

            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualHeight,
                        KeyTime = TimeSpan.Parse("00:00:01.5000000"),
                    }
                );

            // The last frame sits at AnimationTime, and the two-second minimum keeps it after the
            // 1.5 s frame; with the default 3 s, the final 1.5 s only holds the full size.
            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualHeight,
                        KeyTime = AnimationTime,
                    }
                );
            //横向拉伸动画
            DoubleAnimationUsingKeyFrames widthAnimation = new DoubleAnimationUsingKeyFrames();
            widthAnimation.BeginTime = TimeSpan.Parse("00:00:00");

            widthAnimation.KeyFrames.Add(
                new SplineDoubleKeyFrame
                {
                    KeyTime = TimeSpan.Parse("00:00:00"),
                    Value = 0
                });

            // Width stays at 4 from 0.8 s to 1 s, which gives the narrow strip while the height
            // grows.
            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 4,
                        KeyTime = TimeSpan.Parse("00:00:00.8000000"),
                    }
                );
            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 4,
                        KeyTime = TimeSpan.Parse("00:00:01"),
                    }
                );

            // Between 1 s and 1.5 s the strip widens to the full ActualWidth.
            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualWidth,
                        KeyTime = TimeSpan.Parse("00:00:01.5000000"),
                    }
                );

            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualWidth,
                        KeyTime = AnimationTime,
                    }
                );
            //执行
            Storyboard storyboard = new Storyboard();
            // No target name is set, so Begin with HostedElement as the containing object applies
            // both animations to the window itself.
            Storyboard.SetTargetProperty(widthAnimation, new PropertyPath(FrameworkElement.WidthProperty));
            Storyboard.SetTargetProperty(heightAnimation, new PropertyPath(FrameworkElement.HeightProperty));
            storyboard.Children.Add(heightAnimation);
            storyboard.Children.Add(widthAnimation);
            // With the default HoldEnd fill, the window keeps the final Width and Height after the
            // storyboard ends; no completion event is raised here.
            storyboard.Begin(HostedElement);
        }
        /// <summary>
        /// 弹出动画
        /// </summary>
        public void CallCloseAnimation()
        {
            //横向收缩动画
            DoubleAnimationUsingKeyFrames heightAnimation = new DoubleAnimationUsingKeyFrames();
            heightAnimation.BeginTime = TimeSpan.Parse("00:00:00");

            // Despite its name, this timeline drives Width (see SetTargetProperty below), so it
            // starts from ActualWidth.
            heightAnimation.KeyFrames.Add(
                new SplineDoubleKeyFrame
                {
                    KeyTime = TimeSpan.Parse("00:00:00"),
                    Value = HostedElement.ActualWidth
                });

            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualWidth,
                        KeyTime = TimeSpan.Parse("00:00:00.8000000"),
                    }
                );
            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualWidth,
                        KeyTime = TimeSpan.Parse("00:00:01"),
                    }
                );

            // Width stays full until 1 s, narrows to 200 at 1.5 s, then falls to 0 at
            // AnimationTime; with 3 s that last step takes 1.5 s.
            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value =200,
                        KeyTime = TimeSpan.Parse("00:00:01.5000000"),
                    }
                );

            heightAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 0,
                        KeyTime = AnimationTime,
                    }
                );
            //纵向收缩动画
            DoubleAnimationUsingKeyFrames widthAnimation = new DoubleAnimationUsingKeyFrames();
            widthAnimation.BeginTime = TimeSpan.Parse("00:00:00");

            // This timeline drives Height, so it starts from ActualHeight.
            widthAnimation.KeyFrames.Add(
                new SplineDoubleKeyFrame
                {
                    KeyTime = TimeSpan.Parse("00:00:00"),
                    Value = HostedElement.ActualHeight
                });

            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = HostedElement.ActualHeight,
                        KeyTime = TimeSpan.Parse("00:00:00.8000000"),
                    }
                );
            // Height collapses to 0 between 0.8 s and 1 s, then settles at 0.4 from 1.5 s to the
            // end.
            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 0,
                        KeyTime = TimeSpan.Parse("00:00:01"),
                    }
                );

            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 0.4,
                        KeyTime = TimeSpan.Parse("00:00:01.5000000"),
                    }
                );

            widthAnimation.KeyFrames.Add(
                    new SplineDoubleKeyFrame
                    {
                        Value = 0.4,
                        KeyTime = AnimationTime,
                    }
                );
            //执行
            Storyboard storyboard = new Storyboard();
            
            // Both timelines name the window registered in the constructor, and Begin with
            // HostedElement looks that name up in the window's own name scope.
            Storyboard.SetTargetName(heightAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(heightAnimation, new PropertyPath(FrameworkElement.WidthProperty));

            Storyboard.SetTargetName(widthAnimation, HostedElement.Name);
            Storyboard.SetTargetProperty(widthAnimation, new PropertyPath(FrameworkElement.HeightProperty));

            

            storyboard.Children.Add(heightAnimation);
            storyboard.Children.Add(widthAnimation);
            // Completed fires once the longer child reaches AnimationTime, and the handler passes
            // the storyboard's sender and arguments on to any subscriber.
            storyboard.Completed += (m, n) =>
            {
                if (AnimationEndedEvent != null)
                {
                    AnimationEndedEvent(m, n);
                }
            };
            storyboard.Begin(HostedElement);
        }

        /// <summary>
        /// 主机窗围着当前动画
        /// </summary>
        /// <value>The hosted element.</value>
        public Window HostedElement
        {
            get;set;
        }
        /// <summary>
        /// 窗口动画的时间
        /// </summary>
        private TimeSpan _animationTime;
     
        /// <summary>
        /// 获取或设置动画时间
        /// </summary>
        /// <value>The animation time.</value>
        public TimeSpan AnimationTime
        {
            get
            {
                return _animationTime;
            }
            set
            {
                // Values under two seconds throw, and exactly two seconds is accepted.
                if (value < TimeSpan.Parse("00:00:02"))
                {
                    throw new ArgumentException("Can't less than 2 seconds");
                }

                _animationTime = value;
            }
        }

        /// <summary>
        /// 动画运行完成的回调事件
        /// </summary>
        public event EventHandler AnimationEndedEvent;
    }


}
