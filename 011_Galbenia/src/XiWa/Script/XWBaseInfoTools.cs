using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
	/// <summary>
	/// Look-ups of registered base-info types for the current profile.
	/// </summary>
	public static class XWBaseInfoTools
	{
		public static XWBaseInfoConfig GetBaseInfoConfig(string typeName)
		{
			return XWSettings.FindBaseInfo(typeName);
		}

		/// <summary>
		/// The type's cache in the current profile, loaded on first use.
		/// </summary>
		public static XWBaseInfoCache GetBaseInfoCache(string typeName)
		{
			return XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, typeName);
		}

		/// <summary>
		/// The base-info type joined on dataField, or null when no join uses that field.
		/// </summary>
		public static string GetBaseInfoTypeName(IList<XWBaseInfoJoin> baseInfoJoins, string dataField)
		{
			foreach (XWBaseInfoJoin join in baseInfoJoins)
			{
				if (String.Equals(join.DataField, dataField, StringComparison.OrdinalIgnoreCase))
				{
					return join.TypeName;
				}
			}
			return null;
		}
	}
}
