using System;
using System.Text;

namespace DORLANIA.Common
{
    public static class CharExchange
    {
        /// <summary>
        /// 是否包含汉字
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static bool IsHasChineseChar(string inputStr)
        {
            bool rt = false;
            foreach (Char c in inputStr)
            {
                // Each UTF-16 char is tested alone, so characters outside this block, including
                // surrogate pairs, are not counted. An empty string returns false.
                if (c >= 0x4e00 && c <= 0x9fa5)//汉字是unicode4e00开始的
                {
                    rt = true;
                    break;
                }
            }
            return rt;
        }

        /// <summary>
        /// convert string to byte[]
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string str)
        {
            // On .NET Framework, Default is the system ANSI code page. Bytes round-trip only on
            // machines with the same code page.
            return Encoding.Default.GetBytes(str);
        }
        /// <summary>
        /// convert byte[] to string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetString(byte[] bytes)
        {
            return Encoding.Default.GetString(bytes, 0, bytes.Length);
        }

    }
}
