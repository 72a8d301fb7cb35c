/*
 * Extends DoubleAnimation with a BonusType that, each time it is set, replaces EasingFunction with
 * a new BounceEase in the matching ease-in or ease-out mode.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace DALVORIX.DialogAnimations
{
    public enum BonusTypes
    {
        BounceEaseIn,
        BounceEaseOut
    }

    /// <summary>
    /// DoubleAnimation whose BonusType sets a bounce easing.
    /// </summary>
    public class BonusDoubleAnimation : DoubleAnimation
    {
        private BonusTypes bonusType;

        public BonusTypes BonusType
        {
            get { return bonusType; }
            set
            {
                bonusType = value;
                EasingFunction = new BounceEase
                {
                    EasingMode = value == BonusTypes.BounceEaseIn ? EasingMode.EaseIn : EasingMode.EaseOut
                };
            }
        }

        /// <summary>
        /// Freezable cloning and freezing create copies through this, so the copies stay
        /// BonusDoubleAnimation.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BonusDoubleAnimation();
        }
    }
}
