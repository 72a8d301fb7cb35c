/*
 * Computes hexadecimal digits of pi starting at any position with the Bailey–Borwein–Plouffe
 * digit-extraction formula, without computing the digits before it. Calculate combines four Sum
 * series, each kept to its fractional part with the help of PowMod's modular exponentiation, and
 * ToHex turns each combined fraction into ten hex characters. The static constructor fills the
 * powers-of-two table that PowMod needs.
 */
using System;
using System.Text;

namespace DORLANIA.Common
{
    public static class Pi
    {
        public static int[] s_powsOf2;
        public static string HEX;

        static Pi()
        {
            HEX = "0123456789ABCDEF";
            // Holds 2^0 through 2^24, which lets PowMod handle exponents from 1 up to just under
            // 2^25.
            s_powsOf2 = new int[25];
            s_powsOf2[0] = 1;
            for (int i = 1; i < s_powsOf2.Length; i++)
            {
                s_powsOf2[i] = s_powsOf2[i - 1] * 2;
            }
        }

        public static string Calculate(int start, int length)
        {
            if (start < 0)
            {
                throw new ArgumentException("start");
            }
            if (length < 0 || length % 10 != 0)
            {
                throw new ArgumentException("length");
            }
            StringBuilder builder = new StringBuilder();
            // One pass per ten digits: start 0 and length 20 make passes at positions 0 and 10,
            // and position 0 yields the digits just after the hexadecimal point.
            for (int position = start; position < checked(start + length); position += 10)
            {
                double fraction = 4.0 * Sum(1, position) - 2.0 * Sum(4, position) - Sum(5, position) - Sum(6, position);
                // Drops the integer part and adds 1 so ToHex gets a positive value, e.g. -2.3
                // becomes 0.7, while 1.4 stays 1.4 and ToHex ignores its integer part.
                fraction = fraction - (int)fraction + 1.0;
                builder.Append(ToHex(fraction));
            }
            return builder.ToString();
        }

        private static double Sum(int j, int pos)
        {
            double sum = 0.0;
            int k = 0;
            // For k below pos the exponent is positive, so 16^(pos-k) is reduced modulo the
            // denominator to keep values small; later terms shrink sixteenfold and stop once below
            // 1e-17.
            while (k < pos)
            {
                double denominator = checked(8 * k + j);
                sum += PowMod(16.0, pos - k, denominator) / denominator;
                sum -= (int)sum;
                k++;
            }
            while (true)
            {
                double term = Math.Pow(16.0, pos - k) / checked(8 * k + j);
                if (term < 1E-17)
                {
                    break;
                }
                sum += term;
                sum -= (int)sum;
                k++;
            }
            return sum;
        }

        private static double PowMod(double x, double y, double m)
        {
            if (m == 1.0)
            {
                return 0.0;
            }
            int bits = 0;
            while (bits < s_powsOf2.Length)
            {
                if (s_powsOf2[bits] > y)
                {
                    break;
                }
                bits++;
            }
            // Exponent bits are taken from the highest power of two down, multiplying by x where a
            // bit is set and squaring between bits. Example PowMod(16, 5, 7): bits 3, power 4;
            // result goes 2, 4, 2, 4, and 16^5 mod 7 is 4.
            double power = s_powsOf2[bits - 1];
            double rest = y;
            double result = 1.0;
            for (int i = 0; i < bits; i++)
            {
                if (rest >= power)
                {
                    result = result * x % m;
                    rest -= power;
                }
                power /= 2.0;
                if (power >= 1.0)
                {
                    result = result * result % m;
                }
            }
            return result;
        }

        private static string ToHex(double d)
        {
            char[] digits = new char[10];
            for (int i = 0; i < digits.Length; i++)
            {
                // Each step shifts one hex digit of the fraction into the integer part, which
                // indexes HEX; d must not be negative.
                d = 16.0 * (d - (int)d);
                digits[i] = HEX[(int)d];
            }
            return new string(digits);
        }
    }
}
