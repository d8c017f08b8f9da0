using System;
using System.Globalization;
using System.Text;
using Galbenia.Web.UI.Report;

namespace Galbenia.Common
{
    public static class NumberUtils
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿", "万亿" };

        /// <summary>
        /// Rounds half away from zero: 1.235 to 2 digits is 1.24, 1.2345 is 1.23.
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            return Math.Round(value, Math.Max(0, Math.Min(28, digits)), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The number with at least minDigits and at most maxDigits decimals (rounded half away
        /// from zero, trailing zeros beyond minDigits dropped): 12.0000 with 0..4 is "12",
        /// 1.5 with 2..2 is "1.50". Empty for no value.
        /// </summary>
        public static string Format(object value, int minDigits, int maxDigits)
        {
            if (value == null || value is DBNull || (value is string && ((string)value).Length == 0)) return String.Empty;
            decimal number = Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), maxDigits);
            string format = "0." + new string('0', Math.Max(0, minDigits)) + new string('#', Math.Max(0, maxDigits - Math.Max(0, minDigits)));
            return number.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// As Format, with the thousands grouped ("1,234.50") when groupDigits; a zero gives an
        /// empty text unless showZero (the finance pages write their own "0.00" for it).
        /// </summary>
        public static string Format(object value, int minDigits, int maxDigits, bool groupDigits, bool showZero = true)
        {
            string text = Format(value, minDigits, maxDigits);
            if (text.Length == 0) return text;
            decimal number = decimal.Parse(text, CultureInfo.InvariantCulture);
            if (number == 0 && !showZero) return String.Empty;
            if (!groupDigits) return text;
            int point = text.IndexOf('.');
            string digits = point < 0 ? String.Empty : text.Substring(point + 1);
            return number.ToString("#,0." + new string('0', digits.Length), CultureInfo.InvariantCulture).TrimEnd('.');
        }

        /// <summary>
        /// The number in Chinese capitals: as money (壹佰元零伍分, 元整 when whole) or as a plain
        /// number (壹佰点零伍). Empty for no value.
        /// </summary>
        public static string GetUpperCase(object value, int decimalDigits, NumberUpperCaseKind kind)
        {
            if (value == null || value is DBNull || (value is string && ((string)value).Length == 0)) return String.Empty;
            decimal number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder();
            if (number < 0)
            {
                sb.Append("负");
                number = -number;
            }
            if (kind == NumberUpperCaseKind.Money)
            {
                number = Round(number, 2);
                decimal whole = Math.Floor(number);
                int cents = (int)((number - whole) * 100);
                if (whole > 0) sb.Append(IntegerToUpper(whole)).Append('元');
                if (cents == 0)
                {
                    sb.Append(whole > 0 ? "整" : "零元整");
                }
                else
                {
                    int jiao = cents / 10, fen = cents % 10;
                    if (jiao > 0) sb.Append(Digits[jiao]).Append('角');
                    else if (whole > 0) sb.Append('零');
                    if (fen > 0) sb.Append(Digits[fen]).Append('分');
                }
                return sb.ToString();
            }
            number = Round(number, decimalDigits);
            decimal integer = Math.Floor(number);
            sb.Append(integer > 0 ? IntegerToUpper(integer) : "零");
            string fraction = (number - integer).ToString(CultureInfo.InvariantCulture);
            int point = fraction.IndexOf('.');
            if (point >= 0)
            {
                string decimals = fraction.Substring(point + 1).TrimEnd('0');
                if (decimals.Length > 0)
                {
                    sb.Append('点');
                    foreach (char c in decimals) sb.Append(Digits[c - '0']);
                }
            }
            return sb.ToString();
        }

        private static string IntegerToUpper(decimal value)
        {
            string digits = value.ToString("0", CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder();
            bool pendingZero = false;
            int length = digits.Length;
            for (int i = 0; i < length; i++)
            {
                int d = digits[i] - '0';
                int pos = length - 1 - i;
                if (d == 0)
                {
                    pendingZero = sb.Length > 0;
                }
                else
                {
                    if (pendingZero) sb.Append('零');
                    pendingZero = false;
                    sb.Append(Digits[d]).Append(Units[pos % 4]);
                }
                if (pos % 4 == 0 && pos > 0)
                {
                    int sectionStart = Math.Max(0, i - 3);
                    if (digits.Substring(sectionStart, i - sectionStart + 1).Trim('0').Length > 0)
                    {
                        sb.Append(Sections[Math.Min(pos / 4, Sections.Length - 1)]);
                    }
                }
            }
            return sb.ToString();
        }
    }
}
