/*
 * Resolves base-information configuration and cached records by type name. It works either through
 * an instance bound to one type name or through static helpers that take the name on each call.
 * The constructor resolves config and cache once: the config lookup throws for an empty or unknown
 * name, while the cache may come back null and only fails when BaseInfoCache is read. Value
 * lookups end in the private GetBaseInfoValue, which turns a missing record or field into an empty
 * string, and display values read the field named by the config's DisplayField.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer
{
	public class BaseInfoUtils
	{
		private string baseTypeName;
		private XWBaseInfoConfig baseInfoConfig;
		private XWBaseInfoCache baseInfoCache;

		public BaseInfoUtils(string baseTypeName)
		{
			this.baseTypeName = baseTypeName;

			baseInfoConfig = GetBaseInfoConfig(baseTypeName);
			baseInfoCache = GetBaseInfoCache(baseTypeName);
		}

		public string BaseTypeName
		{
			get { return baseTypeName; }
		}

		public XWBaseInfoConfig BaseInfoConfig
		{
			get
			{
				if (baseInfoConfig == null)
				{
					throw new Exception("类型名为" + baseTypeName + "的基本信息配置没有找到。");
				}
				return baseInfoConfig;
			}
		}

		public XWBaseInfoCache BaseInfoCache
		{
			get
			{
				if (baseInfoCache == null)
				{
					throw new Exception("类型名为" + baseTypeName + "的基本信息缓存没有找到。");
				}
				return baseInfoCache;
			}
		}

		#region Object Instance

		//返回指定标识的信息对象
		//如果没有找到指定标识的信息对象则直接返回null。
		public IHashObject  GetBaseInfoObject(object typeid)
		{
			return BaseInfoCache.GetRecord(typeid);
		}

		//返回指定标识的信息对象中指定字段的值
		//如果指定的字段不存在或没有找到指定标识的信息对象，则返回空字符串。
		public string GetBaseInfoValue(object typeid, string field)
		{
			IHashObject ho = BaseInfoCache.GetRecord(typeid);
			return GetBaseInfoValue(ho, field);
		}

		//返回指定标识的信息对象的显示值
		public string GetBaseInfoDisplayValue(object typeid)
		{
			// This goes through the static path, which fetches the cache again from XWProfileCache
			// instead of using the cache field stored by the constructor.
			return GetBaseInfoValue(baseTypeName, typeid, BaseInfoConfig.DisplayField);
		}

		#endregion

		#region Class Instance

		public static XWBaseInfoConfig GetBaseInfoConfig(string baseTypeName)
		{
			if (string.IsNullOrEmpty(baseTypeName))
			{
				throw new InvalidOperationException("基本信息的类型名不能为空。");
			}

			XWBaseInfoConfig config = XWSettings.FindBaseInfo(baseTypeName);
			if (config != null)
				return config;

			throw new InvalidOperationException(string.Format("为{0}的基本信息没有找到。", baseTypeName));
		}

		public static XWBaseInfoCache GetBaseInfoCache(string baseTypeName)
		{
            XWProfileCache cache = XWProfileCache.Current;   
			// If the first lookup misses, the entry is invalidated and fetched once more; a second
			// miss returns null.
			XWBaseInfoCache bc = cache.GetBaseInfoCache(baseTypeName);
			//当没有找到基本信息缓存时就重新获取一次，
			//因为在改变基本信息配置时可能已经让缓存失效了。
			if (bc == null)
			{
                cache.InvalidateBaseInfoCache(baseTypeName);
                bc = cache.GetBaseInfoCache(baseTypeName);
			}
			return bc;
		}

		//返回指定标识的信息对象
		//如果没有找到指定标识的信息对象则直接返回null。
        public static IHashObject GetBaseInfoObject(string baseTypeName, object typeid)
		{
			XWBaseInfoCache cache = GetBaseInfoCache(baseTypeName);
			return GetBaseInfoObject(cache, typeid);
		}

        private static IHashObject GetBaseInfoObject(XWBaseInfoCache cache, object typeid)
		{
			IHashObject ho = cache.GetRecord(typeid);
			return ho;
		}

		//返回指定标识的信息对象中指定字段的值
		//如果指定的字段不存在或没有找到指定标识的信息对象，则返回空字符串。
		public static string GetBaseInfoValue(string baseTypeName, object typeid, string field)
		{
			IHashObject ho = GetBaseInfoObject(baseTypeName, typeid);
			return GetBaseInfoValue(ho, field);
		}

		private static string GetBaseInfoValue(IHashObject ho, string field)
		{
			if (ho == null)
			{
				return "";
			}
			object value;
			if (!ho.TryGetValue(field, out value))
			{
				value = "";
			}
			// Example: a record without the field gives "", and a record whose field holds 5 gives
			// "5".
			return value.ToString();
		}

		public static string GetBaseInfoDisplayValue(string baseTypeName, object typeid)
		{
			// An unknown type name throws here, before any cache lookup.
			XWBaseInfoConfig bi = GetBaseInfoConfig(baseTypeName);
			return GetBaseInfoValue(baseTypeName, typeid, bi.DisplayField);
		}

		#endregion
	}
}
