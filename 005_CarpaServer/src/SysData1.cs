/*
 * Exposes a second settings set as static properties over its own DicData, following the same
 * pattern as SysData. Protected accessors index by exact key and return the value's text, and the
 * public properties pass that text through unconverted. Data returns the whole set, and curinfo
 * reads one entry through GetValue. The invalidation methods mirror SysData's but use this class's
 * cache and SysData1ClientCacheProvider.CacheName. Per-database removal reuses
 * SysData.RemoveDatabase.
 */
using System.Collections.Generic;
using System.Collections;
using System.Web.SessionState;

namespace CarpaServer
{
    class SysData1 : SysData1Base
    {
        #region protected
        /// <summary>
        /// Like SysData's raw accessors, these require the key to be present with a non-null value,
        /// because the value is converted with ToString.
        /// </summary>
        protected static string _OffLine { get { return ((IDictionary<string, object>)DicData)["OffLine"].ToString(); } }
        protected static string _Validate { get { return ((IDictionary<string, object>)DicData)["Validate"].ToString(); } }
        protected static string _OPCounter { get { return ((IDictionary<string, object>)DicData)["OPCounter"].ToString(); } }
        protected static string _LanSign { get { return ((IDictionary<string, object>)DicData)["LanSign"].ToString(); } }
        protected static string _AccountNum { get { return ((IDictionary<string, object>)DicData)["AccountNum"].ToString(); } }
        protected static string _ZCFlag { get { return ((IDictionary<string, object>)DicData)["ZCFlag"].ToString(); } }
        protected static string _UseDate { get { return ((IDictionary<string, object>)DicData)["UseDate"].ToString(); } }
        protected static string _IfNewDog { get { return ((IDictionary<string, object>)DicData)["IfNewDog"].ToString(); } }
        protected static string _Company { get { return ((IDictionary<string, object>)DicData)["Company"].ToString(); } }
        protected static string _DogNo { get { return ((IDictionary<string, object>)DicData)["DogNo"].ToString(); } }
        protected static string _AreaName { get { return ((IDictionary<string, object>)DicData)["AreaName"].ToString(); } }
        protected static string _SeriaNo { get { return ((IDictionary<string, object>)DicData)["SeriaNo"].ToString(); } }
        protected static string _ZCDate { get { return ((IDictionary<string, object>)DicData)["ZCDate"].ToString(); } }
        #endregion
        #region public
        /// <summary>
        /// Every public value here is returned as text, including ones that look like flags, counts
        /// or dates. Any conversion is left to the caller.
        /// </summary>
        public static string OffLine { get { return _OffLine; } }
        public static string Validate { get { return _Validate; } }
        public static string OPCounter { get { return _OPCounter; } }
        public static string LanSign { get { return _LanSign; } }
        public static string AccountNum { get { return _AccountNum; } }
        public static string ZCFlag { get { return _ZCFlag; } }
        public static string UseDate { get { return _UseDate; } }
        public static string IfNewDog { get { return _IfNewDog; } }
        public static string Company { get { return _Company; } }
        public static string DogNo { get { return _DogNo; } }
        public static string AreaName { get { return _AreaName; } }
        public static string SeriaNo { get { return _SeriaNo; } }
        public static string ZCDate { get { return _ZCDate; } }
        #endregion

        /// <summary>
        /// 全部设置（SubName =&gt; SubValue），即发给客户端的 sysdata1 缓存
        /// </summary>
        public static Galbenia.Web.Script.IHashObject Data { get { return DicData; } }

        /// <summary>
        /// 服务器信息（SubName 为 curinfo 的设置）；无此设置时为空
        /// </summary>
        public static string curinfo { get { return DicData.GetValue<string>("curinfo"); } }

        /// <summary>
        /// 清除所有帐套的设置缓存
        /// </summary>
        public static void InvalidateAllCache()
        {
            // Clears only the server-side table. No client cache invalidation is issued here,
            // unlike both InvalidateCache overloads in this class.
            cache.Clear();
        }

        /// <summary>
        /// 设置已改：重新读取当前帐套的设置
        /// </summary>
        public static void InvalidateCache()
        {
            // Renews the server copy before the client cache named by
            // SysData1ClientCacheProvider.CacheName is marked stale.
            Refresh();
            Galbenia.Web.Script.Settings.InvalidateClientCache(SysData1ClientCacheProvider.CacheName);
        }

        /// <summary>
        /// 帐套 database 的设置已改：清除其缓存，下次读取时重新载入
        /// </summary>
        public static void InvalidateCache(string database)
        {
            // Applies SysData's case-insensitive catalog matching to this class's own cache. Both
            // settings sets therefore drop a database's entries by the same rule.
            SysData.RemoveDatabase(cache, database);
            Galbenia.Web.Script.Settings.InvalidateClientCache(SysData1ClientCacheProvider.CacheName);
        }
    }
}
