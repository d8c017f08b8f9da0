namespace CarpaClient
{
	/// <summary>
	/// 数字精度：各类数字的小数位数(取自客户端缓存 digitconfig，见 DigitConfig)
	/// </summary>
	public static class DitDefInfo
	{
		public static int DitQty { get { return DigitConfig.GetRountDigit(DigitType.Qty); } }

		public static int DitPrice { get { return DigitConfig.GetRountDigit(DigitType.Price); } }

		public static int DitTotal { get { return DigitConfig.GetRountDigit(DigitType.Total); } }

		public static int DitDiscount { get { return DigitConfig.GetRountDigit(DigitType.Discount); } }

		public static int DitTax { get { return DigitConfig.GetRountDigit(DigitType.Tax); } }

		/// <summary>百分比</summary>
		public static int DitcentRate { get { return DigitConfig.GetRountDigit(DigitType.Percentage); } }

		/// <summary>单位关系(转化率)</summary>
		public static int DitUnitRate { get { return DigitConfig.GetRountDigit(DigitType.TranslateRate); } }

		/// <summary>价格、折扣的录入限制：2 只录整数，其他可录小数(CustomerPriceModifyAction)</summary>
		public static int DitLimit { get { return DigitConfig.GetLimit(); } }
	}
}
