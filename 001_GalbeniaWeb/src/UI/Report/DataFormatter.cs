/*
 * Report cell formatters that share one contract. Format turns a raw value into what is shown or
 * exported, and GetCustomFormat can also supply a number-format pattern, which defaults to null.
 * The subclasses replace text, render dates, produce upper-case amounts through NumberUtils, round
 * numbers and build matching patterns, or map option keys to display text. Most of them use
 * GetIsEmpty first, so null, DBNull and empty strings all become an empty string.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI.Report
{
    /// <summary>
    /// 数据格式化基类
    /// </summary>
    internal abstract class DataFormatter : IDataFormatter
    {
        public abstract object Format(object value);

        public virtual string GetCustomFormat(object value)
        {
            return null;
        }

        /// <summary>
        /// 获取数据是否为空
        /// </summary>
        internal static bool GetIsEmpty(object value)
        {
            // A whitespace-only string counts as non-empty. Any non-string value other than null
            // or DBNull is never empty, so zero or a default DateTime is still formatted.
            return (value == null || value == DBNull.Value || (value.GetType() == typeof(string) && string.IsNullOrEmpty(value as string)));
        }
    }

    /// <summary>
    /// 替换显示文本格式化
    /// </summary>
    internal class ReplaceTextFormatter : DataFormatter
    {
        private string replaceText;

        public ReplaceTextFormatter(string replaceText)
        {
            this.replaceText = replaceText;
        }

        public override object Format(object value)
        {
            // The value is ignored entirely, so every cell, empty ones included, shows the same
            // text.
            return this.replaceText;
        }
    }

    /// <summary>
    /// 日期时间格式化
    /// </summary>
    internal class DateTimeFormatter : DataFormatter
    {
        private bool isDate;

        public DateTimeFormatter(bool isDate)
        {
            this.isDate = isDate;
        }

        public override object Format(object value)
        {
            if (GetIsEmpty(value))
            {
                return string.Empty;
            }

            // 直接返回字符串，用于导出自定义模版
            if (value.GetType() == typeof(string))
            {
                return value;
            }

            DateTime date = Convert.ToDateTime(value);
            // Convert.ToDateTime throws for values it cannot convert. When isDate is set the
            // pattern is date only; otherwise it adds the time of day in 24-hour form.
            return date.ToString(this.isDate ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
        }
    }

    /// <summary>
    /// 数字转大写金额
    /// </summary>
    internal class NumberUpperCaseFormatter : DataFormatter
    {
        private int decimalDigits;
        private NumberUpperCaseKind upperCaseKind;

        public NumberUpperCaseFormatter(int decimalDigits, NumberUpperCaseKind upperCaseKind)
        {
            this.decimalDigits = decimalDigits;
            this.upperCaseKind = upperCaseKind;
        }

        public override object Format(object value)
        {
            // The value goes to NumberUtils without the empty check that the other formatters
            // make.
            return NumberUtils.GetUpperCase(value, this.decimalDigits, this.upperCaseKind);
        }
    }

    /// <summary>
    /// 数字格式化
    /// </summary>
    internal class NumberFormatter : DataFormatter
    {
        private int decimalDigits;
        /// <summary>
        /// Used only when decimalDigits is not positive; it caps the digits instead of fixing them.
        /// </summary>
        private int decimalScale;
        private bool displayThousandSeperator;
        private bool isPercent;

        public NumberFormatter(int decimalDigits, int decimalScale, bool displayThousandSeperator, bool isPercent)
        {
            this.decimalDigits = decimalDigits;
            this.decimalScale = decimalScale;
            this.displayThousandSeperator = displayThousandSeperator;
            this.isPercent = isPercent;
        }

        public override object Format(object value)
        {
            if (GetIsEmpty(value))
            {
                return string.Empty;
            }

            // 直接返回字符串，用于导出自定义模版
            if (value.GetType() == typeof(string))
            {
                return value;
            }

            // Zero skips rounding. With decimalDigits 2, the value 3.14159 formats as "3.14" and
            // is parsed back to 3.14. With decimalScale 3, the value 2.50 becomes 2.5.
            decimal v = Convert.ToDecimal(value);
            if (v != 0)
            {
                string format = null;                   // 自动精度，模糊格式化
                if (this.decimalDigits > 0)
                {
                    format = "0." + new string('0', this.decimalDigits);
                }
                else if (this.decimalScale > 0)
                {
                    format = "0." + new string('#', this.decimalScale);
                }
                if (format != null)
                {
                    // 用四舍五入的方式进行格式化处理
                    v = decimal.Parse(v.ToString(format));
                }
            }
            if (this.isPercent)
            {
                // Percent values are stored divided by 100, so 12.5 becomes 0.125. The "%" pattern
                // from GetCustomFormat multiplies by 100 again when the value is displayed.
                v = v / 100.0m;
            }
            return v;
        }

        public override string GetCustomFormat(object value)
        {
            // Only decimals get a pattern, which is what Format returns for non-empty, non-string
            // input. Strings and empty results get null.
            if (value == null || value.GetType() != typeof(decimal))
            {
                return null;
            }

            decimal v = (decimal)value;
            string format = null;
            if (v != 0)
            {
                // With the thousands separator and decimalDigits 2, the pattern is "0,0.00". On
                // the decimalScale path, values without a non-zero fraction keep a null pattern.
                string prefixFormat = this.displayThousandSeperator ? "0,0." : "0.";        // 显示千分位
                if (this.decimalDigits > 0)             // 指定精度，精确格式化
                {
                    format = prefixFormat + new string('0', this.decimalDigits);
                }
                else if (this.decimalScale > 0)         // 自动精度，模糊格式化
                {
                    if (this.HasDecimal(v))
                    {
                        format = prefixFormat + new string('#', this.decimalScale);
                    }
                }
            }
            else
            {
                format = "0";
            }

            // 格式化为百分比
            if (this.isPercent)
            {
                // For a percent, zero gives "0%", and a null pattern becomes "#%".
                if (format == null)
                {
                    format = "#";
                }
                format += "%";
            }

            return format;
        }

        /// <summary>
        /// 判断小数点后是否有非0的数字
        /// </summary>
        private bool HasDecimal(decimal d)
        {
            if (this.isPercent)
            {
                // The value is scaled back by 100 so the check sees the displayed figure: 0.125
                // gives 12.500, which is true, while 0.12 gives 12.00, which is false.
                d = d * 100.0m;
            }
            string s = d.ToString();
            int index = s.IndexOf('.');
            int len = s.Length;
            if (index < 0 || index == len - 1)          // 找不到小数点，或小数点是最后一位数
            {
                return false;
            }
            // Decimal text can keep trailing zeros, as in 12.00, so each digit after the point is
            // checked instead of only testing whether a point exists.
            for (int i = index + 1; i < len; i++)
            {
                if (s[i] != '0')
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 下拉框选项格式化（根据value值显示text）
    /// </summary>
    internal class DropDownFormatter : DataFormatter
    {
        private IHashObject itemData;

        public DropDownFormatter(IHashObject itemData)
        {
            this.itemData = itemData;
        }

        public override object Format(object value)
        {
            // 调整值在字典中不存在的情况
            if (GetIsEmpty(value))
            {
                return string.Empty;
            }

            string key = value.ToString();
            // The key is value.ToString(), so the number 3 matches the key "3". An unknown key or
            // a null dictionary yields an empty string, and a found entry is cast to string.
            return (this.itemData != null && this.itemData.ContainsKey(key)) ? (string)this.itemData[key] : string.Empty;
        }
    }
}
