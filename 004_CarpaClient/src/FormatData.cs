using System;
using System.Globalization;
using Carpa.Collections;

namespace CarpaClient
{
	/// <summary>
	/// 数据格式化：金额、数量、单价等按用户的精度(DitDefInfo)舍入，文本、对象与数字、日期之间的转换
	/// (ObjTo* also as extensions of any value, as pages call them: value.ObjToString())
	/// </summary>
	public static class FormatData
	{
		#region 按精度舍入
		public static decimal FormatTotal(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Total);
		}

		public static decimal FormatQty(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Qty);
		}

		public static decimal FormatPrice(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Price);
		}

		// The same three on a decimal, as the fold bills call them (qty.FormatQty()).
		public static decimal FormatTotal(this decimal value)
		{
			return FormatTotal((decimal?)value);
		}

		public static decimal FormatQty(this decimal value)
		{
			return FormatQty((decimal?)value);
		}

		public static decimal FormatPrice(this decimal value)
		{
			return FormatPrice((decimal?)value);
		}

		/// <summary>去掉小数末尾的 0 的文本：12.50 为 "12.5"，3.00 为 "3"</summary>
		public static string TrimEndZero(this decimal value)
		{
			string text = value.ToString(CultureInfo.InvariantCulture);
			return text.Contains(".") ? text.TrimEnd('0').TrimEnd('.') : text;
		}

		public static decimal FormatDiscount(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Discount);
		}

		// The discount as the retail pages name it (a factor such as 0.85 for 85%): the discount precision.
		public static decimal FormatDiscountPer(decimal? value)
		{
			return FormatDiscount(value);
		}

		public static decimal FormatTax(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Tax);
		}

		public static decimal FormatCentRate(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.Percentage);
		}

		public static decimal FormatUnitRate(decimal? value)
		{
			return DigitConfig.FormattingData(value ?? 0, DigitType.TranslateRate);
		}
		#endregion

		#region 数字转文本
		public static string TotalToString(decimal value)
		{
			return DigitConfig.FormaDigit(value, DigitType.Total);
		}

		public static string QtyToString(this decimal value)
		{
			return DigitConfig.FormaDigit(value, DigitType.Qty);
		}

		public static string PriceToString(this decimal value)
		{
			return DigitConfig.FormaDigit(value, DigitType.Price);
		}

		/// <summary>
		/// 金额文本(按金额精度)
		/// </summary>
		public static string DecimalToString(decimal value)
		{
			return TotalToString(value);
		}
		#endregion

		#region 文本、对象转数字
		public static decimal StringToDecimal(this string text, decimal defaultValue = 0)
		{
			decimal value;
			if (text == null || !decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
			{
				return defaultValue;
			}
			return value;
		}

		public static decimal StringToTotal(this string text, decimal defaultValue = 0)
		{
			return FormatTotal(StringToDecimal(text, defaultValue));
		}

		public static decimal StringToQty(this string text, decimal defaultValue = 0)
		{
			return FormatQty(StringToDecimal(text, defaultValue));
		}

		public static decimal StringToPrice(this string text, decimal defaultValue = 0)
		{
			return FormatPrice(StringToDecimal(text, defaultValue));
		}

		public static decimal StringToUnitRate(string text, decimal defaultValue = 0)
		{
			return FormatUnitRate(StringToDecimal(text, defaultValue));
		}

		/// <summary>
		/// null、空文本或非数字为 0
		/// </summary>
		public static decimal ObjToDecimal(this object value)
		{
			if (value == null || value is DBNull) return 0;
			if (value is decimal) return (decimal)value;
			return StringToDecimal(Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// 整数文本；null、空文本或非整数为 defaultValue
		/// </summary>
		public static int StringToInt32(this string text, int defaultValue = 0)
		{
			int value;
			if (text == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// 对象转整数：数字取其整数值(超出范围为 defaultValue)，其余按文本转换；null 为 defaultValue
		/// </summary>
		public static int ObjToInt32(this object value, int defaultValue = 0)
		{
			if (value == null || value is DBNull) return defaultValue;
			if (value is int) return (int)value;
			if (value is IConvertible && !(value is string) && !(value is bool))
			{
				decimal number;
				try { number = Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
				catch (FormatException) { return defaultValue; }
				catch (InvalidCastException) { return defaultValue; }
				catch (OverflowException) { return defaultValue; }
				return number >= int.MinValue && number <= int.MaxValue ? (int)number : defaultValue;
			}
			return StringToInt32(Convert.ToString(value, CultureInfo.InvariantCulture), defaultValue);
		}

		public static int ToInt32(this object value, int defaultValue = 0)
		{
			return ObjToInt32(value, defaultValue);
		}

		public static string ObjToString(this object value)
		{
			return value == null ? string.Empty : value.ToString();
		}
		#endregion

		#region 日期
		/// <summary>
		/// 日期文本 yyyy-MM-dd
		/// </summary>
		public static string DateTimeToDate(DateTime date)
		{
			return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// 日期文本(含时间的去掉时间)为 yyyy-MM-dd；不是日期时为 defaultValue
		/// </summary>
		public static string StringToDate(this string text, string defaultValue = "")
		{
			DateTime date;
			if (string.IsNullOrEmpty(text) || !DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				return defaultValue;
			}
			return DateTimeToDate(date);
		}
		#endregion

		/// <summary>
		/// 行数据中 key 的值；行为 null 或没有该值时为 defaultValue
		/// </summary>
		public static T GetHashObject<T>(this IHashObject row, string key, T defaultValue = default(T))
		{
			if (row == null) return defaultValue;
			return row.GetValue<T>(key, defaultValue);
		}

		/// <summary>
		/// 记录的副本：同样的键和值，改副本不改原记录(如缓存中的基本信息行)；null 时为 null
		/// </summary>
		public static IHashObject ConvertHashObject(IHashObject row)
		{
			if (row == null) return null;
			IHashObject copy = new HashObject();
			row.CopyTo(copy);
			return copy;
		}
	}
}
