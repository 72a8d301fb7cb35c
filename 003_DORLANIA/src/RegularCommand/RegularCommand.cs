/*
 * Static input checks. Each returns false for a null or empty string and otherwise tests the whole
 * string against an anchored regular expression.
 */
using System.Text.RegularExpressions;

namespace DORLANIA.RegularCommand
{
    public class RegularCommand
    {
        //匹配email
        public static bool IsEmail(string email)
        {      
            if (email == null || email.Length == 0) return false;
            // Matches a word run, an @, and a dotted domain. For example, a.b@c-d.com passes,
            // while a@b fails because no dot follows the @.
            return Regex.IsMatch(email, @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
        }

        /// <summary>
        ///  一个字符串，仅限26个英文字母，长度small-big
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsValidLengthEnglishChar(string input, int small, int big)
        {
            if (input == null || input.Length==0) return false;
            if (big < small || small < 0) return false;
            // The bounds are spliced into the pattern: small 2 and big 4 give ^[a-zA-Z]{2,4}$, so
            // abc passes and abcde fails.
            return Regex.IsMatch(input, @"^[a-zA-Z]"+"{"+small + "," + big + "}$");
        }

        /// <summary>
        ///  一个字符串，必须是数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNumber(string input)
        {
            if (input == null || input.Length == 0) return false;
            // Empty input is rejected first, so the * still needs at least one character. \d also
            // accepts non-ASCII Unicode digits.
            return Regex.IsMatch(input, @"^[\d]*$");
        }

        /// <summary>
        ///  一个字符串，必须是中文字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsChineseChar(string input)
        {
            if (input == null || input.Length == 0) return false;
            // The class runs from 一 (U+4E00) to 龥 (U+9FA5).
            return Regex.IsMatch(input, @"^[一-龥]*$");
        }

        /// <summary>
        ///  一个字符串，仅限26个英文字母
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsEnglishChar(string input)
        {
            if (input == null || input.Length == 0) return false;
            return Regex.IsMatch(input, @"^[a-zA-Z]*$");
        }

        /// <summary>
        /// 一个字符，仅限长度可变的26个英文字母或数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsEnglishCharOrNumber(string input)
        {
            if (input == null || input.Length == 0) return false;
            return Regex.IsMatch(input, @"^[a-zA-Z0-9]*$");
        }   
    }
}
