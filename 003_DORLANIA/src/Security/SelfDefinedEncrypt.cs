/*
 * Reversibly shifts the characters of a string at one of three levels, chosen by the text "1", "2"
 * or "3". SecStrBySelf adds a position-dependent amount to each UTF-16 code unit, and
 * DeSecStrBySelf subtracts the same amount, so decoding with the same level and key restores the
 * input. Empty input or an unknown level returns false and leaves a message in the shared
 * LastErrorMsg; other bad input throws instead.
 */
namespace DORLANIA.Security
{
    /// <summary>
    /// 自定义加密解密 包括几种加密方式，有由浅到深的加密方式
    /// </summary>
    public static class SelfDefinedEncrypt
    {
        /// <summary>
        /// 最后一次加解密的错误信息
        /// </summary>
        private static string lastErrorMsg;
        /// <summary>
        /// Shared by all callers and written only on a false return, so after a success it may
        /// still hold an earlier call's message.
        /// </summary>
        public static string LastErrorMsg
        {
            get
            {
                return lastErrorMsg;
            }
            set
            {
                lastErrorMsg = value;
            }
        }
        /// <summary>
        /// 按照自定义第N种规则进行字符串的加密操作，只有字符串越长，加密的比例越大
        /// </summary>
        /// <param name="srcStr">待查发的字符串</param>
        /// <param name="secLevel">加密的种类（复杂度）1-3是 ，3是最复杂的加密方法</param>
        /// <param name="outPara">加密后的字符串</param>
        /// <returns>加密是否成功</returns>
        public static bool SecStrBySelf(string srcStr, string secLevel, string sKey, out string outPara)
        {
            outPara = "";
            string content = srcStr;
            int len = content.Length;
            // Only an empty string is rejected with false; a null srcStr throws when Length is
            // read.
            if (len == 0)
            {
                lastErrorMsg = "Error InParameters is 0 Length";
                return false;
            }
            switch (secLevel)
            {
                case "1":
                    //加密方式1
                    {
                        char[] charArray1 = content.ToCharArray(0, len);
                        for (int i = 0; i < srcStr.Length; ++i)
                        {
                            // Level 1 ignores the key and adds (i+1)^2 with wraparound; "ab"
                            // becomes "bf" because 97+1 = 98 and 98+4 = 102.
                            int add = (i + 1) * (i + 1);
                            charArray1[i] = unchecked((char)(charArray1[i] + add));

                            outPara += charArray1[i].ToString();
                        }
                    }

                    break;
                case "2":
                    {
                        char[] charArray2 = content.ToCharArray(0, len);
                        for (int i = 0; i < srcStr.Length; ++i)
                        {
                            // Only the key's first character is used, and an empty or null key
                            // throws here; with key "A" (65) the first character is shifted by
                            // 65^2 = 4225, modulo 65536.
                            int sKeyAdd = sKey.ToCharArray(0, 1)[0];
                            int add = (i + sKeyAdd);
                            charArray2[i] = unchecked((char)(charArray2[i] + add * add));

                            outPara += charArray2[i].ToString();
                        }
                    }

                    break;
                case "3":
                    {
                        char[] charArray3 = content.ToCharArray(0, len);

                        for (int i = 0; i < content.Length; ++i)
                        {
                            int sKeyAdd = sKey.ToCharArray(0, 1)[0];
                            int addSum = i + sKeyAdd;
                            // Level 3 adds 2*(i + key char) in a checked context, so a result
                            // above 65535 throws OverflowException instead of wrapping; "a" with
                            // key "A" becomes 97+130 = 227.
                            charArray3[i] = checked((char)(charArray3[i] + addSum + addSum));

                            outPara += charArray3[i].ToString();
                        }
                    }

                    break;
                default:
                    lastErrorMsg = "Error Unknown secLevel " + secLevel;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 按照自定义的规则对加密的字符串进行对字符串的解密操作
        /// </summary>
        /// <param name="srcStr">待解密的字符串</param>
        /// <param name="secLevel">解密的复杂度 1-3是，3是最复杂</param>
        /// <param name="outPara">返回解密后的字符串</param>
        public static bool DeSecStrBySelf(string srcStr, string secLevel, string sKey, out string outPara)
        {
            string content = srcStr;
            outPara = "";
            int len = content.Length;
            if (len == 0)
            {
                lastErrorMsg = "Error InParameters is 0 Length";
                return false;
            }
            switch (secLevel)
            {
                case "1":
                    //解密方式1
                    {
                        char[] charArray1 = content.ToCharArray(0, len);
                        for (int i = 0; i < srcStr.Length; ++i)
                        {
                            int add = (i + 1) * (i + 1);
                            // Subtracting with the same wraparound undoes level 1 exactly,
                            // including values that wrapped past 65535 when encoded.
                            charArray1[i] = unchecked((char)(charArray1[i] - add));

                            outPara += charArray1[i].ToString();
                        }
                    }

                    break;
                case "2":
                    {
                        char[] charArray2 = content.ToCharArray(0, len);
                        for (int i = 0; i < srcStr.Length; ++i)
                        {
                            int sKeyAdd = sKey.ToCharArray(0, 1)[0];
                            int add = (i + sKeyAdd);
                            charArray2[i] = unchecked((char)(charArray2[i] - add * add));

                            outPara += charArray2[i].ToString();
                        }
                    }

                    break;
                case "3":
                    {
                        char[] charArray3 = content.ToCharArray(0, len);
                        for (int i = 0; i < content.Length; ++i)
                        {
                            int sKeyAdd = sKey.ToCharArray(0, 1)[0];
                            int addSum = i + sKeyAdd;
                            // The checked subtraction throws OverflowException when the value
                            // would drop below zero, as happens for text not encoded by level 3
                            // with this key.
                            charArray3[i] = checked((char)(charArray3[i] - addSum - addSum));

                            outPara += charArray3[i].ToString();
                        }
                    }

                    break;
                default:
                    lastErrorMsg = "Error Unknown secLevel " + secLevel;
                    return false;
            }

            return true;
        }
    }
}
