using System;
using System.Linq;
using System.Windows.Controls;

namespace DALVORIX.InvalidRulues
{
    /// <summary>
    /// 验证逻辑
    /// </summary>
    public class AgeValidation : ValidationRule
    {
        #region AgeValidattion Members

        /// <summary>
        /// 最小值
        /// </summary>
        private int _min;
        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private int _max;
        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult"></see> object.</returns>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // An empty string is not rejected by itself: age stays 0 and passes only if Min <= 0
            // <= Max. With Min 1 and Max 120, "" fails.
            int age = 0;
            try
            {
                // A null or non-string value throws inside this try and is reported through the
                // catch. So is text Int32.Parse rejects, including numbers outside Int32 range.
                if (((string)value).Length > 0)
                    age = Int32.Parse((String)value);
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Illegal characters or " + e.Message);
            }

            // Both bounds are inclusive: Min 18 and Max 65 accept 18 and 65 and reject 17.
            if ((age < Min) || (age > Max))
            {
                return new ValidationResult(false,
                  "Please enter an age in the range: " + Min + " - " + Max + ".");
            }
            return new ValidationResult(true, null);
        }
        #endregion
    }
}
