/*
 * Rewrites each of ten punctuation characters into the Chinese word that names it. None of the
 * replacement words contains any of those characters, so the order of the steps does not change
 * the result.
 */
using System;
using System.Text.RegularExpressions;

namespace DORLANIA.Security
{
   public static class Filter
    {
       public static string filter(string inPara)
       {
           string str = Regex.Replace(inPara, ",", "逗号");
           // The dot is escaped because, unescaped, it would match any character.
           str = Regex.Replace(str, @"\.", "句号");
           str = Regex.Replace(str, "<", "小于");
           str = Regex.Replace(str, ">", "大于");
           str = Regex.Replace(str, "=", "等于");
           str = Regex.Replace(str, "'", "引号");
           str = Regex.Replace(str, "\"", "双引号");
           str = Regex.Replace(str, "&", "与号");
           str = Regex.Replace(str, ";", "分号");
           str = Regex.Replace(str, "%", "百分号");
           
           return str;
       }
    }
}
