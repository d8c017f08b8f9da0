namespace Galbenia.XiWa.Script
{
	/// <summary>
	/// Names of registered base-info types, for XWProfileCache's Clear/InvalidateBaseInfoCache.
	/// </summary>
	public static class BaseInfoCacheType
	{
		public const string WcIType = "wcitype";
	}
}
