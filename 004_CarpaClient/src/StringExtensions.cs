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
		/// The string.IsNullOrWhiteSpace call needs Silverlight 4 or later.
		/// </summary>
		public static bool IsNullOrWhiteSpace(this string v)
		{
			return string.IsNullOrWhiteSpace(v);
		}
	}
	
}
