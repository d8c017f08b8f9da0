namespace CarpaClient
{
	/// <summary>
	/// 字符串扩展方法
	/// </summary>
	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(this string v)
		{
			return string.IsNullOrEmpty(v);
		}

		/// <summary>
		/// Whether the text is null or empty, as IsNullOrEmpty (pages write message.Empty()).
		/// </summary>
		public static bool Empty(this string v)
		{
			return string.IsNullOrEmpty(v);
		}
		
		/// <summary>
		/// The string.IsNullOrWhiteSpace call needs Silverlight 4 or later.
		/// </summary>
		public static bool IsNullOrWhiteSpace(this string v)
		{
			return string.IsNullOrWhiteSpace(v);
		}

		/// <summary>
		/// Whether the text is one of the items of a comma list ("57,9"), as AppUtils.CheckExists.
		/// </summary>
		public static bool CheckExists(this string chkStr, string arrStr)
		{
			return AppUtils.CheckExists(chkStr, arrStr);
		}

		/// <summary>
		/// The right len characters, as AppUtils.Right (pages write text.Right(n)).
		/// </summary>
		public static string Right(this string str, int len)
		{
			return AppUtils.Right(str, len);
		}

		/// <summary>
		/// A query date as its text, as CarpaClient.Utils.StringHelper.DateToStr (pages write
		/// PageParams["startdate"].DateToStr()).
		/// </summary>
		public static string DateToStr(this object date)
		{
			return CarpaClient.Utils.StringHelper.DateToStr(date);
		}
	}
	
}
