/*
 * Drops the dialog from the top of the primary screen to its vertical center with a bounce on
 * load, and on close sends it down past the bottom edge. BaseFadeDialog builds it by its
 * DisplayName and completes the close once AnimationEndedEvent fires.
 */
using System;
using System.Windows;

namespace DALVORIX.DialogAnimations
{
    [MyAnimation(DisplayName = "BounsMoveTop2BottomAnimation", IsEnable = true)]
    class BounsMoveTop2BottomAnimation : IDialogAnimation
    {
        public BounsMoveTop2BottomAnimation(Window element)
        {
            this.HostedElement = element;
            // Two-second default; a positive X_AnimationTime on the dialog overrides it.
            this.AnimationTime = TimeSpan.Parse("00:00:02");
            // Places the window at the top edge to match the load animation's From of 0.
            this.HostedElement.Top = 0;
        }

        public void CallLoadAnimation()
        {
            var _animation = new BonusDoubleAnimation();
            _animation.BonusType = BonusTypes.BounceEaseOut;      // 设置“弹跳效果”
            _animation.From = 0;                                // 设置起始值
            // Example: on a 1080-high screen a 300-high window stops at 540 - 150 = 390.
            _animation.To = System.Windows.SystemParameters.PrimaryScreenHeight / 2 - HostedElement.ActualHeight / 2; // 设置结束值
            _animation.Duration = new System.Windows.Duration(this.AnimationTime);    // 设置动画运行时间
            this.HostedElement.BeginAnimation(Window.TopProperty, _animation);                // 执行动画
        }

        public void CallCloseAnimation()
        {
            var _animation = new BonusDoubleAnimation();
            _animation.BonusType = BonusTypes.BounceEaseIn;      // 设置“弹跳效果”为“加速”
            // Starts from the centered position the load animation reached and ends at the screen
            // height, below the visible area.
            _animation.From = SystemParameters.PrimaryScreenHeight / 2 - HostedElement.ActualHeight / 2;                               // 设置起始值
            _animation.To = System.Windows.SystemParameters.PrimaryScreenHeight;   // 设置结束值
            _animation.Duration = new System.Windows.Duration(this.AnimationTime);    // 设置动画运行时间
            // Raising AnimationEndedEvent here is what lets the dialog's cancelled close finally
            // go through.
            _animation.Completed += (m, n) =>
                {
                    if(this.AnimationEndedEvent != null)
                    {
                        this.AnimationEndedEvent(m, n);
                    }
                };                        // 动画结束事件
            this.HostedElement.BeginAnimation(Window.TopProperty, _animation);                // 执行动画
        }

        public Window HostedElement { get; set; }
        public event EventHandler AnimationEndedEvent;
        public TimeSpan AnimationTime { get; set; }
    }
}
