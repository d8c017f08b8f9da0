using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient
{
    public static class Math
    {
        /// <summary>
        /// Returns value rounded to the specified number of decimal places.
        /// </summary>
        /// <param name="value">
        /// A decimal number to be rounded. 
        /// </param>
        /// <param name="digits">
        /// The number of decimal places in the return value. 
        /// </param>
        /// <returns>
        /// The number nearest to value that contains a number of 
        /// fraction digits equal to digits. 
        /// </returns>
        public static decimal roundTo(decimal value, int digits)
        {
            return Galbenia.Common.NumberUtils.Round(value, digits);
        }

        /// <summary>
        /// A null value cast to decimal throws InvalidOperationException instead of rounding;
        /// callers must pass a value.
        /// </summary>
        public static decimal roundTo(decimal? value, int digits)
        {
            return Galbenia.Common.NumberUtils.Round((decimal)value, digits);
        }

        ///<summary>
        ///_round函数添加
        /// </summary>
        /// <param name="data">需要修改的行数据</param>
        /// <param name="prop">需要修改的字段</param>
        /// <param name="n">修改的位数</param>
        public static void _round(IHashObject data, string prop, int n)
        {
            // Overwrites the field in place with the rounded decimal, so the row's stored type
            // becomes decimal whatever it was before.
            data[prop] = roundTo(Convert.ToDecimal(data[prop]), n);
        }

        /// <summary>
        /// Keeps null as null rather than mapping it to zero, so an empty amount stays empty.
        /// </summary>
        internal static decimal? Abs(decimal? d)
        {
            if (d == null) return null;
            return System.Math.Abs((decimal)d);
        }

        /// <summary>
        /// The absolute value of an amount that is there, as System.Math gives it.
        /// </summary>
        public static decimal Abs(decimal d)
        {
            return System.Math.Abs(d);
        }

        /// <summary>
        /// The absolute value of a double (a difference tested against a small epsilon), as
        /// System.Math gives it.
        /// </summary>
        public static double Abs(double d)
        {
            return System.Math.Abs(d);
        }

        /// <summary>
        /// Any text that does not parse, including null or empty, yields 0 rather than an
        /// exception.
        /// </summary>
        public static decimal ToDecimal(string value)
        {
            decimal tmpValue = 0;
            if (!decimal.TryParse(value, out tmpValue))
            {
                return 0;
            }
            return tmpValue;
        }


    }



}
