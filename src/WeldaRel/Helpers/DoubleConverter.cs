using System;
using System.Numerics;

namespace WeldaRel.Helpers
{
    /// <summary>
    /// Writes the exact decimal value of a binary double, with '.' whatever the culture and no
    /// exponent.
    /// </summary>
    public static class DoubleConverter
    {
        public static string ToExactString(double value)
        {
            if (Double.IsNaN(value))
                return "NaN";
            if (Double.IsInfinity(value))
                return value > 0 ? "Infinity" : "-Infinity";

            long bits = BitConverter.DoubleToInt64Bits(value);
            bool negative = bits < 0;
            int exponent = (int)((bits >> 52) & 0x7FF);
            long mantissa = bits & 0xFFFFFFFFFFFFFL;

            // Subnormals have no implicit leading bit and the exponent of the smallest normal.
            if (exponent == 0)
                exponent++;
            else
                mantissa |= 1L << 52;
            exponent -= 1075;

            if (mantissa == 0)
                return "0";

            while ((mantissa & 1) == 0)
            {
                mantissa >>= 1;
                exponent++;
            }

            string digits;
            if (exponent >= 0)
            {
                digits = (new BigInteger(mantissa) << exponent).ToString();
            }
            else
            {
                // m / 2^k is m * 5^k / 10^k: k decimal places.
                int places = -exponent;
                digits = (new BigInteger(mantissa) * BigInteger.Pow(5, places)).ToString();
                if (digits.Length <= places)
                    digits = new string('0', places - digits.Length + 1) + digits;
                digits = digits.Insert(digits.Length - places, ".");
            }

            return negative ? "-" + digits : digits;
        }
    }
}
