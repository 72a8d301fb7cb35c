/*
 * Converts between a DateTime and a compact text of day, hour, minute, three-letter English month
 * and two-digit year, always in UTC. The two static methods share no state. The parser reads the
 * same fixed character positions that the formatter writes, so its output can be fed back in.
 */
using System;

namespace DORLANIA.Common
{
    public static class Self_DateTime
    {
        /// <summary>
        /// 转换 DateTime  To string
        /// </summary>
        /// <param name="dataTime">要转换的DataTime值</param>
        /// <param name="result">获得的结果</param>
        /// <returns>成功返回TRUE See the NATO format at http://zh.wikipedia.org/wiki/%E5%8C%97%E5%A4%A7%E8%A5%BF%E6%B4%8B%E5%85%AC%E7%BA%A6%E7%BB%84%E7%BB%87%E6%97%B6%E9%97%B4 </returns>
        public static bool CreateStringFromDateTime(DateTime dataTime, out string result)
        {
            //初始化
            result = string.Empty;
            // The catch rethrows every exception, so this method never returns false: it either
            // returns true or throws.
            try
            {
                //将时间转换为零时区时间
                DateTime dataUTC = dataTime.ToUniversalTime();
                //时间解析 DateTime.Now.ToString("ddHHmmMMMyyHHmm")
                result += (dataUTC.Day.ToString("00")) + (dataUTC.Hour.ToString("00")) + (dataUTC.Minute.ToString("00"));
                //月份变为字符串
                switch (dataUTC.Month)
                {
                    case 1: result += "Jan"; break;
                    case 2: result += "Feb"; break;
                    case 3: result += "Mar"; break;
                    case 4: result += "Apr"; break;
                    case 5: result += "May"; break;
                    case 6: result += "Jun"; break;
                    case 7: result += "Jul"; break;
                    case 8: result += "Aug"; break;
                    case 9: result += "Sep"; break;
                    case 10: result += "Oct"; break;
                    case 11: result += "Nov"; break;
                    case 12: result += "Dec"; break;
                    // Unreachable, since a DateTime month is always 1 to 12, so every result gets
                    // a month name.
                    default: break;
                }
                //年追加
                result += dataUTC.Year.ToString().Substring(2, 2);
                // For 2024-03-05 14:07 UTC the result is "051407Mar24". The year part takes
                // characters 2 and 3 of the year's text, so a year below 1000 has too few digits
                // and Substring throws.
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// 转换 string To DateTime
        /// </summary>
        /// <param name="NATOStyleTime">按NATO格式排列的时间值，See the NATO format at http://zh.wikipedia.org/wiki/%E5%8C%97%E5%A4%A7%E8%A5%BF%E6%B4%8B%E5%85%AC%E7%BA%A6%E7%BB%84%E7%BB%87%E6%97%B6%E9%97%B4 </param>
        /// <param name="resultDateTime">获得的结果</param>
        /// <returns>转换成功返回TRUE</returns>
        public static bool CreateDateTimeFromString(string NATOStyleTime, out DateTime resultDateTime)
        {
            //初始化
            resultDateTime = new DateTime();
            // Only null or empty input returns false. Any other malformed text makes Substring or
            // Parse throw.
            if ((NATOStyleTime == null) || (NATOStyleTime.Length == 0)) return false;
            // Characters 0–1 are the day, 2–3 the hour, 4–5 the minute, 6–8 the month and 9–10 the
            // year, so input needs at least 11 characters. "051407Mar24" becomes "14:07:00 Mar
            // 05, 2024", and the year is always placed in the 2000s.
            try
            {
                //将口令传值命令转换为及时系统解析格式。口令传值时间格式为  DateTime.ToString("ddHHmmMMMyyHHmm"); 
                string resultCreateFromCommand = NATOStyleTime.Substring(2, 2) + ":" + NATOStyleTime.Substring(4, 2) + ":00 " + NATOStyleTime.Substring(6, 3) + "   " + NATOStyleTime.Substring(0, 2) + ", 20" + NATOStyleTime.Substring(9, 2);

                //替换标准代码，形成标准时间格式！
                resultDateTime = DateTime.Parse(resultCreateFromCommand, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);
                // AssumeUniversal reads the text as UTC. Without AdjustToUniversal, Parse returns
                // that moment converted to local time.
                return true;
            }
            catch (Exception exc)
            {
                // Failures reach the caller as exceptions rather than as a false return.
                throw exc;
            }
        }
    }
}
