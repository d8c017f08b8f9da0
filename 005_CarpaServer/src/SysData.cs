/*
 * Exposes the current account set's settings as static properties over DicData, a key–value
 * collection supplied by the base class. The first group of protected accessors reads each entry
 * by exact key through the generic dictionary indexer and returns its ToString text. The public
 * properties pass that text through, and two of them turn it into a bool. A second group reads
 * through GetValue<T>, and the date properties delegate to AppUtils or DateTime. The invalidation
 * methods drop or refresh the server-side Hashtable, whose keys RemoveDatabase treats as
 * connection strings, and then invalidate the client cache named by
 * SysDataClientCacheProvider.CacheName.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.SessionState;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// Every member shown is static and reads DicData on each call. Nothing is cached here, so
    /// values follow whatever DicData refers to at the moment of the call.
    /// </summary>
    class SysData : SysDataBase
    {
        #region protected
        /// <summary>
        /// Each raw accessor uses the IDictionary indexer rather than GetValue. A missing key or a
        /// null value therefore fails instead of giving a default, and numbers or flags come back
        /// as their ToString text.
        /// </summary>
        protected static string _period { get { return ((IDictionary<string, object>)DicData)["period"].ToString(); } }
        protected static string _costing { get { return ((IDictionary<string, object>)DicData)["costing"].ToString(); } }
        protected static string _SaleCode { get { return ((IDictionary<string, object>)DicData)["SaleCode"].ToString(); } }
        protected static string _StockBackCode { get { return ((IDictionary<string, object>)DicData)["StockBackCode"].ToString(); } }
        protected static string _PayCode { get { return ((IDictionary<string, object>)DicData)["PayCode"].ToString(); } }
        protected static string _OverFlowCode { get { return ((IDictionary<string, object>)DicData)["OverFlowCode"].ToString(); } }
        protected static string _MoveBjCode { get { return ((IDictionary<string, object>)DicData)["MoveBjCode"].ToString(); } }
        protected static string _LoseCode { get { return ((IDictionary<string, object>)DicData)["LoseCode"].ToString(); } }
        protected static string _ChangeAccountCode { get { return ((IDictionary<string, object>)DicData)["ChangeAccountCode"].ToString(); } }
        protected static string _CanAuditing { get { return ((IDictionary<string, object>)DicData)["CanAuditing"].ToString(); } }
        protected static string _inicanmodify { get { return ((IDictionary<string, object>)DicData)["inicanmodify"].ToString(); } }
        protected static string _StockCode { get { return ((IDictionary<string, object>)DicData)["StockCode"].ToString(); } }
        protected static string _SaleBackCode { get { return ((IDictionary<string, object>)DicData)["SaleBackCode"].ToString(); } }
        protected static string _ReceiverCode { get { return ((IDictionary<string, object>)DicData)["ReceiverCode"].ToString(); } }
        protected static string _AllotCode { get { return ((IDictionary<string, object>)DicData)["AllotCode"].ToString(); } }
        protected static string _ChangePriceCode { get { return ((IDictionary<string, object>)DicData)["ChangePriceCode"].ToString(); } }
        protected static string _MoveMoneyCode { get { return ((IDictionary<string, object>)DicData)["MoveMoneyCode"].ToString(); } }
        protected static string _RemoveCode { get { return ((IDictionary<string, object>)DicData)["RemoveCode"].ToString(); } }
        protected static string _GridCount { get { return ((IDictionary<string, object>)DicData)["GridCount"].ToString(); } }
        protected static string _SaleOrderCode { get { return ((IDictionary<string, object>)DicData)["SaleOrderCode"].ToString(); } }
        protected static string _CommissionCode { get { return ((IDictionary<string, object>)DicData)["CommissionCode"].ToString(); } }
        protected static string _Name { get { return ((IDictionary<string, object>)DicData)["Name"].ToString(); } }
        protected static string _FullName { get { return ((IDictionary<string, object>)DicData)["FullName"].ToString(); } }
        protected static string _Tel { get { return ((IDictionary<string, object>)DicData)["Tel"].ToString(); } }
        protected static string _Address { get { return ((IDictionary<string, object>)DicData)["Address"].ToString(); } }
        protected static string _TaxNO { get { return ((IDictionary<string, object>)DicData)["TaxNO"].ToString(); } }
        protected static string _BankNO { get { return ((IDictionary<string, object>)DicData)["BankNO"].ToString(); } }
        protected static string _BuyOrderCode { get { return ((IDictionary<string, object>)DicData)["BuyOrderCode"].ToString(); } }
        protected static string _FxOrNet { get { return ((IDictionary<string, object>)DicData)["FxOrNet"].ToString(); } }
        protected static string _Version { get { return ((IDictionary<string, object>)DicData)["Version"].ToString(); } }
        protected static string _AllowNegativeStock { get { return ((IDictionary<string, object>)DicData)["AllowNegativeStock"].ToString(); } }
        protected static string _Edition { get { return ((IDictionary<string, object>)DicData)["Edition"].ToString(); } }
        protected static string _AssessType { get { return ((IDictionary<string, object>)DicData)["AssessType"].ToString(); } }
        protected static string _NeedAssessMoney { get { return ((IDictionary<string, object>)DicData)["NeedAssessMoney"].ToString(); } }
        protected static string _CRMURL { get { return ((IDictionary<string, object>)DicData)["CRMURL"].ToString(); } }
        /// <summary>
        /// The lookup key contains a space ("sysbuild by"), so it does not match the property name.
        /// Renaming either side without the other breaks the lookup.
        /// </summary>
        protected static string _sysbuildby { get { return ((IDictionary<string, object>)DicData)["sysbuild by"].ToString(); } }
        #endregion
        #region public
        /// <summary>
        /// Passes the raw text through unchanged, so callers must parse numeric values themselves.
        /// Each read repeats the dictionary lookup.
        /// </summary>
        public static string period { get { return _period; } }
        public static string costing { get { return _costing; } }
        public static string SaleCode { get { return _SaleCode; } }
        public static string StockBackCode { get { return _StockBackCode; } }
        public static string PayCode { get { return _PayCode; } }
        public static string OverFlowCode { get { return _OverFlowCode; } }
        public static string MoveBjCode { get { return _MoveBjCode; } }
        public static string LoseCode { get { return _LoseCode; } }
        public static string ChangeAccountCode { get { return _ChangeAccountCode; } }
        public static string CanAuditing { get { return _CanAuditing; } }
        public static string inicanmodify { get { return _inicanmodify; } }
        public static string StockCode { get { return _StockCode; } }
        public static string SaleBackCode { get { return _SaleBackCode; } }
        public static string ReceiverCode { get { return _ReceiverCode; } }
        public static string AllotCode { get { return _AllotCode; } }
        public static string ChangePriceCode { get { return _ChangePriceCode; } }
        public static string MoveMoneyCode { get { return _MoveMoneyCode; } }
        public static string RemoveCode { get { return _RemoveCode; } }
        public static string GridCount { get { return _GridCount; } }
        public static string SaleOrderCode { get { return _SaleOrderCode; } }
        public static string CommissionCode { get { return _CommissionCode; } }
        public static string Name { get { return _Name; } }
        public static string FullName { get { return _FullName; } }
        public static string Tel { get { return _Tel; } }
        public static string Address { get { return _Address; } }
        public static string TaxNO { get { return _TaxNO; } }
        public static string BankNO { get { return _BankNO; } }
        public static string BuyOrderCode { get { return _BuyOrderCode; } }
        /// <summary>
        /// True only when the stored text equals "1" exactly, using ordinal comparison. "0", "true"
        /// or "1 " all give false, and a missing key still fails inside _FxOrNet.
        /// </summary>
        public static bool FxOrNet { get { return _FxOrNet == "1"; } }
        public static string Version { get { return _Version; } }
        /// <summary>
        /// Uses the same "1" test as FxOrNet. For example, a stored integer 1 becomes "1" through
        /// ToString and yields true, while 2 yields false.
        /// </summary>
        public static bool AllowNegativeStock { get { return _AllowNegativeStock == "1"; } }
        public static string Edition { get { return _Edition; } }
        public static string AssessType { get { return _AssessType; } }
        public static string NeedAssessMoney { get { return _NeedAssessMoney; } }
        public static string CRMURL { get { return _CRMURL; } }
        public static string sysbuildby { get { return _sysbuildby; } }
        #endregion
        #region 其它设置
        /// <summary>
        /// 系统设置表的全部设置（SubName =&gt; SubValue），即发给客户端的 sysdata 缓存
        /// </summary>
        public static IHashObject Data { get { return DicData; } }

        /// <summary>
        /// 以下设置按同名的 SubName 读取，无此设置时为类型的默认值
        /// </summary>
        public static bool IfSType { get { return DicData.GetValue<bool>("IfSType"); } }
        /// <summary>
        /// Reads the key "Costing" through GetValue&lt;int&gt;, separately from the string property
        /// costing, which reads "costing" through the indexer. Whether both reach one entry depends
        /// on DicData's key comparison.
        /// </summary>
        public static int Costing { get { return DicData.GetValue<int>("Costing"); } }
        public static bool IsForeignCurrency { get { return DicData.GetValue<bool>("IsForeignCurrency"); } }
        public static bool IsFreeItem { get { return DicData.GetValue<bool>("IsFreeItem"); } }
        public static bool IfValidateAccount { get { return DicData.GetValue<bool>("IfValidateAccount"); } }
        public static bool isuseacsystem { get { return DicData.GetValue<bool>("isuseacsystem"); } }
        public static int expensetoar { get { return DicData.GetValue<int>("expensetoar"); } }
        /// <summary>
        /// Like Costing, this pairs with a differently cased indexer-based property (inicanmodify).
        /// This one returns the type default instead of failing when the key is absent.
        /// </summary>
        public static string iniCanModify { get { return DicData.GetValue<string>("iniCanModify"); } }
        public static int fperiod { get { return DicData.GetValue<int>("fperiod"); } }
        public static int fmonth { get { return DicData.GetValue<int>("fmonth"); } }
        public static bool IfUseEntryCodeEXT { get { return DicData.GetValue<bool>("IfUseEntryCodeEXT"); } }
        public static string curinfo { get { return DicData.GetValue<string>("curinfo"); } }
        public static string curflag { get { return DicData.GetValue<string>("curflag"); } }
        public static string wsd { get { return DicData.GetValue<string>("wsd"); } }
        public static string curdate { get { return DicData.GetValue<string>("curdate"); } }
        public static bool aloneusebsys { get { return DicData.GetValue<bool>("aloneusebsys"); } }
        public static string QPEdition { get { return DicData.GetValue<string>("QPEdition"); } }
        public static int IsInvocation { get { return DicData.GetValue<int>("IsInvocation"); } }
        public static bool IfMoveBillUserDefined { get { return DicData.GetValue<bool>("IfMoveBillUserDefined"); } }
        public static bool Acsummary { get { return DicData.GetValue<bool>("Acsummary"); } }
        public static int template { get { return DicData.GetValue<int>("template"); } }
        public static int postingparameter { get { return DicData.GetValue<int>("postingparameter"); } }
        public static bool Acvhrchk { get { return DicData.GetValue<bool>("Acvhrchk"); } }
        public static bool Acvhflowno { get { return DicData.GetValue<bool>("Acvhflowno"); } }
        public static bool Actellerchk { get { return DicData.GetValue<bool>("Actellerchk"); } }
        public static bool Acnomodno { get { return DicData.GetValue<bool>("Acnomodno"); } }
        public static bool Acbfsummary { get { return DicData.GetValue<bool>("Acbfsummary"); } }

        /// <summary>
        /// 当前日期，yyyy-MM-dd
        /// </summary>
        public static string CruDate { get { return AppUtils.GetCruDate(); } }
        /// <summary>
        /// 本月第一天，yyyy-MM-dd
        /// </summary>
        public static string MothFirstDay { get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// 当前期间（月结表中最大期间）的开始日期
        /// </summary>
        public static string MonthProcDate { get { return AppUtils.CheckMonthProcDate(); } }
        /// <summary>
        /// 系统启用日期（月结表中第一个期间的开始日期）
        /// </summary>
        public static string SysStartDate { get { return AppUtils.CheckSysStartDate(); } }

        /// <summary>
        /// 设置已改：重新读取当前帐套的设置
        /// </summary>
        public static void InvalidateCache()
        {
            // The server copy is renewed first. Only then is the client cache named by
            // SysDataClientCacheProvider.CacheName marked stale, so the client is told after the
            // new values are in place.
            Refresh();
            Settings.InvalidateClientCache(SysDataClientCacheProvider.CacheName);
        }

        /// <summary>
        /// 清除所有帐套的设置缓存
        /// </summary>
        public static void InvalidateAllCache()
        {
            // Empties the whole table at once, dropping the entries of every account set. The
            // per-database overload below removes only the connections whose catalog matches.
            cache.Clear();
            Settings.InvalidateClientCache(SysDataClientCacheProvider.CacheName);
        }
        #endregion

        /// <summary>
        /// 帐套 database 的设置已改：清除其缓存，下次读取时重新载入
        /// </summary>
        public static void InvalidateCache(string database)
        {
            // Removes entries instead of reloading them, so the reload cost falls on the next
            // read. Entries for other account sets stay cached.
            RemoveDatabase(cache, database);
            Settings.InvalidateClientCache(SysDataClientCacheProvider.CacheName);
        }

        /// <summary>
        /// 从按连接串缓存的设置中删去连到帐套 database 的各项
        /// </summary>
        internal static void RemoveDatabase(Hashtable settings, string database)
        {
            // The keys are copied into a new ArrayList before looping, because removing from a
            // Hashtable while enumerating its own Keys collection throws
            // InvalidOperationException. Every key must be a string in connection-string form, or
            // the cast or the builder throws.
            foreach (string connection in new ArrayList(settings.Keys))
            {
                // Matches on Initial Catalog only, ignoring case, server and user. With database
                // "acc01", keys naming Initial Catalog=ACC01 on any server are all removed. A key
                // with no catalog yields an empty InitialCatalog and is kept unless database is
                // also empty.
                if (string.Equals(new System.Data.SqlClient.SqlConnectionStringBuilder(connection).InitialCatalog, database, StringComparison.OrdinalIgnoreCase))
                    settings.Remove(connection);
            }
        }
    }
}
