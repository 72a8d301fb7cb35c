/*
 * Produces random strings by filling a byte buffer from the platform cryptographic random
 * generator and mapping each byte onto one character of an alphabet. The alphabet and length are
 * static settings shared by all callers. Reset restores uppercase letters plus digits and a length
 * of 10.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace  DORLANIA.Security
{
    public static class GetRadomData
    {
        private const string ALPHA = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string NUMERIC = "0123456789";
        
        private static int m_KeyLength = 10;
        private static string m_Key = ALPHA + NUMERIC;

        public static void Reset()
        {
            m_KeyLength = 10;
            m_Key = ALPHA + NUMERIC;
        }

        public static int Current_KeyLength
        {
            get { return m_KeyLength; }
            set { m_KeyLength = value; }
        }

        public static string Current_Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        public static String GetRandomNumber()
        {
            string strKey = m_Key;
            int intKeyLength = m_KeyLength;
            string strNewKey = "";
            int intCharPos = 0;
            // A length of 0 returns an empty string; a negative length throws when this buffer is
            // allocated.
            byte[] buffer = new byte[intKeyLength];
            int ln = strKey.Length;
            System.Security.Cryptography.RandomNumberGenerator oRandom = System.Security.Cryptography.RandomNumberGenerator.Create(); oRandom.GetBytes(buffer);
            for (int i = 0; i < intKeyLength; i++)
            {
                intCharPos = buffer[i];
                // With the default 36-character alphabet, byte 200 gives 200 % 36 = 20, which
                // selects "U". An empty alphabet makes this a division by zero.
                intCharPos %= ln;//control num by strKey 's lengh.           
                strNewKey += strKey.Substring(intCharPos, 1);
            }
            return strNewKey;
        }


    }//end of class
}//end of namespace
