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
            s_powsOf2 = new int[25];
            s_powsOf2[0] = 1;
            for (int num1 = 1; num1 < s_powsOf2.Length; num1 = checked(num1 + 1))
            {
                s_powsOf2[num1] = checked(s_powsOf2[num1 - 1] * 2);
            }
        }

        public static string Calculate(int start, int length)
        {
            if (start < 0)
            {
                throw new ArgumentException("start");
            }
            if (((length < 0) || ((length % 10) != 0)))
            {
                throw new ArgumentException("length");
            }
            StringBuilder builder1 = new StringBuilder();
            for (int num1 = start; num1 < checked(start + length); num1 = checked(num1 + 10))
            {
                double num2 = ((((4.0 * Sum(1, num1)) - (2.0 * Sum(4, num1))) - Sum(5, num1)) - Sum(6, num1));
                num2 = (num2 - checked((int)num2)) + 1.0;
                builder1.Append(ToHex(num2));
            }
            return builder1.ToString();
        }

        private static double Sum(int j, int pos)
        {
            double num2 = 0.0;
            int num1 = 0;
            while (num1 < pos)
            {
                double t1 = checked((((double)((8 * num1) + j))));
                num2 += PowMod(16.0, checked((pos - num1)), t1) / t1;
                num2 -= checked((int)num2);
                num1 = checked(num1 + 1);
            }
            while (true)
            {
                double num3 = checked((Math.Pow(16.0, (double)((pos - num1))) / (double)((8 * num1) + j)));
                if (num3 < 1E-17)
                {
                    break;
                }
                num2 += num3;
                num2 -= checked((int)num2);
                num1 = checked(num1 + 1);
            }
            return num2;
        }

        private static double PowMod(double x, double y, double m)
        {
            if (m == 1.0)
            {
                return 0.0;
            }
            int num1 = 0;
            while (num1 < s_powsOf2.Length)
            {
                if (s_powsOf2[num1] > y)
                {
                    break;
                }
                num1 = checked(num1 + 1);
            }
            double num2 = s_powsOf2[checked(num1 - 1)];
            double num3 = y;
            double num4 = 1.0;
            for (int num6 = 0; num6 < num1; num6 = checked(num6 + 1))
            {
                if (num3 >= num2)
                {
                    num4 = ((num4 * x) % m);
                    num3 -= num2;
                }
                num2 /= 2.0;
                if (num2 >= 1.0)
                {
                    num4 = ((num4 * num4) % m);
                }
            }
            return num4;
        }

        private static string ToHex(double d)
        {
            char[] chArray1 = new char[10];
            for (int num1 = 0; num1 < chArray1.Length; num1 = checked(num1 + 1))
            {
                d = 16.0 * (d - checked((int)d));
                chArray1[num1] = HEX[checked((int)d)];
            }
            return new string(chArray1);
        }
    }
}
