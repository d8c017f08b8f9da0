/*
 * Rounds and formats numbers by category using digit settings that arrive through the client
 * cache. SetData stores the cached IHashObject in a static field, so every static method reads
 * whatever table the last consumer instance received, and that field is null until SetData has
 * run. GetRountDigit and GetShowType look up, per DigitType, the number of decimal places (10 when
 * the key is absent) and the display mode (0 when absent). FormatRounded combines the two values,
 * first rounding and then formatting.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient
{
	/// <summary>
	/// 数字精度配置(客户端缓存)
	/// </summary>
	public class DigitConfig : IClientCacheConsumer
	{
		public const string CacheName = "digitconfig";

		/// <summary>
		/// Shared by all instances and by the static helpers, and null until the first SetData
		/// call.
		/// </summary>
		private static IHashObject digitConfig;

		public void SetData(object value)
		{
			if (!(value is IHashObject))
			{
				// A null value also lands here, because the is test is false for null.
				throw new System.Exception("不可预期的缓存值");
			}
			digitConfig = (IHashObject)value;
		}

		/// <summary>
		/// 按精度舍入
		/// </summary>
		public static decimal FormattingData(decimal data, DigitType digitType)
		{
			int roundDigit = GetRountDigit(digitType);
			return Math.roundTo(data, roundDigit);
		}

		/// <summary>
		/// 按精度和显示方式格式化
		/// </summary>
		public static string FormaDigit(decimal data, DigitType digitType)
		{
			// Zero returns "0" without consulting the cached settings, so it never shows as "0.00"
			// even in fixed mode.
			if (data == 0)
			{
				return "0";
			}
			return FormatRounded(data, digitType);
		}

		/// <summary>
		/// 按精度和显示方式格式化
		/// </summary>
		public static string FormaDigit(double data, DigitType digitType)
		{
			// The double is converted to decimal before formatting, and this conversion throws for
			// NaN, infinities and values outside the decimal range.
			return FormatRounded((decimal)data, digitType);
		}

		private static string FormatRounded(decimal data, DigitType digitType)
		{
			int roundDigit = GetRountDigit(digitType);
			int showType = GetShowType(digitType);
			decimal rounded = Math.roundTo(data, roundDigit);
			// Show type 0 trims trailing zeros: with roundDigit 2 the pattern is "#0.##", so 3.10
			// prints "3.1". Any other show type uses "f2" and prints "3.10". With roundDigit 0 the
			// pattern is "#0." and prints the integer.
			if (showType == 0)
			{
				string pattern = string.Empty;
				for (int i = 0; i < roundDigit; i++)
				{
					pattern += "#";
				}
				return rounded.ToString("#0." + pattern);
			}
			return rounded.ToString("f" + roundDigit);
		}

		/// <summary>
		/// 取得舍入位数
		/// </summary>
		public static int GetRountDigit(DigitType digitType)
		{
			switch (digitType)
			{
				case DigitType.Qty:
					// A category with no cached entry rounds to 10 places.
					return digitConfig.GetValue<int>("qty", 10);
				case DigitType.Discount:
					return digitConfig.GetValue<int>("discount", 10);
				case DigitType.ExchangeRate:
					return digitConfig.GetValue<int>("exchangerate", 10);
				case DigitType.Percentage:
					return digitConfig.GetValue<int>("percentage", 10);
				case DigitType.Price:
					return digitConfig.GetValue<int>("price", 10);
				case DigitType.Tax:
					return digitConfig.GetValue<int>("tax", 10);
				case DigitType.Total:
					return digitConfig.GetValue<int>("total", 10);
				case DigitType.TranslateRate:
					return digitConfig.GetValue<int>("translaterate", 10);
				default:
					// Types not listed here round to 0 places.
					return 0;
			}
		}

		/// <summary>
		/// 取得显示方式
		/// </summary>
		public static int GetShowType(DigitType digitType)
		{
			switch (digitType)
			{
				case DigitType.Qty:
					return digitConfig.GetValue<int>("numberformatqty", 0);
				case DigitType.Discount:
					return digitConfig.GetValue<int>("numberformatdiscount", 0);
				case DigitType.ExchangeRate:
					return digitConfig.GetValue<int>("numberformatexchangerate", 0);
				case DigitType.Percentage:
					return digitConfig.GetValue<int>("numberformatpercentage", 0);
				case DigitType.Price:
					return digitConfig.GetValue<int>("numberformatprice", 0);
				case DigitType.Tax:
					return digitConfig.GetValue<int>("numberformattax", 0);
				case DigitType.Total:
					return digitConfig.GetValue<int>("numberformattotal", 0);
				case DigitType.TranslateRate:
					return digitConfig.GetValue<int>("numberformattranslaterate", 0);
				default:
					return 0;
			}
		}

		/// <summary>
		/// 取得价格、折扣的录入限制(缓存的 limit；2 只录整数，见 DitDefInfo.DitLimit)
		/// </summary>
		public static int GetLimit()
		{
			// Returns 0 when the cache holds no limit entry.
			return digitConfig.GetValue<int>("limit", 0);
		}

		public DigitConfig()
		{
		}
	}
}
