/*
 * Provides static helpers that hash bytes with MD5 into a string of decimal digits and check
 * strings against ranges of character codes. Each method works on its own. Every check returns
 * false for null or empty input and otherwise inspects each character in turn.
 */
using System;

using Microsoft.Win32;
namespace DORLANIA.SAPLib
{
    public sealed class OldSapLibMethod
    {
        public OldSapLibMethod()
        {
        }


        static public string Encrypt(byte[] inPara)
        {
            String retStr = "";
            // Empty or null input throws instead of being hashed.
            if (inPara == null || inPara.Length == 0) throw (new Exception("Not Valid Input"));

            System.Security.Cryptography.MD5CryptoServiceProvider md5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] outMD5hash = md5CryptoServiceProvider.ComputeHash(inPara);
            // Each hash byte is appended as unpadded decimal with no separator, so bytes 7 and 200
            // give "7200" and the result is 16 to 48 characters long.
            for (int intCount = 0; intCount < outMD5hash.Length; intCount++)
                retStr += outMD5hash[intCount].ToString();
            return retStr;
        }



        static public bool checkUserName(string strIn)
        {
            if (strIn == null || strIn.Length == 0)
                return (false);
            foreach (char Char in strIn)
            {
                // Rejects ASCII punctuation in codes 33–47, 58–64, 91–96 and 123–127. Letters,
                // digits, space and any non-ASCII character pass, so "a_b" fails on code 95 while
                // "é" passes.
                for (int Count = 58; Count <= 64; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 33; Count <= 47; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 91; Count <= 96; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 123; Count <= 127; Count++)
                    if (Char == Count)
                        return (false);
            }
            return (true);
        }


        static public bool checkPwd(string strIn)
        {
            if (strIn == null || strIn.Length == 0)
                return (false);
            foreach (char Char in strIn)
            {
                // Accepts only ASCII A–Z, a–z and 0–9. Space, punctuation and non-ASCII characters
                // all fail.
                if (Char >= 65 && Char <= 90)
                    continue;
                else if (Char >= 97 && Char <= 122)
                    continue;
                else if (Char <= 57 && Char >= 48)
                    continue;
                else
                    return (false);
            }
            return (true);
        }


        /// <summary>
        /// Runs the same range checks as checkUserName, so both return the same result for any
        /// input.
        /// </summary>
        static public bool checkAllInvalidInput(string strIn)
        {
            if (strIn == null || strIn.Length == 0)
                return (false);
            foreach (char Char in strIn)
            {
                for (int Count = 58; Count <= 64; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 33; Count <= 47; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 91; Count <= 96; Count++)
                    if (Char == Count)
                        return (false);
                for (int Count = 123; Count <= 127; Count++)
                    if (Char == Count)
                        return (false);
            }
            return (true);



        }

        static public bool checkCharOnlyForNumber(string strIn)
        {
            if (strIn == null || strIn.Length == 0)
                return (false);
            foreach (char Char in strIn)
            {
                // Digits and '.' (46) pass with no limit on the number of dots, so "1.2.3" and "."
                // both return true.
                if (Char <= 57 && Char >= 48)
                    continue;
                else if (Char != 46)
                    return (false);
            }
            return (true);
        }



        static public bool checkSmallInvalidInput(string strIn)
        {
            if (strIn == null || strIn.Length == 0)
                return (false);
            foreach (char Char in strIn)
            {
                // Rejects double quote (34), single quote (39) and backslash (92). Every other
                // character passes.
                if (Char.Equals((char)34))
                    return (false);
                else if (Char.Equals((char)39))
                    return (false);
                else if (Char.Equals((char)92))
                    return (false);

            }
            return (true);
        }
    }
}
