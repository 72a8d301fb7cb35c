using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DORLANIA.MM
{
    /// <summary>
    /// Refer.cs
    /// </summary>
    public class MoneyRefer
    {

        //System_User32Method_Start
        /// <summary>
        /// Use the AnimateWindow function to produce a variety of animated sliding, shrinking,
        /// or blending effects when showing or hiding a window
        /// </summary>
        /// <param name="hwnd">Handle to the window that will be animated.</param>
        /// <param name="dwTime">
        /// Most operations take approximately 200 milliseconds to complete.
        /// If this value is zero, AnimateWindow shows or hides the window using default duration.
        /// 
        /// </param>
        /// <param name="dwFlags">
        /// Animation type. This parameter can be one or more of the following values:
        /// AW_ACTIVATE:Activates the window. Do not use this value with AW_HIDE.
        /// AW_BLEND:Uses a fade effect. This flag can be used only if hwnd is a top-level window.
        /// AW_CENTER:Makes the window appear to collapse inward if AW_HIDE is used or expand
        /// outward if the AW_HIDE is not used. The various direction flags have no effect.
        /// AW_HIDE :Hides the window. By default, the window is shown
        /// AW_HOR_NEGATIVE:Animates the window from right to left. This flag can be used with
        /// roll or slide animation.
        /// AW_HOR_POSITIVE:Animates the window from left to right. This flag can be used with
        ///  roll or slide animation.
        /// AW_SLIDE:Uses slide animation. By default, roll animation is used.
        /// AW_VER_NEGATIVE:Animates the window from bottom to top.
        /// AW_VER_POSITIVE:Animates the window from top to bottom. 
        /// ---------------------
        /// Return Values
        /// If the function succeeds, the return value is nonzero.
        /// </param>
        [DllImport("user32", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
        //System_User32Method_End
    }
}
