/*
 * Static decimal helpers. Rounding is handed to Galbenia.Common.NumberUtils.Round, and _round uses
 * it to round a field of a hash object in place. Abs passes null through, and ToDecimal turns text
 * into a decimal without ever throwing.
 */
using System;

namespace CarpaClient
{
#pragma warning disable 1591
    public static class Math
    {

        public static decimal roundTo(decimal value, int digits)
        {
            return Galbenia.Common.NumberUtils.Round(value, digits);
        }

        public static decimal roundTo(decimal? value, int digits)
        {
            // A null value throws InvalidOperationException from .Value, so callers must check for
            // null first.
            return Galbenia.Common.NumberUtils.Round(value.Value, digits);
        }

        public static void _round(Carpa.Collections.IHashObject data, string prop, int n)
        {
            // The stored value can be any type Convert.ToDecimal accepts, and it is written back
            // under the same key as a rounded decimal.
            data[prop] = roundTo(Convert.ToDecimal(data[prop]), n);
        }

        public static decimal? Abs(decimal? d)
        {
            if (d == null)
                return null;
            return System.Math.Abs(d.Value);
        }

        public static decimal ToDecimal(string value)
        {
            decimal d;
            // Text that cannot be parsed, including null or empty text, gives 0 instead of an
            // exception; for example "abc" returns 0.
            if (!decimal.TryParse(value, out d))
                return 0;
            return d;
        }
    }
#pragma warning restore 1591
}
