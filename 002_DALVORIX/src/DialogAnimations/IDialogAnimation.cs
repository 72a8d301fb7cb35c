/*
 * Contract for a show/hide effect on a dialog window: start it, close it, and raise an event once
 * closing finishes.
 */
using System;

using System.Windows;
using System.Windows.Media.Animation;

namespace DALVORIX.DialogAnimations
{
    interface IDialogAnimation
    {
        Window HostedElement { get; set; }
        TimeSpan AnimationTime { get; set; }
        event EventHandler AnimationEndedEvent;

        void CallLoadAnimation();
        void CallCloseAnimation();
    }
}
