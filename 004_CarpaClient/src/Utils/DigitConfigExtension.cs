using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CarpaServer.Buy.Proxy;
using CarpaServer.Repair.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Base;
using CarpaClient.Common;


namespace CarpaClient.Utils {
    /// <summary>
    /// Rounding helpers that apply the configured precision for each kind of number; each nullable
    /// overload returns null for null.
    /// </summary>
    public static class DigitConfigExtension {
        /// <summary>
        /// The value rounded to the given number of decimals (as CarpaClient.Math.roundTo).
        /// </summary>
        public static decimal roundTo(this decimal v, int digits) {
            return Galbenia.Common.NumberUtils.Round(v, digits);
        }

        public static decimal ToQty(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Qty);
        }

        public static decimal? ToQty(this decimal? v) {
            if (!v.HasValue) return null;
            return ToQty(v.Value);
        }

        public static decimal ToPrice(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Price);
        }

        public static decimal? ToPrice(this decimal? v) {
            if (!v.HasValue) return null;
            return ToPrice(v.Value);
        }

        public static decimal ToTotal(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Total);
        }

        public static decimal? ToTotal(this decimal? v) {
            if (!v.HasValue) return null;
            return ToTotal(v.Value);
        }

        public static decimal ToDiscount(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Discount);
        }

        public static decimal? ToDiscount(this decimal? v) {
            if (!v.HasValue) return null;
            return ToDiscount(v.Value);
        }

        public static decimal ToTax(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Tax);
        }

        public static decimal? ToTax(this decimal? v) {
            if (!v.HasValue) return null;
            return ToTax(v.Value);
        }

        public static decimal ToExchangeRate(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.ExchangeRate);
        }

        public static decimal? ToExchangeRate(this decimal? v) {
            if (!v.HasValue) return null;
            return ToExchangeRate(v.Value);
        }

        public static decimal ToPercentage(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.Percentage);
        }

        public static decimal? ToPercentage(this decimal? v) {
            if (!v.HasValue) return null;
            return ToPercentage(v.Value);
        }

        public static decimal ToTranslateRate(this decimal v) {
            return DigitConfig.FormattingData(v, DigitType.TranslateRate);
        }

        public static decimal? ToTranslateRate(this decimal? v) {
            if (!v.HasValue) return null;
            return ToTranslateRate(v.Value);
        }


        /// <summary>
        /// Show type 0 drops trailing zeros, so 12.50 shows as 12.5 and 3.00 as 3; any other type
        /// pads to the configured digits with the N format, which also adds group separators.
        /// </summary>
        public static string ToQtyDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.Qty) == 0) return TrimEnd(ToQty(v).ToString());
            return ToQty(v).ToString(GetDisplayFormatter(DigitType.Qty));
        }

        public static string ToPriceDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.Price) == 0) return TrimEnd(ToPrice(v).ToString());
            return ToPrice(v).ToString(GetDisplayFormatter(DigitType.Price));
        }

        public static string ToTotalDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.Total) == 0) return TrimEnd(ToTotal(v).ToString());
            return ToTotal(v).ToString(GetDisplayFormatter(DigitType.Total));
        }

        public static string ToDiscountDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.Discount) == 0) return TrimEnd(ToDiscount(v).ToString());
            return ToDiscount(v).ToString(GetDisplayFormatter(DigitType.Discount));
        }

        public static string ToTaxDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.Tax) == 0) return TrimEnd(ToTax(v).ToString());
            return ToTax(v).ToString(GetDisplayFormatter(DigitType.Tax));
        }

        public static string ToExchangeRateDisplay(this decimal v) {
            if (DigitConfig.GetShowType(DigitType.ExchangeRate) == 0) return TrimEnd(ToExchangeRate(v).ToString());
            return ToExchangeRate(v).ToString(GetDisplayFormatter(DigitType.ExchangeRate));
        }


        private static string GetDisplayFormatter(DigitType type) {
            // The digit count comes straight from the config, for example 2 gives "N2", so 1234.5
            // shows as "1,234.50".
            return "N" + DigitConfig.GetRountDigit(type);
        }

        private static string TrimEnd(string v) {
            if (string.IsNullOrEmpty(v)) return v;
            // Without a decimal point the zeros are part of the integer, so 100 must stay
            // untrimmed.
            if (v.IndexOf('.') == -1) return v;

            // Only a string with a point gets here, so only fraction zeros are cut; "5.000"
            // becomes "5." and the point is then dropped.
            v = v.TrimEnd('0');
            // An empty result or one that still ends in a digit is returned as it is.
            if (string.IsNullOrEmpty(v) || v[v.Length - 1] != '.') return v;
            return v.Remove(v.Length - 1);
        }
    }
}
