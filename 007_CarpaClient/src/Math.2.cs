/*
 * Rounding helpers, null-aware absolute value and lenient decimal parsing, plus a lowercase
 * toString extension for decimal; each method is stateless.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;

namespace CarpaClient
{
    public static class Math
    {
        public static decimal roundTo(decimal value, int digits)
        {
            return NumberUtils.Round(value, digits);
        }

        public static decimal roundTo(decimal? value, int digits)
        {
            // The argument must not be null, since reading Value on an empty nullable throws
            // InvalidOperationException.
            return NumberUtils.Round(value.Value, digits);
        }

        public static void _round(IHashObject data, string prop, int n)
        {
            // The stored value is converted to decimal, rounded and written back under the same
            // key, replacing its original type.
            data[prop] = roundTo(Convert.ToDecimal(data[prop]), n);
        }

        public static decimal? Abs(decimal? d)
        {
            if (!d.HasValue)
                return null;

            return (decimal?)System.Math.Abs(d.Value);
        }

        public static decimal ToDecimal(string value)
        {
            decimal result = 0;

            // Any string TryParse rejects, including null, yields 0 rather than an exception.
            if (!decimal.TryParse(value, out result))
            {
                return 0;
            }

            return result;
        }
    }

    public static class DecimalExt
    {
        public static string toString(this decimal value)
        {
            return value.ToString();
        }
    }
}
