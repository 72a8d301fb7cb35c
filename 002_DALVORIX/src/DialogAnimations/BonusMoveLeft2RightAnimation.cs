/*
 * Slides the dialog sideways with a bounce: in from the left screen edge to the center of the
 * primary screen on load, then out past the right edge on close. BaseFadeDialog creates it by its
 * DisplayName and finishes closing only after AnimationEndedEvent.
 */
using System;
using System.Windows;

namespace DALVORIX.DialogAnimations
{
    [MyAnimation(DisplayName = "BonusMoveLeft2RightAnimation", IsEnable = true)]
    class BonusMoveLeft2RightAnimation : IDialogAnimation
    {
        public BonusMoveLeft2RightAnimation(Window element)
        {
            this.HostedElement = element;
            // 300 ms default; BaseFadeDialog replaces it only with a positive X_AnimationTime.
            this.AnimationTime = TimeSpan.Parse("00:00:00.300");
            // Puts the window at the left edge to match the load animation's From of 0.
            this.HostedElement.Left = 0;
        }

        public void CallLoadAnimation()
        {
            var _animation = new BonusDoubleAnimation();
            _animation.BonusType = BonusTypes.BounceEaseOut;      // 设置“弹跳效果”
            _animation.From = 0;                                // 设置起始值
            // Example: on a 1920-wide screen a 400-wide window stops at 960 - 200 = 760.
            _animation.To = System.Windows.SystemParameters.PrimaryScreenWidth / 2 - HostedElement.ActualWidth/2; // 设置结束值
            _animation.Duration = new System.Windows.Duration(this.AnimationTime);    // 设置动画运行时间
            this.HostedElement.BeginAnimation(Window.LeftProperty, _animation);                // 执行动画
        }

        public void CallCloseAnimation()
        {
            var _animation = new BonusDoubleAnimation();
            _animation.BonusType = BonusTypes.BounceEaseIn;      // 设置“弹跳效果”为“加速”
            // Starts from the same centered position the load animation ended at, then moves to
            // the screen width, fully off the right edge.
            _animation.From = SystemParameters.PrimaryScreenWidth / 2 - HostedElement.ActualWidth/2;                               // 设置起始值
            _animation.To = System.Windows.SystemParameters.PrimaryScreenWidth;   // 设置结束值
            _animation.Duration = new System.Windows.Duration(this.AnimationTime);    // 设置动画运行时间
            // AnimationEndedEvent is raised only here, so the dialog's delayed close waits for
            // this animation to finish.
            _animation.Completed += (m, n) =>
            {
                if (this.AnimationEndedEvent != null)
                {
                    this.AnimationEndedEvent(m, n);
                }
            };                        // 动画结束事件
            this.HostedElement.BeginAnimation(Window.LeftProperty, _animation);                // 执行动画
        }

        public Window HostedElement { get; set; }
        public TimeSpan AnimationTime { get; set; }
        public event EventHandler AnimationEndedEvent;
    }
}
