/*
 * Marks an animation class with a display name and an enabled flag; classes only.
 */
using System;
using System.Windows;

namespace DALVORIX.DialogAnimations
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MyAnimationAttribute : Attribute
    {
        #region Properties

        public string DisplayName { get; set; }
        public bool IsEnable { get; set; }

        #endregion
    }
}
