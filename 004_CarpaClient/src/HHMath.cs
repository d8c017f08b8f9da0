/*
 * Small numeric helpers: rounding through NumberUtils.Round, rounding a value stored in a hash
 * object in place, absolute value that keeps null as null, and lenient parsing of text into a
 * decimal.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;

namespace CarpaClient
{
    public static class HHMath
    {
        public static decimal roundTo(decimal value, int digits)
        {
            return NumberUtils.Round(value, digits);
        }

        /// <summary>
        /// Requires a value: a null argument makes value.Value throw InvalidOperationException.
        /// </summary>
        public static decimal roundTo(decimal? value, int digits)
        {
            return NumberUtils.Round(value.Value, digits);
        }

        public static void _round(IHashObject data, string prop, int n)
        {
            data[prop] = HHMath.roundTo(Convert.ToDecimal(data[prop]), n);
        }

        public static decimal? Abs(decimal? d)
        {
            if (d == null)
                return null;
            return Math.Abs(d.Value);
        }

        /// <summary>
        /// Any text that TryParse rejects, including null or "12abc", yields 0 instead of an
        /// exception.
        /// </summary>
        public static decimal ToDecimal(string value)
        {
            decimal ret;
            if (!decimal.TryParse(value,out ret))
                return 0m;
            return ret;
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
