/*
 * Keeps in-memory copies of reference tables, one set per account code, and serves them filtered
 * by operator rights. _objBaseDS maps each account code to a DataSet of cached tables. The key
 * _IndexTab plus the account code maps to an index of per-table metadata: build time, last access,
 * keep minutes and a refetch flag. The static constructor fills _objTableGetDBInfo, which tells
 * GetDataTable which FromDb query and lifetime to use for each table. SetBaseInfoChanged drops
 * tables after edits and asks peer web servers to drop theirs. A two-minute timer evicts tables
 * idle past their keep time.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Timers;
using System.Text;
using System.IO;
using System.Xml;
using System.Web;
using EvteVex.SysUtils;
using Galbenia.Web.Script;
using Timer = System.Timers.Timer;

namespace EvteVex.BaseInfo
{
    /// <summary>
    /// All state lives in the static fields below and is shared by every request in the process.
    /// Adding or removing account DataSets, cached tables and index entries is done under
    /// lock(_objBaseDS). Readers such as GetDataTable look entries up without taking that lock.
    /// </summary>
    [Serializable]
    public static class BaseInfoCache
    {
        #region 系统参数

        /// <summary>
        /// Fallback keep time in minutes. GetDataTableAndAddDS chooses it only when the registered
        /// keep time for a table is not positive.
        /// </summary>
        private const double _KeepMinutes = 30;
        /// <summary>
        /// Prefix that turns an account code into the key of that account's table index inside
        /// _objBaseDS. For account A01, the DataSet sits under A01 and its index under
        /// _IndexTab_A01. Key scans skip any key that contains this prefix, so they find only
        /// DataSet entries.
        /// </summary>
        private const string _IndexTab = "_IndexTab_";
        /// <summary>
        /// Operator id that skips the row filters in the permission-aware GetXxx methods. The
        /// caller's id is lower-cased before the comparison, so ADMIN and Admin match as well.
        /// </summary>
        private const string _PowerOperId = "admin";
        /// <summary>
        /// Eviction timer period in milliseconds. 120000 ms is two minutes, so an expired table can
        /// stay cached up to two minutes past its keep time before ClearInvalidData removes it.
        /// </summary>
        private const double _TimerInterval = 120000;

        /// <summary>
        /// Each table-name constant serves three roles: the DataTable name inside the account
        /// DataSet, the key into _objTableGetDBInfo, and the key into the per-account index. The
        /// paired KeepMinutes value is the idle lifetime registered for that table in the static
        /// constructor.
        /// </summary>
        public const string _GoodsTableName = "Goods";
        private const double _GoodsKeepMinutes = 30;
        public const string _GoodsLimitTableName = "GoodsClassLimit";
        public const string _GoodsTraitLimitTableName = "GoodsTraitLimit";
        /// <summary>
        /// The goods SKU names are not registered with a fetcher. GetGoodsSKU1 and GetGoodsSKU2
        /// query the database directly and use these names only to label their results and to
        /// choose a branch in GetCacheDataByParam.
        /// </summary>
        public const string _GoodsSKU1TableName = "GoodsSKU1";
        public const string _GoodsSKU2TableName = "GoodsSKU2";
        public const string _GoodsTraitTypeTableName = "GoodsTraitType";
        private const double _GoodsTraitTypeKeepMinutes = 30;
        public const string _GoodsTraitTableName = "GoodsTrait";
        private const double _GoodsTraitKeepMinutes = 30;
        public const string _GoodsTraitLineTableName = "GoodsTraitLine";
        public const string _AreaTableName = "Area";
        /// <summary>
        /// A keep time of zero makes GetDataTableAndAddDS return the data without storing it. Area,
        /// AreaLimit, Dept and Station are therefore read from the database on every request and
        /// never get an index entry.
        /// </summary>
        private const double _AreaKeepMinutes = 0;
        public const string _AreaLimitTableName = "AreaLimit";
        private const double _AreaLimitKeepMinutes = 0;
        public const string _DeptTableName = "Dept";
        private const double _DeptKeepMinutes = 0;
        public const string _StationTableName = "Station";
        private const double _StationKeepMinutes = 0;
        public const string _SupplierTraitTableName = "SupplierTrait";
        private const double _SupplierTraitKeepMinutes = 30;
        public const string _ChannelTableName = "Channel";
        private const double _ChannelKeepMinutes = 30;
        public const string _ChannelLimitTableName = "ChannelLimit";
        private const double _ChannelLimitKeepMinutes = 30;
        public const string _CustomerTraitTableName = "CustomerTrait";
        private const double _CustomerTraitKeepMinutes = 30;
        public const string _WarehouseTraitTableName = "WarehouseTrait";
        private const double _WarehouseTraitKeepMinutes = 30;
        public const string _EmployeeTableName = "Employee";
        private const double _EmployeeKeepMinutes = 30;
        public const string _OperatorTableName = "Operator";
        private const double _OperatorKeepMinutes = 30;
        public const string _BaseAcntTableName = "BaseAcnt";
        private const double _BaseAcntKeepMinutes = 30;
        public const string _TradeStockTableName = "TradeStock";
        private const double _TradeStockKeepMinutes = 30;
        public const string _TradeOrderTableName = "TradeOrder";
        private const double _TradeOrderKeepMinutes = 30;
        public const string _TradeInTableName = "TradeIn";
        private const double _TradeInKeepMinutes = 30;
        public const string _TradeSendTableName = "TradeSend";
        private const double _TradeSendKeepMinutes = 30;
        public const string _TradeIvcTableName = "TradeIvc";
        private const double _TradeIvcKeepMinutes = 30;
        public const string _TradeMoneyTableName = "TradeMoney";
        private const double _TradeMoneyKeepMinutes = 30;
        public const string _TradePayTableName = "TradePay";
        private const double _TradePayKeepMinutes = 30;
        public const string _BillTypeTableName = "BillType";
        private const double _BillTypeKeepMinutes = 30;
        public const string _PriceTypeTableName = "PriceType";
        private const double _PriceTypeKeepMinutes = 30;
        public const string _PriceTypeLimitTableName = "PriceTypeLimit";
        private const double _PriceTypeLimitKeepMinutes = 30;
        public const string _SKUTypeTableName = "SKUType";
        private const double _SKUTypeKeepMinutes = 30;
        public const string _SKU1TableName = "SKU1";
        private const double _SKU1KeepMinutes = 30;
        public const string _SKU2TableName = "SKU2";
        private const double _SKU2KeepMinutes = 30;
        public const string _SKU1GroupTableName = "SKU1Group";
        private const double _SKU1GroupKeepMinutes = 30;
        public const string _SKU2GroupTableName = "SKU2Group";
        private const double _SKU2GroupKeepMinutes = 30;
        public const string _CashDeskTableName = "CashDesk";
        private const double _CashDeskKeepMinutes = 30;
        public const string _CashDeskLimitTableName = "CashDeskLimit";
        private const double _CashDeskLimitKeepMinutes = 30;
        public const string _CashTypeTableName = "CashType";
        private const double _CashTypeKeepMinutes = 30;
        public const string _VIPTraitTableName = "VIPTrait";
        private const double _VIPTraitKeepMinutes = 30;
        public const string _VIPTraitLineTableName = "VIPTraitLine";
        private const double _VIPTraitLineKeepMinutes = 30;
        public const string _CardTypeTableName = "CardType";
        private const double _CardTypeKeepMinutes = 30;
        public const string _SVCTypeTableName = "SVC";
        /// <summary>
        /// Service types get a ten-minute idle lifetime, shorter than the thirty minutes registered
        /// for most other tables.
        /// </summary>
        private const double _SVCTypeKeepMinutes = 10;
        public const string _EpsItemTableName = "EpsItem";
        private const double _EpsItemKeepMinutes = 30;
        public const string _IcmItemTableName = "IcmItem";
        private const double _IcmItemKeepMinutes = 30;
        public const string _AdjItemTableName = "AdjItem";
        private const double _AdjItemKeepMinutes = 30;
        public const string _DisItemTableName = "DisItem";
        private const double _DisItemKeepMinutes = 30;
        public const string _StlItemTableName = "StlItem";
        private const double _StlItemKeepMinutes = 30;
        public const string _PayItemTableName = "PayItem";
        private const double _PayItemKeepMinutes = 30;
        public const string _ShopOprTableName = "ShopOpr";
        private const double _ShopOprKeepMinutes = 30;
        public const string _SysConTableName = "SysCon";
        private const double _SysConKeepMinutes = 30;
        public const string _PrecTableName = "Prec";
        private const double _PrecKeepMinutes = 30;
        public const string _BinTraitTableName = "BinTrait";
        private const double _BinrTraitKeepMinutes = 30;
        #endregion

        #region 静态构造函数

        /// <summary>
        /// Root cache, holding two kinds of entries. An account code maps to that account's
        /// DataSet. _IndexTab plus the account code maps to a HashObject of per-table metadata
        /// keyed by table name.
        /// </summary>
        static IHashObject _objBaseDS = new HashObject();
        /// <summary>
        /// Created by GetNewDataSet when a DataSet is added and no timer exists, and disposed by
        /// ClearData. Creation first checks for null, so an existing timer is reused rather than
        /// replaced.
        /// </summary>
        private static Timer _Timer = null;

        /// <summary>
        /// Filled once in the static constructor. Each table name maps to a HashObject holding the
        /// FromDb delegate, the keep minutes and a version field name. GetDataTableAndAddDS throws
        /// for any table name missing from this registry.
        /// </summary>
        static IHashObject _objTableGetDBInfo = new HashObject();
        /// <summary>
        /// Peer web servers registered under the same account, loaded by M_ReGetURL. Each entry's
        /// url column is used to reach that peer's BaseInfoCacheService.asmx.
        /// </summary>
        static IHashObjectList _lstWebUrl = new HashObjectList();

        /// <summary>
        /// Runs once, before the class is first used, and registers each cacheable table. Every
        /// entry has the same three keys and an empty verfield, so no fetch query gets a version
        /// filter and MaxVer stays 0. The delegate cast binds each FromDb method to the
        /// GetDbEventHandler signature.
        /// </summary>
        static BaseInfoCache()
        {
            // Example entry: Goods is fetched by GetGoodsFromDb and kept for 30 idle minutes.
            // Adding a new cached table takes a name and keep-time constant pair plus one entry
            // shaped like this one.
            _objTableGetDBInfo.Add(_GoodsTableName, 
                new HashObject(new string[] {"getdbhandler","keepminutes","verfield" }
                    ,new object[] { (GetDbEventHandler)GetGoodsFromDb, _GoodsKeepMinutes, "" } ));
            _objTableGetDBInfo.Add(_GoodsTraitTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetGoodsTraitTypeFromDb, _GoodsTraitTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_GoodsTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetGoodsTraitFromDb, _GoodsTraitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_AreaTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetAreaFromDb, _AreaKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_AreaLimitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetAreaLimitFromDb, _AreaLimitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_DeptTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetDeptFromDb, _DeptKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_StationTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetStationFromDb, _StationKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SupplierTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSupplierTraitFromDb, _SupplierTraitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_ChannelTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetChannelFromDb, _ChannelKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_ChannelLimitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetChannelLimitFromDb, _ChannelLimitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_CustomerTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetCustomerTraitFromDb, _CustomerTraitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_WarehouseTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetWarehouseTraitFromDb, _WarehouseTraitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_EmployeeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetEmployeeFromDb, _EmployeeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_OperatorTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetOperatorFromDb, _OperatorKeepMinutes, "" }));

            _objTableGetDBInfo.Add(_BaseAcntTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetBaseAcntFromDb, _BaseAcntKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeStockTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeStockFromDb, _TradeStockKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeOrderTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeOrderFromDb, _TradeOrderKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeInTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeInFromDb, _TradeInKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeSendTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeSendFromDb, _TradeSendKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeIvcTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeIvcFromDb, _TradeIvcKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradeMoneyTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradeMoneyFromDb, _TradeMoneyKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_TradePayTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetTradePayFromDb, _TradePayKeepMinutes, "" }));

            _objTableGetDBInfo.Add(_BillTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetBillTypeFromDb, _BillTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_PriceTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetPriceTypeFromDb, _PriceTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_PriceTypeLimitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetPriceTypeLimitFromDb, _PriceTypeLimitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SKUTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSKUTypeFromDb, _SKUTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SKU1TableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSKU1FromDb, _SKU1KeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SKU2TableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSKU2FromDb, _SKU2KeepMinutes, "" }));

            _objTableGetDBInfo.Add(_CashDeskTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetCashDeskFromDb, _CashDeskKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_CashDeskLimitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetCashDeskLimitFromDb, _CashDeskLimitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_CashTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetCashTypeFromDb, _CashTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_VIPTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetVIPTraitFromDb, _VIPTraitKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_VIPTraitLineTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetVIPTraitLineFromDb, _VIPTraitLineKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_CardTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetCardTypeFromDb, _CardTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SVCTypeTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSVCTypeFromDb, _SVCTypeKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_SysConTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetSysConFromDb, _SysConKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_PrecTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetPrecFromDb, _PrecKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_StlItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetStlItemFromDb, _StlItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_EpsItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetEpsItemFromDb, _EpsItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_IcmItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetIcmItemFromDb, _IcmItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_AdjItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetAdjItemFromDb, _AdjItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_DisItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetDisItemFromDb, _DisItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_PayItemTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetPayItemFromDb, _PayItemKeepMinutes, "" }));
            _objTableGetDBInfo.Add(_ShopOprTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetShopOprFromDb, _ShopOprKeepMinutes, "" }));

            // The name and minutes used here are declared much further down the class. Both are
            // const fields, so they are compile-time values and declaration order has no effect.
            _objTableGetDBInfo.Add(_BillTypeLineSFuncTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetBillTypeSysFunFromDb, _BTypeLineSFuncMinutes, "" }));
            _objTableGetDBInfo.Add(_BinTraitTableName,
                new HashObject(new string[] { "getdbhandler", "keepminutes", "verfield" }
                    , new object[] { (GetDbEventHandler)GetBinTraitFromDb, _BinrTraitKeepMinutes,""}));
        }

        #endregion

        #region 缓存管理

        /// <summary>
        /// 注册 Web服务
        /// </summary>
        public static void M_RegisterWebServer()
        {
            // Collects this process's identity: account code, machine name from the current
            // request's HttpContext, system tag and login URL. The method must run on a request
            // thread, because HttpContext.Current is only set there.
            string AcntCode = AppUtils.UserInfo.AcntCode;
            string WebServer = HttpContext.Current.Server.MachineName;
            string SysTag = AppUtils.UserInfo.LoginSysTag;
            string Url = AppUtils.UserInfo.LoginSysUrl;
            var lower_url = Url.ToLower();

            if (lower_url.IndexOf("//localhost") > 0 || lower_url.IndexOf("//127.0.0.1") > 0)
            {
                M_ReGetURL();
                return;
            }

            using (var db = AppUtils.CreateMasterDbHelper())
            {
                // One batch does three things. It creates WebServerReg when the table is absent,
                // deletes rows registered before today, and inserts this account/server/tag
                // combination if no row for it exists. Registrations therefore last one calendar
                // day and are renewed by the first call after midnight.
                var sql = @"
                IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[WebServerReg]') AND type in (N'U'))
                BEGIN
	                CREATE TABLE [dbo].[WebServerReg](
		                [AcntCode] [varchar](50) NOT NULL,
		                [WebServer] [varchar](50) NOT NULL,
		                [SysTag] [varchar](50) NOT NULL,
		                [Url] [varchar](800) NOT NULL,
		                [RegDate] [date] NOT NULL
	                ) 
                END

                DELETE WebServerReg WHERE RegDate< Cast(GETDATE() as Date)

                IF NOT EXISTS(SELECT 1 FROM WebServerReg WHERE AcntCode=@AcntCode AND WebServer=@WebServer AND SysTag=@SysTag)
	                INSERT INTO WebServerReg(AcntCode,WebServer,SysTag,Url,RegDate) 
	                VALUES(@AcntCode, @WebServer, @SysTag, @Url, Cast(GETDATE() as Date))
                ";

                db.AddParameter("@AcntCode", AcntCode);
                db.AddParameter("@WebServer", WebServer);
                db.AddParameter("@SysTag", SysTag);
                db.AddParameter("@Url", Url);

                //注册当前Web服务
                var cnt = db.ExecuteNonQuerySQL(sql);
                // A positive count from the batch (rows purged or inserted) makes this server
                // reload its peers and tell each peer to reload, passing this machine name.
                // Otherwise the peer list is loaded only if it is still empty.
                if (cnt > 0)
                {
                    M_ReGetURL();

                    // One RegDate is read and sent with every peer call. After the purge above,
                    // every remaining row carries today's date, so any row gives the same value.
                    var row = db.SelectSingleRow("Select Top 1 RegDate From WebServerReg");
                    var RegDate = row.GetValue<string>("regdate");

                    //通知页原Web服务清空缓存 
                    foreach (var d in _lstWebUrl)
                    {
                        // Each peer is reached at its registered url plus
                        // /BaseInfoCacheService.asmx. The return value of the call is not
                        // examined.
                        var url = d.GetValue<string>("url") + "/BaseInfoCacheService.asmx";
                        WebServiceHelper.InvokeWebService(url, "BaseInfoCache_ReGetUrl", new object[] { WebServer }, RegDate);
                    }
                }
                else
                {
                    // Without new registrations, the peer list loaded earlier in this process is
                    // kept, and it is reloaded only when empty.
                    if (_lstWebUrl == null || _lstWebUrl.Count == 0)
                        M_ReGetURL();
                }
            }
        }
        /// <summary>
        /// 取Web URL清单
        /// </summary>
        /// <returns></returns>
        public static HashObjectList M_GetURL()
        {
            // Returns a new list holding the same entries, so callers can add or remove items
            // without changing _lstWebUrl. Returns an empty list when no peers are loaded.
            HashObjectList list = new HashObjectList();
            if (_lstWebUrl == null || _lstWebUrl.Count == 0)
                return list;
            else
            {
                var lst = new HashObject[_lstWebUrl.Count];
                _lstWebUrl.CopyTo(lst, 0);
                list.AddRange(lst);
                return list;
            }
        }
        /// <summary>
        /// 重取Web URL清单
        /// </summary>
        public static void M_ReGetURL()
        {
            string AcntCode = AppUtils.UserInfo.AcntCode;
            string WebServer = HttpContext.Current.Server.MachineName;
            string SysTag = AppUtils.UserInfo.LoginSysTag;
            string Url = AppUtils.UserInfo.LoginSysUrl;

            using (var db = AppUtils.CreateMasterDbHelper())
            {
                // A peer is any row of the same account that differs from this process in machine
                // name or in system tag. The same machine running under another tag therefore
                // counts as a peer.
                var sql = @"
                Select * From WebServerReg
                WHERE AcntCode=@AcntCode AND (WebServer<>@WebServer Or SysTag<>@SysTag)
                ";

                db.AddParameter("@AcntCode", AcntCode);
                db.AddParameter("@WebServer", WebServer);
                db.AddParameter("@SysTag", SysTag);

                // The query result replaces _lstWebUrl as a whole, rather than being merged into
                // it.
                _lstWebUrl = db.Select(sql);
            }
        }
        /// <summary>
        /// 远程管理--清除数据
        /// </summary>
        /// <param name="Value"></param>
        public static void M_ClearData_ByOtherWeb(string AcntCode, string[] arrTables)
        {
            // Entry point for a peer's clear request: removes the named tables from this process's
            // cache for the given account. IsByOtherWeb is passed as true so the removal is not
            // broadcast again; a re-broadcast would bounce the request back and forth between
            // servers.
            if (arrTables == null || arrTables.Length == 0) return;

            var dataset = GetDataSet(AcntCode);
            if (dataset == null) return;
            
            foreach (var tbl in arrTables) 
                ClearDataTable(dataset, OperType.删除, tbl, true); 
        }
        /// <summary>
        /// 远程管理清除缓存--方法
        /// </summary>
        /// <param name="value"></param>
        private static void M_ClearDataTable(string TableName)
        {
            if (_lstWebUrl == null || _lstWebUrl.Count == 0)
                return;

            // Everything the background thread needs is captured here, on the request thread,
            // because a newly started thread has no HttpContext.Current. ToList copies the peer
            // list, so a later M_ReGetURL cannot change what the thread iterates.
            HashObject value = new HashObject();
            value.Add("TableName", TableName);
            value.Add("MasterDbConString", AppUtils.MasterDbConString);
            value.Add("WebUrl", _lstWebUrl.ToList());
            value.Add("AcntCode", AppUtils.UserInfo.AcntCode);
            value.Add("WebServer", System.Web.HttpContext.Current.Server.MachineName);
            value.Add("SysTag", AppUtils.UserInfo.LoginSysTag);
            value.Add("Url", AppUtils.UserInfo.LoginSysUrl);

            // The broadcast runs on its own thread, so the request that changed the data does not
            // wait on peer web service calls.
            var thd = new Thread(new ParameterizedThreadStart(M_ClearDataTable_thread));
            thd.Start(value);
        }
        /// <summary>
        /// 远程管理清除缓存--线程
        /// </summary>
        /// <param name="value"></param>
        private static void M_ClearDataTable_thread(object value)
        {
            // Unpacks the captured values by the same keys M_ClearDataTable used. Renaming a key
            // in one place requires renaming it in the other.
            HashObject ht = value as HashObject;
            string TableName = ht.GetValue<string>("TableName");
            string MasterDbConString = ht.GetValue<string>("MasterDbConString");
            IList<IHashObject> WebUrl = ht.GetValue<List<IHashObject>>("WebUrl");
            string AcntCode = ht.GetValue<string>("AcntCode");
            string WebServer = ht.GetValue<string>("WebServer");
            string SysTag = ht.GetValue<string>("SysTag");
            string Url = ht.GetValue<string>("Url");

            // The registration date is read with a fresh DbHelper built from the captured master
            // connection string, since AppUtils user state is not relied on from this thread.
            var sRegDate = "";
            try
            {
                using (var db = new DbHelper(MasterDbConString))
                {
                    var row = db.SelectSingleRow("Select Top 1 RegDate From WebServerReg");
                    sRegDate = row.GetValue<string>("regdate");
                } 

                // Calls BaseInfoCache_ClearData on each peer with the account and table name. An
                // exception from any step ends the remaining calls and is swallowed by the empty
                // catch.
                foreach (var host in WebUrl)
                {
                    var url = host.GetValue<string>("url") + "/BaseInfoCacheService.asmx";
                    WebServiceHelper.InvokeWebService(url, "BaseInfoCache_ClearData", new object[] { AcntCode, TableName }, sRegDate);
                } 
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 缓存数据清除
        /// </summary>
        public static void ClearData()
        {
            // Drops every account DataSet together with its index, then disposes the timer.
            // GetNewDataSet creates a fresh timer on the next cache miss.
            if (_objBaseDS.Count == 0)
                return;

            // Keys are copied to an array before the loop, because removing entries while
            // enumerating Keys directly would break the enumeration.
            var dsKeys = _objBaseDS.Keys.Where(s => s.IndexOf(_IndexTab) < 0).ToArray();
            lock (_objBaseDS)
            {
                foreach (var dskey in dsKeys)
                {
                    var ds = _objBaseDS.GetValue<DataSet>(dskey, null);

                    try
                    {
                        // Remove sits in try/finally so the DataSet is disposed even if Remove
                        // throws.
                        _objBaseDS.Remove(dskey);
                    }
                    finally
                    {
                        if (ds != null) ds.Dispose();
                    }

                    // The matching index is removed along with its DataSet, so no metadata
                    // survives for tables that are gone.
                    if (_objBaseDS.ContainsKey(_IndexTab + dskey))
                        _objBaseDS.Remove(_IndexTab + dskey);
                }
            }

            _Timer.Dispose();
            _Timer = null;
        }

        /// <summary>
        /// 取数据集
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <returns></returns>
        private static DataSet GetDataSet(string AcntCode)
        {
            // Returns null when the account has no entry or its slot holds null. The as-cast also
            // gives null if the slot holds something other than a DataSet.
            return _objBaseDS.ContainsKey(AcntCode) && _objBaseDS[AcntCode] != null ?
                    _objBaseDS[AcntCode] as DataSet : null;
        }
        /// <summary>
        /// 创建数据集
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <returns></returns>
        private static DataSet GetNewDataSet(string AcntCode)
        {
            // The DataSet is named after the account code. DeleteDataTable later uses DataSetName
            // to find the matching index, so the two must stay equal. The empty index and the
            // DataSet are written together under the lock.
            var ds = new DataSet(AcntCode);
            lock (_objBaseDS)
            {
                _objBaseDS[_IndexTab + AcntCode] = new HashObject();
                _objBaseDS[AcntCode] = ds;
            }

            // The first DataSet starts the periodic eviction timer. AutoReset keeps it firing
            // every two minutes until ClearData disposes it.
            if (_Timer == null)
            {
                _Timer = new Timer(_TimerInterval);
                _Timer.Elapsed += OnTimedEvent;
                _Timer.AutoReset = true;
                _Timer.Enabled = true;
            }
            return ds;
        }

        /// <summary>
        /// 2分钟执行
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Raised by System.Timers.Timer on a thread-pool thread, not on a request thread.
            ClearInvalidData();
        }
        /// <summary>
        /// 清除失效数据
        /// </summary>
        public static void ClearInvalidData()
        {
            if (_objBaseDS.Count == 0)
                return;

            // One timestamp is taken for the whole pass, so every table is judged against the same
            // instant.
            DateTime TimeNow = DateTime.Now;
            // Takes a snapshot of the DataSet keys only; index keys contain _IndexTab and are
            // filtered out.
            var dsKeys = _objBaseDS.Keys.Where(s => s.IndexOf(_IndexTab) < 0).ToList().ToArray();
            foreach (var dskey in dsKeys)
            {
                var ds = _objBaseDS.GetValue<DataSet>(dskey,null);
                if (ds != null && ds.Tables.Count > 0)
                { 
                    // An account whose index is missing or empty is skipped entirely, including
                    // the empty-DataSet removal further down.
                    var dt = _objBaseDS.GetValue<IHashObject>(_IndexTab + dskey,null); 
                    if (dt == null || dt.Count == 0) continue;         

                    // A table is expired when lasttime plus keepminutes is earlier than now.
                    // Example: lasttime 10:00 with 30 keep minutes gives 10:30. A pass at 10:31
                    // evicts the table, while a pass at 10:29 keeps it.
                    var inv_tabs = dt.Values.Cast<IHashObject>().Where(d =>
                                                    {
                                                        DateTime lastTime = Convert.ToDateTime(d.GetValue<string>("lasttime"));
                                                        lastTime = lastTime.AddMinutes(d.GetValue<double>("keepminutes"));
                                                        return lastTime.CompareTo(TimeNow) < 0;
                                                    })
                                                    .Select(d => d.GetValue<string>("name"))
                                                    .ToArray();
                    // The query collects table names from the index rather than from the DataSet.
                    // The check on the next line guards against names that are not present in the
                    // DataSet.
                    if (inv_tabs != null)
                    {
                        foreach (var tabname in inv_tabs)
                        {
                            // Tables that are absent, or that CanRemove rejects because they take
                            // part in relations or constraints of the DataSet, are left in place.
                            if (!ds.Tables.Contains(tabname) || !ds.Tables.CanRemove(ds.Tables[tabname]))
                                continue;
                            DeleteDataTable(ds, tabname);
                        }
                    }
                }

                // An account left with no tables, or whose slot held no DataSet, is removed
                // together with its index. The next GetDataTable for that account creates a fresh
                // DataSet.
                if (ds == null || ds.Tables.Count == 0)
                {
                    lock (_objBaseDS)
                    {
                        if (_objBaseDS.ContainsKey(dskey)) _objBaseDS.Remove(dskey);
                        if (ds != null) ds.Dispose();

                        if (_objBaseDS.ContainsKey(_IndexTab + dskey))
                            _objBaseDS.Remove(_IndexTab + dskey);
                    }
                }
            }
        }

        /// <summary>
        /// 取指定帐套缓存表对象
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static DataTable GetDataTable(string AcntCode, string ConnectString, string TableName)
        {
            // Read-through entry used by every cached GetXxx. An empty account code throws, since
            // it would serve as the cache key.
            if (string.IsNullOrEmpty(AcntCode))
                throw new Exception(string.Format("取缓存表[{0}]数据，传入帐套编号为空。", TableName));
            
            // A missing DataSet is created first, which also creates the index looked up below.
            var ds = GetDataSet(AcntCode);
            if (ds == null) 
                ds = GetNewDataSet(AcntCode);

            // The index can only be absent if another thread removed the account between the two
            // lookups; that case throws rather than returning partial data.
            var dt_index = _objBaseDS.GetValue<IHashObject>(_IndexTab + AcntCode,null);
            if (dt_index == null) 
                throw new Exception("DRP数据缓存，未取得表索引对象。");
 
            var tbdef = dt_index.GetValue<IHashObject>(TableName,null);
            // A table absent from the DataSet or from the index is loaded, stored and returned by
            // GetDataTableAndAddDS. Tables with zero keep time take this path on every call.
            if (!ds.Tables.Contains(TableName) || tbdef == null)
                return GetDataTableAndAddDS(AcntCode, ConnectString, TableName);

            // Updating lasttime makes the keep time a sliding idle window: each hit postpones
            // eviction by the full keepminutes.
            tbdef["lasttime"] = DateTime.Now;

            // isneedgetnew equal to 1 forces a reload even while the table is cached. The fresh
            // index entry built by GetDataTableAndAddDS sets the flag back to 0.
            if (tbdef.GetValue<int>("isneedgetnew", 0) == 1)
            {
                return GetDataTableAndAddDS(AcntCode, ConnectString, TableName);
            }

            // Callers get a copy, so filtering or editing the result cannot alter the cached
            // table.
            return ds.Tables[TableName].Copy();
        }
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static DataTable GetDataTableAndAddDS(string AcntCode, string ConnectString, string TableName)
        {
            // Looks up the fetcher registered for the table, drops any cached copy, queries the
            // database and, when the registered keep time is positive, stores a copy with a fresh
            // index entry. Returns the fetched data either way.
            var table_def = _objTableGetDBInfo.GetValue<IHashObject>(TableName,null);
            if (table_def == null)
                throw new Exception("DRP数据缓存，表定义错误。");

            // The registry value is cast back to the delegate type; a missing key or a value of
            // another type both lead to the exception below.
            GetDbEventHandler GetDbEventHandler = (table_def.ContainsKey("getdbhandler")
                                                    ? table_def["getdbhandler"]
                                                    : null) as GetDbEventHandler;
            if (GetDbEventHandler == null) 
                throw new Exception("DRP数据缓存，表未定义取数方法。");

            var ds = GetDataSet(AcntCode);
            if (ds == null) ds = GetNewDataSet(AcntCode);

            var dt_index = _objBaseDS.GetValue<IHashObject>(_IndexTab + AcntCode,null);
            if (dt_index == null)
                throw new Exception("DRP数据缓存，未取得表索引对象。");

            // The existing table and its index entry are removed before the fetch, so a reload
            // replaces the table rather than clashing with it.
            DeleteDataTable(ds, TableName);

            var KeepMinutes = table_def.GetValue<Double>("keepminutes");

            // MaxVer starts at 0 and is passed to the fetcher. With an empty VerField, the
            // fetchers add no version filter and the Max step below is skipped.
            var MaxVer = 0L;
            var VerField = table_def.GetValue<string>("verfield", "");

            // The fetch runs outside the lock. The result is renamed to the registry key so it
            // matches the name used inside the DataSet.
            var data = GetDbEventHandler(ConnectString, VerField, MaxVer);
            data.TableName = TableName;

            if (KeepMinutes > 0)
            {
                // With a version field, MaxVer becomes the largest value in that column, read
                // under its lower-case name, and is recorded in the index entry.
                if (!string.IsNullOrEmpty(VerField))
                    MaxVer = data.AsEnumerable().Max(d => d.Field<long>(VerField.ToLower()));

                // Contains guards Tables.Add, which throws on a duplicate name. Any exception
                // while storing is swallowed, so the caller still receives the data even when it
                // could not be cached.
                if (!ds.Tables.Contains(TableName))
                    try
                    {
                        lock (_objBaseDS)
                        {
                            // The DataSet receives its own copy, separate from the one returned at
                            // the end.
                            ds.Tables.Add(data.Copy());
                            var dt = new HashObject();
                            dt["name"] = TableName;
                            // buildtime, updatetime and lasttime all start at the same moment.
                            // buildtime is what clients compare in GetCacheDataByParam; lasttime
                            // drives eviction.
                            dt["buildtime"] = DateTime.Now;
                            dt["updatetime"] = dt["buildtime"];
                            dt["lasttime"] = dt["buildtime"];
                            // Inside this branch KeepMinutes is already positive, so the stored
                            // value equals the registered keep time.
                            dt["keepminutes"] = (KeepMinutes <= 0 ? _KeepMinutes : KeepMinutes);
                            dt["verfield"] = VerField;
                            dt["maxver"] = MaxVer;
                            dt["isneedgetnew"] = 0;
                            dt_index[TableName] = dt;
                        }
                    }
                    catch (Exception) { }
            }

            return data.Copy();
        }
        /// <summary>
        /// 清除指定帐套的缓存表
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="TableName"></param>
        private static void ClearDataTable(string AcntCode, OperType Oper, string TableName)
        {
            // When the account has no DataSet, nothing is cleared and no broadcast to peers is
            // sent.
            DataSet ds = GetDataSet(AcntCode);
            if (ds == null) return;
            ClearDataTable(ds, Oper, TableName);
        }
        /// <summary>
        /// 清除指定帐套的缓存表
        /// </summary>
        /// <param name="AcntDS"></param>
        /// <param name="TableName"></param>
        private static void ClearDataTable(DataSet AcntDS, OperType Oper, string TableName, bool IsByOtherWeb=false)
        {
            // Local changes are broadcast before the local DataSet is checked. Peers are therefore
            // told to clear even when this process holds no copy.
            if (!IsByOtherWeb) M_ClearDataTable(TableName);

            if (!AcntDS.Tables.Contains(TableName))
                return;
            DeleteDataTable(AcntDS, TableName);
        }
        /// <summary>
        /// 删除缓存表
        /// </summary>
        /// <param name="AcntDS"></param>
        /// <param name="TableName"></param>
        private static void DeleteDataTable(DataSet AcntDS, string TableName)
        {
            // Removes the table from the DataSet, disposes it and deletes its index entry, all
            // under the cache lock. Callers include eviction, reload and clear paths.
            lock(_objBaseDS)
            { 
                if (AcntDS.Tables.Contains(TableName))
                {
                    var dt = AcntDS.Tables[TableName];
                    AcntDS.Tables.Remove(dt);
                    dt.Dispose();
                }

                // The index is found through the DataSet's name, which GetNewDataSet set to the
                // account code. A missing index throws, even after the table itself has been
                // removed.
                var dsname = AcntDS.DataSetName;
                var dt_index = _objBaseDS.GetValue<IHashObject>(_IndexTab + dsname,null);
                if (dt_index == null)
                    throw new Exception("DRP数据缓存，未取得表索引对象。");

                if (dt_index.ContainsKey(TableName))
                    dt_index.Remove(TableName);
            }
        }
        #endregion

        #region 从数据库取缓存数据
        /// <summary>
        /// Signature shared by every FromDb method: connection string, version column name and the
        /// highest version already cached.
        /// </summary>
        delegate DataTable GetDbEventHandler(string ConnectString, string VerField, long MaxVer);

        public static DataTable GetDataTableFromDb(string strSql, string ConnectString, IHashObject DbParams = null)
        {
            // One helper per call, disposed on return.
            using (DbHelper db = new DbHelper(ConnectString, true))
            {
                // Keys are copied to an array first, so the loop does not enumerate the live key
                // collection while reading values.
                if (DbParams != null && DbParams.Count > 0)
                {
                    string[] strKeys = new string[DbParams.Count];
                    DbParams.Keys.CopyTo(strKeys, 0);
                    foreach (var key in strKeys)
                        db.AddParameter(key, DbParams[key]);
                }
                return db.ExecuteSQL(strSql);
            }
        }
        #endregion

        #region 设置基础数据缓存有改动
        /// <summary>
        /// Login system tags. LoginSysTag is compared with SysTag.M.ToString(), the text M, to
        /// switch between queries and, in several GetXxx methods, to skip the operator filter.
        /// </summary>
        public enum SysTag
        { 
            W,M    
        }

        /// <summary>
        /// Kind of change reported to SetBaseInfoChanged. The clearing methods pass it along, but
        /// every value clears the same tables.
        /// </summary>
        public enum OperType
        {
            删除=0, 新增=1, 更新=2
        }
        /// <summary>
        /// 设置基础数据缓存有改动
        /// </summary>
        /// <param name="BaseInfoTableName"></param>
        public static void SetBaseInfoChanged(string AcntCode, string BaseInfoTableName, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // Maps the edited database table, compared case-insensitively, to the cache tables it
            // feeds. An edit to a goods trait type or trait item clears both GoodsTrait and
            // GoodsTraitType. Names not listed fall through and clear nothing.
            switch (BaseInfoTableName.ToLower())
            {
                case "goodstraittype":
                case "goodstraititem":
                    SetGoodsTraitChanged(AcntCode, Oper, sbMsg);
                    SetGoodsTraitTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "goods":
                    SetGoodsChanged(AcntCode, Oper, sbMsg);
                    break;
                // goodstrait is matched but clears no table.
                case "goodstrait":

                    break;
                case "area":
                    SetAreaChanged(AcntCode, Oper, sbMsg);
                    break;
                case "dept":
                    SetDeptChanged(AcntCode, Oper, sbMsg);
                    break;
                case "station":
                    SetStationChanged(AcntCode, Oper, sbMsg);
                    break;
                case "spltraittype":
                case "spltraititem":
                    SetSupplierTraitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "channel":
                    SetChannelChanged(AcntCode, Oper, sbMsg);
                    break;
                case "ctmtraittype":
                case "ctmtraititem":
                    SetCustomerTraitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "whstraittype":
                case "whstraititem":
                    SetWarehouseTraitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "employee":
                    SetEmployeeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "operator":
                    SetOperatorChanged(AcntCode, Oper, sbMsg);
                    break;
                case "acnttitle":
                    SetBaseAcntChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradestock":
                    SetTradeStockChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradeorder":
                    SetTradeOrderChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradein":
                    SetTradeInChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradesend":
                    SetTradeSendChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradeivc":
                    SetTradeIvcChanged(AcntCode, Oper, sbMsg);
                    break;
                case "trademoney":
                    SetTradeMoneyChanged(AcntCode, Oper, sbMsg);
                    break;
                case "tradepay":
                    SetTradePayChanged(AcntCode, Oper, sbMsg);
                    break;

                case "cardtype":
                    SetCardTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "billtype":
                    SetBillTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "pricetype":
                    SetPriceTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "skutype":
                    SetSKUTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "sku1":
                    SetSKU1Changed(AcntCode, Oper, sbMsg);
                    break;
                case "sku2":
                    SetSKU2Changed(AcntCode, Oper, sbMsg);
                    break;
                case "cashdesk":
                    SetCashDeskChanged(AcntCode, Oper, sbMsg);
                    break;
                case "cashtype":
                    SetCashTypeChanged(AcntCode, Oper, sbMsg);
                    break;

                case "viptraittype":
                case "viptraititem":
                    SetVIPTraitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "svctype":
                    SetSVCTypeChanged(AcntCode, Oper, sbMsg);
                    break;
                case "syscon":
                    SetSysConChanged(AcntCode, Oper, sbMsg);
                    break;
                case "prec":
                    SetPrecChanged(AcntCode, Oper, sbMsg);
                    break;
                case "epsitem":
                    SetEpsItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "icmitem":
                    SetIcmItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "adjitem":
                    SetAdjItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "disitem":
                    SetDisItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "stlitem":
                    SetStlItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "payitem":
                    SetPayItemChanged(AcntCode, Oper, sbMsg);
                    break;
                case "shopopr":
                    SetShopOprChanged(AcntCode, Oper, sbMsg);
                    break;
                case "bintraittype":
                case "bintraititem":
                    SetBinTraitChanged(AcntCode, Oper, sbMsg);
                    break;
            }
        }
        /// <summary>
        /// 设置基础数据权限表有改动
        /// </summary>
        /// <param name="BaseInfoTableName"></param>
        public static void SetBaseInfoLimitChanged(string AcntCode, string BaseInfoLimitTableName, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // Maps operator-permission tables to their cached limit tables: oprarea to AreaLimit,
            // oprcnl to ChannelLimit, oprprice to PriceTypeLimit. Any other name changes nothing.
            switch (BaseInfoLimitTableName.ToLower())
            {
                case "oprarea":
                    SetAreaLimitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "oprcnl":
                    SetChannelLimitChanged(AcntCode, Oper, sbMsg);
                    break;
                case "oprprice":
                    SetPriceTypeLimitChanged(AcntCode, Oper, sbMsg);
                    break;
            }
        }
        #endregion
        #region 前端基础数据缓存

        /// <summary>
        /// 取缓存表数据，根据参数
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="Params">{"@TableName":{"@buildtime":2016-07-07 16:36:00}}</param>
        /// <returns></returns>
        public static IHashObject GetCacheDataByParam(string AcntCode, string ConnectString, IHashObject Params)
        {
            // Builds one entry per requested table name. The entry is null when the client copy is
            // current, when no SKU ids were given, or when there is no data. Otherwise it is a
            // HashObject holding buildtime, a comma-separated column list and compacted XML rows.
            var RetObj = new HashObject();

            foreach (string TableName in Params.Keys)
            {
                var objVal = Params.GetValue<IHashObject>(TableName,null);
                // buildtime is the time of the client's copy. When it is absent or null,
                // CheckNeedNewData reports that data is needed.
                object buildtime = (objVal == null ? null : objVal.GetValue<object>("buildtime", null));

                var dt = new DataTable();
                IList<object> lstParams;
                IList<string> lstData;

                // Goods SKU1, goods SKU2 and SKU2 group tables are not cached. They are queried
                // for the ids in params, and a missing or empty list yields a null entry.
                if (TableName == _GoodsSKU1TableName || TableName == _GoodsSKU2TableName || TableName == _SKU2GroupTableName)//指定商品SKU数据
                {
                    if (objVal != null && objVal.GetValue<IList>("params", null) != null
                        && objVal.GetValue<IList<object>>("params").Count > 0)
                    {
                        lstParams = objVal.GetValue<IList<object>>("params");
                        lstData = lstParams.Select(i => i.ToString()).ToList();
                    }
                    else
                    {
                        RetObj.Add(TableName, null);
                        continue;
                    }

                    if (TableName == _GoodsSKU1TableName)
                        dt = GetGoodsSKU1(lstData);

                    if (TableName == _GoodsSKU2TableName)
                        dt = GetGoodsSKU2(lstData);

                    if (TableName == _SKU2GroupTableName)
                        dt = GetSKU2Group(lstData);
                }
                else
                {
                    // Cached tables are only sent when the client's buildtime is older than the
                    // server's. Example: a client at 16:36 against a server build at 16:40
                    // receives data; a client at 16:40 receives null.
                    if (!CheckNeedNewData(AcntCode, TableName, buildtime))
                    {
                        RetObj.Add(TableName, null);
                        continue;
                    }

                    // Returns a copy from the read-through cache. The call also refreshes
                    // lasttime, or loads and stamps a new buildtime on a miss.
                    dt = GetDataTable(AcntCode, ConnectString, TableName);
                    if (dt == null)
                    {
                        RetObj.Add(TableName, null);
                        continue;
                    }
                }

                // Tables with an index entry report its buildtime. SKU tables and zero-keep tables
                // have no entry, so their BuildTime is null.
                var BuildTime = GetTableBuildTime(AcntCode, TableName);
                // Column names are joined with commas and the Substring drops the trailing comma.
                // For example, columns GoodsId and GoodsName give GoodsId,GoodsName.
                string columns = "";
                for (var ix = 0; ix < dt.Columns.Count; ix++)
                    columns = columns + dt.Columns[ix].ColumnName + ",";
                columns = columns.Substring(0, columns.Length - 1);

                // Rows are serialized with DataTable.WriteXml and then shrunk by text replacement.
                // Each row element named after the table becomes <t>, and each column element
                // becomes its zero-based position. So <GoodsName>Pen</GoodsName> in the second
                // column turns into <1>Pen</1>, and the client maps positions back through the
                // columns string.
                var strWriter = new StringWriter();
                XmlWriter xmlWriter = XmlWriter.Create(strWriter);
                dt.WriteXml(xmlWriter);
                var tabData = strWriter.ToString();

                tabData = tabData.Replace("<" + TableName + ">", "<t>");
                tabData = tabData.Replace("</" + TableName + ">", "</t>");
                var strColumns = columns.Split(new char[] { ',' });
                for (var ix = 0; ix < strColumns.Count(); ix++)
                {
                    string field = strColumns[ix];
                    tabData = tabData.Replace("<" + field + ">", "<" + ix.ToString() + ">");
                    tabData = tabData.Replace("</" + field + ">", "</" + ix.ToString() + ">");
                }

                RetObj.Add(TableName, new HashObject(new string[] { "buildtime", "columns", "data" }
                    , new object[] { BuildTime, columns, tabData }));
            }

            return RetObj;
        }
        /// <summary>
        /// 检查是否需要新数据
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="TableName"></param>
        /// <param name="OldBuildTime"></param>
        /// <returns></returns>
        private static bool CheckNeedNewData(string AcntCode, string TableName, object OldBuildTime)
        {
            // New data is needed when the client sent no time, when the server has no build time
            // for the table, or when the client's time is strictly earlier. Equal times return
            // false.
            if (OldBuildTime == null)
                return true;

            // This lookup can create the account DataSet and start the timer, but it never fetches
            // the table.
            object NowBuildTime = GetTableBuildTime(AcntCode, TableName);
            if (NowBuildTime == null)
                return true;

            // Both values go through Convert.ToDateTime, so the client may send either a DateTime
            // or a parsable string.
            return Convert.ToDateTime(OldBuildTime).CompareTo(Convert.ToDateTime(NowBuildTime)) < 0;
        }
        /// <summary>
        /// 取表缓存构建时间
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static object GetTableBuildTime(string AcntCode, string TableName)
        {
            // Creating the DataSet here, as a side effect, also starts the eviction timer when
            // none exists.
            var ds = GetDataSet(AcntCode);
            if (ds == null) ds = GetNewDataSet(AcntCode);

            var dt_index = _objBaseDS.GetValue<IHashObject>(_IndexTab + AcntCode,null);
            if (dt_index == null)
                throw new Exception("DRP数据缓存，未取得表索引对象。");

            var tbdef = dt_index.GetValue<IHashObject>(TableName,null);
            if (tbdef == null || !tbdef.ContainsKey("buildtime")) return null;

            return tbdef.GetValue<object>("buildtime");
        }
        /// <summary>
        /// 压缩缓存数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="TableName"></param>
        /// <param name="objTabParams"></param>
        /// <returns></returns>
        private static DataTable PressCacheData(DataTable dt, string TableName, IHashObject objTabParams)
        {
            // Restricts a goods SKU table to rows whose goodsid appears in params. With no params
            // it returns an empty table with the same schema. Any other table name passes through
            // unchanged.
            if (TableName == _GoodsSKU1TableName || TableName == _GoodsSKU2TableName)
            {
                var tabList = objTabParams == null ? null : objTabParams.GetValue<IList>("params", null);
                if (tabList == null || tabList.Count == 0)
                {
                    dt = dt.Clone();
                }
                else
                {
                    var lstData = new string[tabList.Count];
                    tabList.CopyTo(lstData, 0);

                    // Ids are compared as strings, with goodsid read as int. The params entries
                    // must be strings for CopyTo into a string array to succeed.
                    var q = from row1 in dt.AsEnumerable()
                            join row2 in lstData.AsEnumerable()
                                on row1.Field<int>("goodsid").ToString() equals row2.ToString()
                            select row1;
                    dt = (q.Count() > 0 ? q.CopyToDataTable() : dt.Clone());

                    dt.TableName = TableName;
                }

                return dt;
            }
            return dt;
        }
        #endregion
        #region 商品 

        public static DataTable GetGoods(string OperatorId, IList<string> lstId, IList lstTrait = null, bool IsGetAll = false)
        {
            // Runs stored procedure pTCGetGoods with two table-valued parameters. Blank and
            // duplicate ids are removed first. If none remain and IsGetAll is false, null is
            // returned without any query.
            if (lstId == null) throw new Exception("Id列表对象不能为null。");

            lstId = lstId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstId.Count == 0 && !IsGetAll) return null;

            #region 入参表变量
            // Id table for @tvpGoodsId. Each id must parse as Int64, or Convert throws before the
            // query runs.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(System.Int64));
            //将其绑定到数据表中
            foreach (var id in lstId)
            {
                DataRow dr = dt.NewRow();
                dr.SetField("Id", Convert.ToInt64(id));
                dt.Rows.Add(dr);
            }

            DataTable dt2 = new DataTable();

            //设置列标题
            dt2.Columns.Add("TraitTypeId", typeof(int));
            dt2.Columns.Add("TraitId", typeof(int));

            if (lstTrait != null)
            {
                //将参数绑定到数据表中
                foreach (var obj in lstTrait)
                {
                    // Trait filters are read from HashObjects with traittypeid and traitid keys.
                    // Entries missing either value are skipped, and pairs that fail integer
                    // conversion are dropped by the empty catch.
                    if (!(obj is IHashObject))
                        continue;

                    string TraitTypeId = (obj as IHashObject).GetValue<string>("traittypeid", "");
                    string TraitId = (obj as IHashObject).GetValue<string>("traitid", "");
                    if (string.IsNullOrEmpty(TraitTypeId) || string.IsNullOrEmpty(TraitId))
                    {
                        continue;
                    }
                    try
                    {
                        DataRow dr2 = dt2.NewRow();
                        dr2.SetField("TraitTypeId", Convert.ToInt32(TraitTypeId));
                        dr2.SetField("TraitId", Convert.ToInt32(TraitId));
                        dt2.Rows.Add(dr2);
                    }
                    catch (Exception) { }
                }
            }
            #endregion 
            // Not cached: each call queries the logged-in user's database.
            var dsRelG = new DataTable();
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                //出参表变量
                db.AddParameter("@tvpGoodsId", dt);
                db.AddParameter("@tvpGoodsTrait", dt2);    //查询商品  

                // Remaining inputs are fixed: empty where text, 0 for supplier, customer and both
                // warehouses, and page index and page size 0. @Count is declared as an output and
                // comes back through o.
                db.AddParameter("@OprId", OperatorId);
                db.AddParameter("@Where", "");
                db.AddParameter("@SplId", 0);                 //发货供应商ID： 0='不指定'
                db.AddParameter("@CtmId", 0);
                db.AddParameter("@WhsId1", 0);
                db.AddParameter("@WhsId2", 0);                //向BarId库存表查库存

                db.AddParameter("@pageIndex", 0);
                db.AddParameter("@PageSize", 0);
                db.AddOutputParameter("@Count", 0L);
                IHashObject o = new HashObject();
                dsRelG = db.ExecuteProcedureAndOutputParameter("pTCGetGoods", out o);
            }
            // The result is labelled with the Goods table name, the same as the cached version.
            dsRelG.TableName = _GoodsTableName;
            return dsRelG;
        }
        /// <summary>
        /// 取商品数据（根据操作员权限）
        /// </summary>
        /// <param name="OperatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        private static DataTable GetGoods(string AcntCode, string ConnectString, string OperatorId)
        {
            // Operator-filtered view of the cached goods. admin and M logins get the whole table,
            // and so do operators flagged with both allclass and allbrand.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _GoodsTableName);

            // The cached table is copied once more before returning, so every branch hands out a
            // table separate from dt_cache.
            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);
                if (objOpr != null && objOpr.GetValue<bool>("allclass", false) && objOpr.GetValue<bool>("allbrand", false))
                    return dt_cache.Copy();

                // Rows with ppt F are copied out and merged back into dt_cache. dt_cache is
                // already a private copy from GetDataTable, so the cache itself is untouched.
                var d1 = dt_cache.Copy();
                var q1 = from row in d1.AsEnumerable()
                         where row.Field<string>("ppt") == "F"
                         select row;
                var d2 = q1.Count() > 0 ? q1.CopyToDataTable() : dt_cache.Clone();
                dt_cache.Merge(d2);

                // Every F row that has a parent but no child row is then removed, higher ParId
                // values first. For example, a row whose GoodsId is 12 stays only if some row has
                // ParId=12.
                DataRow[] rowTemp = dt_cache.Select("ppt='F' And ParId Is Not NULL", " parid DESC");
                foreach (DataRow dr in rowTemp)
                {
                    DataRow[] drChild = dt_cache.Select(string.Format("ParId={0}", dr["GoodsId"]));
                    if (drChild.Length == 0)
                        dt_cache.Rows.Remove(dr);
                }

                return dt_cache.Copy();
            }
        }
        /// <summary>
        /// 设置商品数据状态变化
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetGoodsChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // A goods edit clears Goods plus both goods SKU names. Each clear is logged to sbMsg
            // when one is provided.
            ClearDataTable(AcntCode, Oper, _GoodsTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsTableName));

            ClearDataTable(AcntCode, Oper, _GoodsSKU1TableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsSKU1TableName));

            ClearDataTable(AcntCode, Oper, _GoodsSKU2TableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsSKU2TableName));
        }
        /// <summary>
        /// 从数据库中查找商品数据
        /// </summary>
        /// <param name="DateLastUpdated"></param>
        /// <returns></returns>
        private static DataTable GetGoodsFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Goods joined to GoodsUnit for unit name and format. Slot {0} adds the version column
            // and slot {1} a Where clause; both are empty when no version field is registered.
            var sql = @"SELECT Goods.GoodsId,ParId,GoodsCode,GoodsName,GoodsNo,ParNo,SonNum
                                ,Lvl,BarCode,Spell,Ppt,SKU,Sku1Group,Sku2Group,BarterType,SendPRINo,Spe,SKULvl
                                ,IssueDate,OffDate,DftSplNo,LackWhsCtrl,Stt,Alias,UIDFollow
                                ,Goods.UnitNo,GoodsUnit.UnitName,GoodsUnit.Format {0}
                             FROM Goods LEFT JOIN GoodsUnit ON Goods.UnitNo = GoodsUnit.UnitNo {1}";

            var sWhere = "";
            // Example with a version field Ver and MaxVer 5: the select gets ,Ver and the query
            // ends with Where Ver>5.
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 取商品品牌权限
        /// </summary>
        /// <param name="OperatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        private static DataTable GetGoodsTraitLimit(string OperatorId)
        {
            // One operator's brand grants, read on every call from the logged-in user's database
            // rather than from the cache.
            var strSql = @" Select TraitTypeId,TraitId 
                                   From OprBrand Where Oprid=@OprId"; 

            IHashObject ps = new HashObject(new string[] { "@OprId" }, new object[] { OperatorId });
            return GetDataTableFromDb(strSql, AppUtils.UserInfo.DbConString, ps);
        }

        /// <summary>
        /// 取规格1数据
        /// </summary>
        /// <param name="strGoods"></param> 
        /// <returns></returns>
        public static DataTable GetGoodsSKU1(IList<string> lstGoodsId)
        {
            // Throws on a null or empty list, and throws again if nothing remains after blanks and
            // duplicates are removed. The ids are joined with commas and passed as one parameter
            // to fGetIdStrListTable.
            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsSKU1，不能传入空列表参数。");

            lstGoodsId = lstGoodsId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsSKU1，不能传入空列表参数。");

            var strGoodsIds = string.Join(",", lstGoodsId.ToArray());
            var strSQL = "";
            // M logins read prototype SKUs and alias ptId as GoodsId, so both branches expose a
            // GoodsId column.
            if (AppUtils.LoginSysTag.ToUpper() == "M")  //basedata
            {
                strSQL = @"Select a.ptId, a.ptId as GoodsId, a.SkuId From PrototypeSku1 a Inner Join fGetIdStrListTable(@GoodsIds)  on getid = a.ptid ";
            }
            else
            {  //basedata

                strSQL = @"Select a.* From GoodsSKU1 a Inner Join fGetIdStrListTable(@GoodsIds)  on getid = a.goodsid ";
            }

            DataTable dtRelGSku1 = new DataTable();

            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                db.AddParameter("@GoodsIds", strGoodsIds);
                dtRelGSku1 = db.ExecuteSQL(strSQL);
            }
            dtRelGSku1.TableName = _GoodsSKU1TableName;
            return dtRelGSku1;
        }
        /// <summary>
        /// 取规格2数据
        /// </summary>
        /// <param name="strGoods"></param> 
        /// <returns></returns>
        public static DataTable GetGoodsSKU2(IList<string> lstGoodsId)
        {
            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsSKU2，不能传入空列表参数。");

            lstGoodsId = lstGoodsId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsSKU2，不能传入空列表参数。");

            var strGoodsIds = string.Join(",", lstGoodsId.ToArray());
            var strSQL = "";

            // The M branch adds a constant startcol of 0 so its columns line up with the other
            // branch. The other branch takes startcol from the SKU2 group, using 0 when null, and
            // orders by goods, group order and SKU code.
            if (AppUtils.LoginSysTag.ToUpper() == "M")  //basedata
            {
                strSQL = @"Select a.ptId, a.ptId as GoodsId, a.SkuId,0 as startcol From PrototypeSku2 a Inner Join fGetIdStrListTable(@GoodsIds)  on getid = a.ptid ";

            }
            else
            {  //basedata 
                strSQL = @"select gs.*, isnull(sg.startcol,0) as startcol 
                from GoodsSKU2 gs 
                Inner Join fGetIdStrListTable(@GoodsIds)  on getid = gs.goodsid 
                Inner join Goods g on g.goodsid=gs.goodsid 
                Inner join Sku2Group sg on sg.groupid=g.sku2group And sg.skuid=gs.skuid
                Inner join Sku2 s on gs.skuid = s.skuid
                order by gs.goodsid,sg.ord,s.skcode";
            }

            DataTable dtRelGSku2 = new DataTable();

            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                db.AddParameter("@GoodsIds", strGoodsIds);
                dtRelGSku2 = db.ExecuteSQL(strSQL);
            }
            dtRelGSku2.TableName = _GoodsSKU2TableName;
            return dtRelGSku2;
        }

        /// <summary>
        /// 取商品品牌类型数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetGoodsTraitType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Plain read-through with no operator filter. GetDataTable already returns a copy, so
            // it is returned as is.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _GoodsTraitTypeTableName);
            return dt_cache;
        }
        /// <summary>
        /// 从数据库中查找商品品牌类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetGoodsTraitTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;

            strSql = @"Select TraitTypeId, TraitTypeName From GoodsTraitType Order By TraitTypeId";

            return GetDataTableFromDb(strSql, ConnectString);
        }
        /// <summary>
        /// 取商品品牌数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetGoodsTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            // Brand list filtered by operator. admin, M logins and operators flagged allbrand see
            // every brand.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _GoodsTraitTableName);

            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);

                if (objOpr != null && objOpr.GetValue<bool>("allbrand", false))
                    return dt_cache.Copy();

                var dt_limit = GetGoodsTraitLimit(OperatorId);

                // q finds cached brands whose trait type appears in the operator's limit table but
                // whose exact type/trait pair does not. The second join, on type alone, keeps only
                // limited types. q2 then keeps every cached row not in q. Example: limits (1,5)
                // and cache (1,5),(1,6),(2,7) give q=(1,6) and a result of (1,5),(2,7), so
                // unlisted types stay fully visible.
                var q = from dr in dt_cache.AsEnumerable()
                        join gj1 in dt_limit.AsEnumerable()
                            on new { traittypeid = dr.Field<int>("traittypeid"), traitid = dr.Field<int>("traitid") }
                            equals new { traittypeid = gj1.Field<int>("traittypeid"), traitid = gj1.Field<int>("traitid") } into gj2
                        from d in gj2.DefaultIfEmpty()
                        join l2 in dt_limit.AsEnumerable()
                            on dr.Field<int>("traittypeid") equals l2.Field<int>("traittypeid")
                        where d == null
                        select dr;

                var q2 = from dr in dt_cache.AsEnumerable()
                         join gj1 in q.AsEnumerable()
                             on new { traittypeid = dr.Field<int>("traittypeid"), traitid = dr.Field<int>("traitid") }
                             equals new { traittypeid = gj1.Field<int>("traittypeid"), traitid = gj1.Field<int>("traitid") } into gj2
                         from d in gj2.DefaultIfEmpty()
                         where d == null
                         select dr;
                // An empty match yields a Clone, which has the schema but no rows. CopyToDataTable
                // throws on an empty sequence.
                DataTable tempTable = (q2.Count() > 0 ? q2.CopyToDataTable() : dt_cache.Clone());

                return tempTable;
            }
        }
        /// <summary>
        /// 设置商品品牌数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetGoodsTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // Clears only GoodsTrait. SetBaseInfoChanged pairs this call with the trait type
            // clear.
            ClearDataTable(AcntCode, Oper, _GoodsTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsTraitTableName));
        }
        /// <summary>
        /// 设置商品品牌类型数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetGoodsTraitTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // GoodsTraitType is cleared separately so that trait type edits also drop the flat
            // type list.
            ClearDataTable(AcntCode, Oper, _GoodsTraitTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsTraitTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找商品品牌数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetGoodsTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            // Each brand row carries its type name, an ItemId from NTILE whose bucket count equals
            // the number of GoodsTraitItem rows, and a newid such as 3_12 built from the type and
            // trait ids.
            strSql = @"Select a.TraitTypeId, a.TraitTypeName, b.TraitId, b.TraitCode,
                        b.Trait,NTILE( (Select COUNT(*)from GoodsTraitItem) )Over(order by a.TraitTypeId)as 'ItemId',
                        CAST(a.TraitTypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid' {0}
                    From GoodsTraitType a , GoodsTraitItem b 
                    Where a.TraitTypeId=b.TraitTypeId {1}
                    Order By b.TraitTypeId,b.TraitCode ";

            // M logins get the same query with TraitTypeCode added.
            if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
            {
                strSql = @"Select a.TraitTypeId,a.TraitTypeCode, a.TraitTypeName, b.TraitId, b.TraitCode,
                        b.Trait,NTILE( (Select COUNT(*)from GoodsTraitItem) )Over(order by a.TraitTypeId)as 'ItemId',
                        CAST(a.TraitTypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid' {0}
                    From GoodsTraitType a , GoodsTraitItem b 
                    Where a.TraitTypeId=b.TraitTypeId  {1}
                    Order By b.TraitTypeId,b.TraitCode";
            }

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);

            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        /// <summary>
        /// 取商品品牌明细数据
        /// </summary>
        /// <param name="lstGoodsId"></param>
        /// <returns></returns>
        public static DataTable GetGoodsTraitLine(IList<string> lstGoodsId)
        {
            // Brand lines for the given goods ids, queried directly and not cached. The same
            // blank, duplicate and empty-list rules as GetGoodsSKU1 apply.
            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsTrait，不能传入空列表参数。");

            lstGoodsId = lstGoodsId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstGoodsId == null || lstGoodsId.Count == 0) throw new Exception("取GoodsTrait，不能传入空列表参数。");

            var strGoodsIds = string.Join(",", lstGoodsId.ToArray());
            // Every GoodsTrait column is returned for goods matched through fGetIdStrListTable.
            var strSQL = @"Select a.* From GoodsTrait a Inner Join fGetIdStrListTable(@GoodsIds) on getid=a.goodsid";

            DataTable dtRelGTrait = new DataTable();
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                db.AddParameter("@GoodsIds", strGoodsIds);
                dtRelGTrait = db.ExecuteSQL(strSQL);
            }
            dtRelGTrait.TableName = _GoodsTraitLineTableName;
            return dtRelGTrait;
        }

        #endregion
        #region 区域 
        /// <summary>
        /// 取区域数据（根据操作员权限）
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetArea(string AcntCode, string ConnectString, string OperatorId)
        {
            // Area is registered with zero keep time, so this call reaches the database each time.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _AreaTableName);

            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);
                if (objOpr != null && objOpr.GetValue<bool>("allarea", false))
                    return dt_cache.Copy();

                // AreaLimit also has zero keep time and is read fresh for the filter.
                var dt_limit = GetDataTable(AcntCode, ConnectString, _AreaLimitTableName);

                // Keeps areas paired with this operator in the limit table by (oprid, areaid).
                // OperatorId is converted to int inside the join, so a non-numeric id throws
                // there.
                var q = from d in dt_cache.AsEnumerable()
                        join l in dt_limit.AsEnumerable()
                            on new { operatorid = Convert.ToInt32(OperatorId), 
                                     areaid = d.Field<int>("areaid") }
                            equals new { operatorid = l.Field<int>("oprid"), 
                                        areaid = l.Field<int>("areaid") }
                        select d;

                var dt_new = (q.Count() > 0 ? q.CopyToDataTable() : dt_cache.Clone());
                return dt_new;
            }
        }
        /// <summary>
        /// 设置区域数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetAreaChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // Clears the Area table for the account; the change is broadcast to peers through
            // ClearDataTable.
            ClearDataTable(AcntCode, Oper, _AreaTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _AreaTableName));
        }
        /// <summary>
        /// 设置区域权限状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetAreaLimitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _AreaLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _AreaLimitTableName));
        }
        /// <summary>
        /// 从数据库中查找区域数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetAreaFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // M logins get a constant Stt of 1 plus LinkAreaId. Slot {1} receives an And clause
            // when a version field exists.
            var sql = @"Select AreaId,AreaCode,AreaName,Stt {0} From Area {1}";
            if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                sql = @"Select AreaId,AreaCode,AreaName,1 as Stt,LinkAreaId {0} From Area {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 从数据库中查找区域权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetAreaLimitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Every column of OprArea, one row per operator/area grant, used by the join in
            // GetArea.
            var sql = @"Select * {0} From OprArea {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        } 
        #endregion
        #region 部门 
        /// <summary>
        /// 取部门数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetDept(string AcntCode, string ConnectString, string OperatorId)
        { 
            // Zero keep time: each call reads Dept from the database and returns a copy of the
            // result.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _DeptTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置部门数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetDeptChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _DeptTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _DeptTableName));
        }
        /// <summary>
        /// 从数据库中查找部门数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetDeptFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select DeptId,DeptCode,DeptName,Stt {0} From Dept {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 工位 
        /// <summary>
        /// 取工位数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetStation(string AcntCode, string ConnectString, string OperatorId)
        {
            // Station uses the same zero-keep path as Dept, so nothing is retained between calls.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _StationTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置工位数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetStationChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _StationTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _StationTableName));
        }
        /// <summary>
        /// 从数据库中查找工位数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetStationFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select StatId,StatCode,StatName,Stt {0} From Station {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 供应商 
        /// <summary>
        /// 取供应商数据
        /// </summary>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetSupplier(string OperatorId, IList<string> lstId, IList lstTrait = null)
        {
            // A null id list becomes empty, and blanks and duplicates are removed. Each id must
            // parse as Int64. The area and employee tree parameters reuse the empty schema of the
            // id table.
            if (lstId == null) lstId = new List<string>();

            if (lstId.Count > 0)
                lstId = lstId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            #region 入参表变量
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(System.Int64));
            foreach (var id in lstId)
            {
                DataRow dr = dt.NewRow();
                dr.SetField("Id", Convert.ToInt64(id));
                dt.Rows.Add(dr);
            }

            DataTable dt2 = new DataTable();

            //设置列标题
            dt2.Columns.Add("TraitTypeId", typeof(int));
            dt2.Columns.Add("TraitId", typeof(int));

            if (lstTrait != null)
            {
                //将参数绑定到数据表中
                foreach (var obj in lstTrait)
                {
                    if (!(obj is IHashObject))
                        continue;

                    string TraitTypeId = (obj as IHashObject).GetValue<string>("traittypeid", "");
                    string TraitId = (obj as IHashObject).GetValue<string>("traitid", "");
                    if (string.IsNullOrEmpty(TraitTypeId) || string.IsNullOrEmpty(TraitId))
                    {
                        continue;
                    }
                    try
                    {
                        DataRow dr2 = dt2.NewRow();
                        dr2.SetField("TraitTypeId", Convert.ToInt32(TraitTypeId));
                        dr2.SetField("TraitId", Convert.ToInt32(TraitId));
                        dt2.Rows.Add(dr2);
                    }
                    catch (Exception) { }
                }
            }
            #endregion

            DataTable dsRelCtm = new DataTable();
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                //出参表变量
                db.AddParameter("@tvpSplId", dt);
                db.AddParameter("@tvpSplTrait", dt2);    //查询供应商 
                db.AddParameter("@tvpAreaTreeId", dt.Clone());
                db.AddParameter("@tvpElyTreeId", dt.Clone());

                // OperatorId is converted to int here, so a non-numeric id throws before the
                // procedure runs.
                db.AddParameter("@OprId", Convert.ToInt32(OperatorId));
                // With no ids, the text A.splid = -1 is added to the procedure's filter.
                db.AddParameter("@Where", (dt.Rows.Count == 0 ? " And A.splid = -1 " : ""));
                db.AddParameter("@CnlId", "");      //不限渠道

                db.AddParameter("@pageIndex", 0);
                db.AddParameter("@PageSize", 0);
                db.AddOutputParameter("@Count", 0L);
                IHashObject objRtn = new HashObject();
                dsRelCtm = db.ExecuteProcedureAndOutputParameter("pTCGetSupplier", out objRtn);
                var iCount = objRtn.GetValue<long>("@Count");
            }
            return dsRelCtm;
        }

        /// <summary>
        /// 取供应商权限数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetSupplierTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            // Supplier traits are cached under the 30-minute keep time. Edits to spltraittype or
            // spltraititem clear them.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _SupplierTraitTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置供应商权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSupplierTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SupplierTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SupplierTraitTableName));
        }
        /// <summary>
        /// 从数据库中查找供应商权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSupplierTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            // Supplier trait rows join type and item, with an ItemId from NTILE over the
            // SplTraitItem row count and a type_trait newid.
            strSql = @"Select a.TypeId, a.TypeCode,a.TypeName, b.TraitTypeId, b.TraitId, b.Trait ,b.TraitCode, 
                        NTILE( (Select COUNT(*)from SplTraitItem) )Over(order by b.TraitId)as 'ItemId',
                        CAST(a.TypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid' {0}
                    From SplTraitType a, SplTraitItem b 
                    Where a.TypeId=b.TraitTypeId {1}
                    Order By b.TraitTypeId,b.TraitId ";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 渠道 
        /// <summary>
        /// 取门店渠道
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        public static DataTable GetChannel(string AcntCode, string ConnectString, string OperatorId)
        {
            // Channel filter. admin and operators flagged allcnl see every channel; this method
            // has no M-login shortcut.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _ChannelTableName);

            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);
                if (objOpr != null && objOpr.GetValue<bool>("allcnl", false))
                    return dt_cache.Copy();

                var dt_limit = GetDataTable(AcntCode, ConnectString, _ChannelLimitTableName);

                int Operator = 0;
                // A non-numeric operator id returns the whole cached table instead of a filtered
                // one.
                try { Operator = Convert.ToInt32(OperatorId); } catch { return dt_cache.Copy(); }

                var q = from d in dt_cache.AsEnumerable()
                        join l in dt_limit.AsEnumerable()
                            on new { operatorid = Operator, cnlid = d.Field<int>("cnlid") }
                            equals new { operatorid = l.Field<int>("oprid"), cnlid = l.Field<int>("cnlid") }
                        select d;
                var dt_new = (q.Count() > 0 ? q.CopyToDataTable() : dt_cache.Clone());
                q = null;

                return dt_new;
            }
        }
        /// <summary>
        /// 设置渠道数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetChannelChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _ChannelTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _ChannelTableName));
        }
        /// <summary>
        /// 设置渠道权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetChannelLimitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _ChannelLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _ChannelLimitTableName));
        }
        /// <summary>
        /// 从数据库中查找渠道数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetChannelFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // M logins get fewer columns, a constant Stt of 1 and LinkCnlId. Both queries order by
            // cnlno.
            var sql = @"Select CnlId,ParId,CnlNo,ParNo,SonNum,
                               CnlCode,CnlName,Ppt,TypeId,AreaId,DftAcntId, 
                               DftSendWhs,DftTransWhs,Stt,SelfAccount,CostAcntType {0}
                             From Channel {1}  Order by cnlno ";

            if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                sql = @" Select CnlId,ParId,CnlNo,CnlCode,CnlName,Ppt,AreaId,DftSendWhs,1 as  Stt,LinkCnlId {0}
                             From Channel {1} Order by cnlno";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }

        /// <summary>
        /// 从数据库中查找渠道权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetChannelLimitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select * {0} From OprCnl {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 客户 
        /// <summary>
        /// 取客户数据
        /// </summary>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetCustomer(string OperatorId, IList<string> lstId, IList lstTrait = null)
        {
            // Same input shaping as GetSupplier, plus a channel tree parameter. OperatorId is
            // converted to int, and ids must parse as Int64.
            if (lstId == null) lstId = new List<string>();

            if (lstId.Count > 0)
                lstId = lstId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            #region 入参表变量
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(System.Int64));
            foreach (var id in lstId)
            {
                DataRow dr = dt.NewRow();
                dr.SetField("Id", Convert.ToInt64(id));
                dt.Rows.Add(dr);
            }

            DataTable dt2 = new DataTable();

            //设置列标题
            dt2.Columns.Add("TraitTypeId", typeof(int));
            dt2.Columns.Add("TraitId", typeof(int));

            if (lstTrait != null)
            {
                //将参数绑定到数据表中
                foreach (var obj in lstTrait)
                {
                    if (!(obj is IHashObject))
                        continue;

                    string TraitTypeId = (obj as IHashObject).GetValue<string>("traittypeid", "");
                    string TraitId = (obj as IHashObject).GetValue<string>("traitid", "");
                    if (string.IsNullOrEmpty(TraitTypeId) || string.IsNullOrEmpty(TraitId))
                    {
                        continue;
                    }
                    try
                    {
                        DataRow dr2 = dt2.NewRow();
                        dr2.SetField("TraitTypeId", Convert.ToInt32(TraitTypeId));
                        dr2.SetField("TraitId", Convert.ToInt32(TraitId));
                        dt2.Rows.Add(dr2);
                    }
                    catch (Exception) { }
                }
            }
            #endregion

            DataTable dsRelCtm = new DataTable();
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                //出参表变量
                db.AddParameter("@tvpCtmId", dt);
                db.AddParameter("@tvpCtmTrait", dt2);    //查询客户 
                db.AddParameter("@tvpAreaTreeId", dt.Clone());
                db.AddParameter("@tvpElyTreeId", dt.Clone());
                db.AddParameter("@tvpCnlTreeId", dt.Clone());

                db.AddParameter("@OprId", Convert.ToInt32(OperatorId));
                // With no ids, A.ctmid = -1 is added to the filter. @CnlId and @ppt are passed as
                // empty strings.
                db.AddParameter("@Where", (dt.Rows.Count == 0 ? " And A.ctmid = -1 " : ""));
                db.AddParameter("@CnlId", "");      //不限渠道
                db.AddParameter("@ppt", "");      //不限渠道

                db.AddParameter("@pageIndex", 0);
                db.AddParameter("@PageSize", 0);
                db.AddOutputParameter("@Count", 0L);
                IHashObject objRtn = new HashObject();
                dsRelCtm = db.ExecuteProcedureAndOutputParameter("pTCGetCustomer", out objRtn);
                var iCount = objRtn.GetValue<long>("@Count");
            }
            return dsRelCtm;
        }
        /// <summary>
        /// 取客户权限数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetCustomerTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _CustomerTraitTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 从数据库中查找客户权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetCustomerTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            strSql = @"Select a.TypeId, a.TypeCode,a.TypeName, b.TraitTypeId,b.TraitId, b.Trait,b.TraitCode,
                    CAST(a.TypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid' {0}
                    From  CtmTraitType a LEFT JOIN  CtmTraitItem b ON  a.TypeId=b.TraitTypeId 
                    {1} Order By a.TypeId,b.TraitId";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        /// <summary>
        /// 设置客户权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetCustomerTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _CustomerTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _CustomerTraitTableName));
        }

        /// <summary>
        /// Reads customer, trait type and trait triples from CtmLimit, with the usual version
        /// slots.
        /// </summary>
        private static DataTable GetCustomerGoodsTraitLimitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            strSql += @"Select CtmId,TraitTypeId,TraitId {0} from CtmLimit {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 仓库 
        /// <summary>
        /// 取门店仓库
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        public static DataTable GetWarehouse(string OperatorId, IList<string> lstId, IList lstTrait = null)
        {
            // Warehouse lookup through pTCGetWarehouse. Input shaping matches GetCustomer, except
            // that OperatorId is passed as text rather than converted.
            if (lstId == null) lstId = new List<string>();

            if (lstId.Count > 0)
                lstId = lstId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            #region 入参表变量
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(System.Int64));
            foreach (var id in lstId)
            {
                DataRow dr = dt.NewRow();
                dr.SetField("Id", Convert.ToInt64(id));
                dt.Rows.Add(dr);
            }

            DataTable dt2 = new DataTable();

            //设置列标题
            dt2.Columns.Add("TraitTypeId", typeof(int));
            dt2.Columns.Add("TraitId", typeof(int));

            if (lstTrait != null)
            {
                //将参数绑定到数据表中
                foreach (var obj in lstTrait)
                {
                    if (!(obj is IHashObject))
                        continue;

                    string TraitTypeId = (obj as IHashObject).GetValue<string>("traittypeid", "");
                    string TraitId = (obj as IHashObject).GetValue<string>("traitid", "");
                    if (string.IsNullOrEmpty(TraitTypeId) || string.IsNullOrEmpty(TraitId))
                    {
                        continue;
                    }
                    try
                    {
                        DataRow dr2 = dt2.NewRow();
                        dr2.SetField("TraitTypeId", Convert.ToInt32(TraitTypeId));
                        dr2.SetField("TraitId", Convert.ToInt32(TraitId));
                        dt2.Rows.Add(dr2);
                    }
                    catch (Exception) { }
                }
            }
            #endregion

            DataTable dsRelCtm = new DataTable();
            using (DbHelper db = AppUtils.UserInfo.CreateDbHelper())
            {
                //出参表变量
                db.AddParameter("@tvpWhsId", dt);
                db.AddParameter("@tvpWhsTrait", dt2);    //查询客户 
                db.AddParameter("@tvpAreaTreeId", dt.Clone());
                db.AddParameter("@tvpElyTreeId", dt.Clone());
                db.AddParameter("@tvpCnlTreeId", dt.Clone());

                db.AddParameter("@OprId", OperatorId);
                db.AddParameter("@Where", (dt.Rows.Count == 0 ? " And A.ctmid = -1 " : ""));
                db.AddParameter("@CnlId", "");      //不限渠道
                db.AddParameter("@ppt", "");      //不限渠道

                db.AddParameter("@pageIndex", 0);
                db.AddParameter("@PageSize", 0);
                db.AddOutputParameter("@Count", 0L);
                IHashObject objRtn = new HashObject();
                dsRelCtm = db.ExecuteProcedureAndOutputParameter("pTCGetWarehouse", out objRtn);
                var iCount = objRtn.GetValue<long>("@Count");
            }
            return dsRelCtm;
        }

        public static DataTable GetOprWhs(string AcntCode, string ConnectString, string OperatorId)
        {

            var sql = string.Format("Select * From OprWhs Where oprid=@OprId");
            string[] strKeys = { "@OprId" };
            IHashObject ps = new HashObject(strKeys, new object[] { OperatorId });

            return GetDataTableFromDb(sql, ConnectString, ps);
        }
        /// <summary>
        /// 取仓库权限数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetWarehouseTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _WarehouseTraitTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 从数据库中查找仓库权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetWarehouseTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            // Warehouse trait types are left-joined to their items, so a type with no items still
            // yields one row with null item columns.
            strSql = @"Select a.TypeId, a.TypeCode,a.TypeName,b.TraitTypeId, b.TraitId, b.Trait,b.TraitCode,
                    CAST(a.TypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid'{0}
                    From  WhsTraitType a LEFT JOIN  WhsTraitItem b ON  a.TypeId=b.TraitTypeId 
                    {1} Order By a.TypeId,b.TraitId ";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        /// <summary>
        /// 设置仓库权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetWarehouseTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _WarehouseTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _WarehouseTraitTableName));
        }
        #endregion 
        #region 员工 
        /// <summary>
        /// 取员工数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetEmployee(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _EmployeeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置员工数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetEmployeeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _EmployeeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _EmployeeTableName));
        }
        /// <summary>
        /// 从数据库中查找员工数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetEmployeeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // M logins omit StatId and DeptId from the employee columns.
            var sql = "SELECT ElyId,ElyCode,ElyName,Sex,EntryDate,StatId,DeptId,Stt,DemitDate{0} FROM Employee {1}";

            if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                sql = "SELECT ElyId,ElyCode,ElyName,Sex,EntryDate,Stt,DemitDate {0} FROM Employee {1} ";
                    
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 操作员 
        /// <summary>
        /// 取操作员数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetOperator(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cached operator table, read by GetOperatorData for each permission check.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _OperatorTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置操作员数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetOperatorChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            // An operator edit also clears every operator-limit table, since rights are stored per
            // operator. Names never cached locally are still broadcast to peers before the local
            // check.
            ClearDataTable(AcntCode, Oper, _OperatorTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _OperatorTableName));

            ClearDataTable(AcntCode, Oper, _PriceTypeLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _PriceTypeLimitTableName));

            ClearDataTable(AcntCode, Oper, _AreaLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _AreaLimitTableName));

            ClearDataTable(AcntCode, Oper, _ChannelLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _ChannelLimitTableName));

            ClearDataTable(AcntCode, Oper, _GoodsLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsLimitTableName));

            ClearDataTable(AcntCode, Oper, _GoodsTraitLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _GoodsTraitLimitTableName));
        }
        /// <summary>
        /// 从数据库中查找操作员数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetOperatorFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // The full query carries the All* flags read by the filters: allprice, allarea,
            // allcnl, allbrand, allclass and alldesk. The M query selects none of them.
            var sql = @"Select OprId,OprCode,OprName,SelfBillOnly,Stt,
                                Pos,AllPrice,AllArea,ShopOpr,Ppt,MinDis,
                                AllCnl,AllBrand,AllClass,AllWhs,AllCtm,AllSpl,AllDesk,
                                HideInObj,HideOutObj,SetQuery,LockId,LockLvl ,DisPwd,DaysLimit {0}
                              From Operator {1}";

            if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                sql = "Select OprId,OprCode,OprName,elyid,DaysLimit,isMaster,stt,sysrow {0} FROM Operator {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }

        /// <summary>
        /// 取操作员数据
        /// </summary>
        /// <param name="AcntCode"></param> 
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static IHashObject GetOperatorData(string AcntCode, string ConnectString, string OperatorId)
        {
            // Finds one operator row in the cached table with DataTable.Select. The first match is
            // converted to a HashObject; null is returned when there is none.
            var dt_opr = GetOperator(AcntCode, ConnectString, OperatorId);
            // An empty id becomes oprid=-1. Other values are placed into the filter text as given.
            var sOfilter = string.Format("oprid={0}", string.IsNullOrEmpty(OperatorId) ? "-1" : OperatorId);
            var drOpr = dt_opr.Select(sOfilter);
            if (drOpr.Length == 0)
                return null;

            var objOpr = DataUtils.ConvertDataRowToHashObject(drOpr[0]);
            return objOpr;
        }
        #endregion
        #region 帐户（银行账户、现金账户、银行账户）

        /// <summary>
        /// 取帐户数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetBaseAcnt(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _BaseAcntTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置帐户数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetBaseAcntChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _BaseAcntTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _BaseAcntTableName));
        }
        /// <summary>
        /// 从数据库中查找帐户数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetBaseAcntFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Account titles are read from dbo.AcntTitle and cached under the BaseAcnt name. Edits
            // reported as acnttitle clear them.
            string strSql = "SELECT cnlid,AcntId,ParId,AcntNo,ParNo,AcntCode,AcntName,ppt,AccountItem {0} FROM dbo.AcntTitle {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 交易方式
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeStock(string AcntCode, string ConnectString, string OperatorId)
        {
            // The Trade* getters below share one pattern: a cached copy with the 30-minute keep
            // time and no operator filtering.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeStockTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeStockChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeStockTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeStockTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeStockFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode {0} From TradeStock {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }

        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeOrder(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeOrderTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeOrderChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeOrderTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeOrderTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeOrderFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // TradeOrder adds Ppt, the send and receive types, and discount columns to the common
            // id/name/code set.
            var sql = @"Select TradeId,TradeName,TradeCode,Ppt, 
                               SendType,ReceiveType,Dis,VldDis,SendType,ReceiveType {0} From TradeOrder {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeIn(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeInTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeInChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeInTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeInTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeInFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode,VldDis,Dis {0} From TradeIn {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeSend(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeSendTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeSendChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeSendTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeSendTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeSendFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode,VldDis,Dis,CalcFlag{0} From TradeSend {1}";
            
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeIvc(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeIvcTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeIvcChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeIvcTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeIvcTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeIvcFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode{0} From TradeIvc {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradeMoney(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradeMoneyTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradeMoneyChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradeMoneyTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradeMoneyTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradeMoneyFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode,SysRow,AcntId {0} From TradeMoney {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 交易方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetTradePay(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _TradePayTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置交易方式表数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetTradePayChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _TradePayTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _TradePayTableName));
        }
        /// <summary>
        /// 从数据库中查找缴款形式表数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetTradePayFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select TradeId,TradeName,TradeCode {0} From TradePay {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 单据类型

        /// <summary>
        /// 取单据类型
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetBillType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Bill types are cached per account and cleared on billtype edits.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _BillTypeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置单据类型数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetBillTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _BillTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _BillTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找单据类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetBillTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Each row lists a bill type with its header and detail table names plus print
            // settings.
            var sql = @"Select TypeNo,TypeName,DftStyle,TabName,TabDetailName,detailrow,printfield,ifstyle {0} From BillType {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 价格方案
        /// <summary>
        /// 取价格方案（根据操作员权限）
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetPriceType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Price-type filter. admin, M logins and operators flagged allprice see every price
            // type.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _PriceTypeTableName);

            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else if (AppUtils.UserInfo.LoginSysTag.Equals(SysTag.M.ToString()))
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);
                if (objOpr != null && objOpr.GetValue<bool>("allprice", false))
                    return dt_cache.Copy();

                var dt_limit = GetDataTable(AcntCode, ConnectString, _PriceTypeLimitTableName);

                // typeid and pricetypeid are read as object and converted to int, so either
                // numeric column type joins. OperatorId is converted inside the join.
                var q = from d in dt_cache.AsEnumerable()
                        join l in dt_limit.AsEnumerable()
                            on new { operatorid = Convert.ToInt32(OperatorId), 
                                     pricetypeid = Convert.ToInt32(d.Field<object>("typeid")) }
                            equals new { operatorid = l.Field<int>("oprid"), pricetypeid = Convert.ToInt32(l.Field<object>("pricetypeid")) }
                        select d;

                var dt_new = (q.Count() > 0 ? q.CopyToDataTable() : dt_cache.Clone());
                return dt_new;
            }
        }
        /// <summary>
        /// 设置价格方案数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetPriceTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _PriceTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _PriceTypeTableName));
        }
        /// <summary>
        /// 设置价格方案权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetPriceTypeLimitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _PriceTypeLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _PriceTypeLimitTableName));
        }
        /// <summary>
        /// 从数据库中查找价格方案数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetPriceTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select *{0} From PriceType {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 从数据库中查找价格方案权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetPriceTypeLimitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Reads every row of OprPrice with no version slots; the VerField and MaxVer arguments
            // are not used.
            var sql = @"Select * From OprPrice";
            return GetDataTableFromDb(sql, ConnectString);
        } 
        #endregion
        #region SKU类型
        /// <summary>
        /// 取SKU类型
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetSKUType(string AcntCode, string ConnectString, string OperatorId)
        {
            var dt_cache = GetDataTable(AcntCode, ConnectString, _SKUTypeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置SKU类型数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSKUTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SKUTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SKUTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找SKU类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSKUTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // SKU types are ordered by TypeId. The Where clause sits before Order by, so a version
            // filter would stay valid SQL.
            var sql = @"Select typeid,typename,showcode {0} From SKUType {1} Order by TypeId";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region SKU1
        /// <summary>
        /// 取SKU1
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetSKU1(string AcntCode, string ConnectString, string OperatorId)
        {
            // SKU1 values, cached copy with the 30-minute keep time.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _SKU1TableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置SKU1数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSKU1Changed(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SKU1TableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SKU1TableName));
        }
        /// <summary>
        /// 从数据库中查找SKU1数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSKU1FromDb(string ConnectString, string VerField, long MaxVer)
        {
            // All SKU1 columns are selected, so the cached schema follows the database table.
            var sql = @"Select *{0} From SKU1 {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region SKU2
        /// <summary>
        /// 取SKU2
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetSKU2(string AcntCode, string ConnectString, string OperatorId)
        {
            // SKU2 values, cached copy, cleared on sku2 edits.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _SKU2TableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置SKU2数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSKU2Changed(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SKU2TableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SKU2TableName));
        }
        /// <summary>
        /// 从数据库中查找SKU2数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSKU2FromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select * {0} From SKU2 {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 取SKU1分组
        /// </summary>
        /// <param name="lstGroupId"></param>
        /// <returns></returns>
        public static DataTable GetSKU1Group(IList<string> lstGroupId)
        {
            // A null list becomes empty, blanks and duplicates are removed, and an empty result
            // throws. The ids reach fGetIdStrListTable as one comma-separated string.
            if (lstGroupId == null) lstGroupId = new List<string>();

            if (lstGroupId.Count > 0)
                lstGroupId = lstGroupId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstGroupId == null || lstGroupId.Count == 0) throw new Exception("取SKU1Group，不能传入空列表参数。");

            var strGoodsIds = string.Join(",", lstGroupId.ToArray());
            var strSQL = @"Select GroupId,SKUId,GroupName From SKU1Group sg Inner Join fGetIdStrListTable(@GroupIds)  on getid = sg.groupid ";
            DataTable dt = new DataTable();
            using (var db = AppUtils.UserInfo.CreateDbHelper())
            {
                db.AddParameter("@GroupIds", strGoodsIds);
                dt = db.ExecuteSQL(strSQL);
            }
            dt.TableName = _SKU1GroupTableName;
            return dt;
        }

        /// <summary>
        /// 取SKU2分组
        /// </summary>
        /// <param name="lstGroupId"></param>
        /// <returns></returns>
        public static DataTable GetSKU2Group(IList<string> lstGroupId)
        {
            if (lstGroupId == null) lstGroupId = new List<string>();

            if (lstGroupId.Count > 0)
                lstGroupId = lstGroupId.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();

            if (lstGroupId == null || lstGroupId.Count == 0) throw new Exception("取SKU2Group，不能传入空列表参数。");

            var strGoodsIds = string.Join(",", lstGroupId.ToArray());
            // Rows are ordered by group, start column, group order and SKU code. Only groups whose
            // SKU exists in Sku2 are returned.
            var strSQL = @"
            Select sg.GroupId,sg.SKUId,sg.startcol,sg.GroupName
            From SKU2Group sg 
            Inner Join fGetIdStrListTable(@GroupIds)  on getid = sg.GroupId 
            Inner Join Sku2 s On sg.Skuid=s.skuid
            Order by sg.GroupId,sg.startcol,sg.ord,s.skcode";
            DataTable dt = new DataTable();
            using (var db = AppUtils.UserInfo.CreateDbHelper())
            {
                db.AddParameter("@GroupIds", strGoodsIds);
                dt = db.ExecuteSQL(strSQL);
            }
            dt.TableName = _SKU2GroupTableName;
            return dt;
        }

        #endregion
        #region 收银台
        /// <summary>
        /// 取收银台（根据操作员权限）
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetCashDesk(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cash-desk filter. admin and operators flagged alldesk see every desk; this method
            // has no M-login shortcut.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _CashDeskTableName);

            if (_PowerOperId == OperatorId.ToLower())//经理权限
                return dt_cache.Copy();
            else
            {
                var objOpr = GetOperatorData(AcntCode, ConnectString, OperatorId);
                if (objOpr != null && objOpr.GetValue<bool>("alldesk", false))
                    return dt_cache.Copy();

                var dt_limit = GetDataTable(AcntCode, ConnectString, _CashDeskLimitTableName);

                // Keeps desks paired with this operator by (oprid, deskid). OperatorId is
                // converted to int inside the join.
                var q = from d in dt_cache.AsEnumerable()
                        join l in dt_limit.AsEnumerable()
                            on new { operatorid = Convert.ToInt32(OperatorId), deskid = d.Field<int>("deskid") }
                            equals new { operatorid = l.Field<int>("oprid"), deskid = l.Field<int>("deskid") }
                        select d;
                var dt_new = (q.Count() > 0 ? q.CopyToDataTable() : dt_cache.Clone());
                return dt_new;
            }  
        }
        
        /// <summary>
        /// 设置收银台数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetCashDeskChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _CashDeskTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _CashDeskTableName));
        }
        /// <summary>
        /// 设置收银台权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetCashDeskLimitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _CashDeskLimitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _CashDeskLimitTableName));
        }
        /// <summary>
        /// 从数据库中查找收银台数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetCashDeskFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Cash desks are stored with the computer name assigned to each desk.
            var sql = @"Select DeskId,DeskNo,DeskName,ComputerName {0} From CashDesk {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        /// <summary>
        /// 從數據庫中查找收银台权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetCashDeskLimitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"SELECT * {0} FROM OprDesk {1}";
            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);
            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
         
        #region 支付类型
        /// <summary>
        /// 取支付类型
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetCashType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Payment types, cached copy with no operator filter.
            var dt_cache = GetDataTable(AcntCode, ConnectString, _CashTypeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置支付类型数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetCashTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _CashTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _CashTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找支付类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetCashTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var sql = @"Select * {0} From CashType {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 会员信息
        /// <summary>
        /// 取会员权限数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public static DataTable GetVIPTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            // VIP traits are cached and cleared on viptraittype or viptraititem edits.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _VIPTraitTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置会员权限数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetVIPTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _VIPTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _VIPTraitTableName));
        }
        /// <summary>
        /// 从数据库中查找会员权限数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetVIPTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            // Types are left-joined to items, with a type_trait newid, ordered by type then trait.
            strSql = @"Select a.TraitTypeId, a.TraitTypeCode,a.TraitTypeName, b.TraitId, b.Trait,b.TraitCode,CAST(a.TraitTypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid'
                             {0} From  VIPTraitType a LEFT JOIN  VIPTraitItem b ON  a.TraitTypeId=b.TraitTypeId {1} Order By a.TraitTypeId,b.TraitId";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 会员信息明细
        /// <summary>
        /// 取会员权限数据
        /// </summary>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetVIPTraitLine(string AcntCode, string ConnectString, string OperatorId)
        {
            // Per-member trait lines, cached for the account.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _VIPTraitLineTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置会员权限数据状态
        /// </summary>
        /// <param name="ConnectString"></param>
        private static void SetVIPTraitLineChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _VIPTraitLineTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _VIPTraitLineTableName));
        }
        /// <summary>
        /// 从数据库中查找会员权限明细数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetVIPTraitLineFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string strSql = string.Empty;
            // One row per member, trait type and trait, read from VIPTrait.
            strSql += @"Select VIPId,TraitTypeId,TraitId {0} from VIPTrait {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);

            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 卡类型
        /// <summary>
        /// 取卡类型
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetCardType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Card types, cached copy, cleared on cardtype edits.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _CardTypeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置卡类型数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetCardTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _CardTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _CardTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找卡类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetCardTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Card type rows carry point rules, discount settings and validity dates.
            string sql = @"Select TypeId,TypeCode,TypeName,PreCode,BasePoint,PointRule,GivePoint,Ppt,Discount,
                             DisType,MulDis,MulDisType,MulDisMax,MulDisObj,MulDisDft,Stt,StartDate,StopDate,PointWarn {0}
                               From CardType {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion

        #region 服务类别

        /// <summary>
        /// 取服务类别
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetSVCType(string AcntCode, string ConnectString, string OperatorId)
        {
            // Service types use the ten-minute keep time.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _SVCTypeTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置服务类别数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSVCTypeChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SVCTypeTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SVCTypeTableName));
        }
        /// <summary>
        /// 从数据库中查找服务类型数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSVCTypeFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Service types carry scope flags (shop, goods, total) and discount switches.
            var strSql = "SELECT TypeId,TypeCode,TypeName,AllShop,AllGoods,AllTotal,MinDiscount,ifProm,IfDis,IfSpec,IfRet {0} FROM SVCType {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            strSql = string.Format(strSql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion
        #region 收支项目
        /// <summary>
        /// 取收支项目
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetEpsItem(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cached expense items, returned as a copy.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _EpsItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置收支项目数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetEpsItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _EpsItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _EpsItemTableName));
        }
        /// <summary>
        /// 从数据库中查找收支项目数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetEpsItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Each row carries a parent id, level and number path, so clients can rebuild the item
            // tree.
            string sql = @" Select EpsId,ParId,EpsCode,EpsName,Ppt,Spell,AcntId,Lvl,EpsNo,ParNo {0} From EpsItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion

        #region 管理项目
        /// <summary>
        /// 取管理项目
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetIcmItem(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cached IcmItem rows, returned as a copy.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _IcmItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置管理项目数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetIcmItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _IcmItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _IcmItemTableName));
        }
        /// <summary>
        /// 从数据库中查找管理项目数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetIcmItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string sql = @" Select IcmId,ParId,IcmCode,IcmName,Ppt,Spell,AcntId,Lvl,IcmNo,ParNo {0} From IcmItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
         
        #region 调整项目
        /// <summary>
        /// 取调整项目
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetAdjItem(string AcntCode, string ConnectString, string OperatorId)
        {
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _AdjItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置调整项目数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetAdjItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _AdjItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _AdjItemTableName));
        }
        /// <summary>
        /// 从数据库中查找调整项目数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetAdjItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Adjustment items with spell code and linked account id.
            string sql = @" Select AdjId,AdjCode,AdjName,Spell,AcntId {0} From AdjItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 减免项目
        /// <summary>
        /// 取减免项目
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetDisItem(string AcntCode, string ConnectString, string OperatorId)
        {
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _DisItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置减免项目数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetDisItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _DisItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _DisItemTableName));
        }
        /// <summary>
        /// 从数据库中查找减免项目数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetDisItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string sql = @" Select DisId,DisCode,DisName,Spell,AcntId {0} From DisItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion 
        #region 结算项目
        /// <summary>
        /// 取结算项目
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetStlItem(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cached settlement items, returned as a copy.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _StlItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置结算项目数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetStlItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _StlItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _StlItemTableName));
        }
        /// <summary>
        /// 从数据库中查找结算项目数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetStlItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Settlement items also carry a customer id alongside the tree columns.
            string sql = "SELECT StlId,ctmid ,ParId,StlCode,StlName,Spell,Ppt,AcntId,Lvl,StlNo,ParNo {0} FROM StlItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
         
        #region 付款方式
        /// <summary>
        /// 取付款方式
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetPayItem(string AcntCode, string ConnectString, string OperatorId)
        {
            // Cached payment items, returned as a copy.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _PayItemTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置付款方式数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetPayItemChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _PayItemTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _PayItemTableName));
        }
        /// <summary>
        /// 从数据库中查找付款方式数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetPayItemFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string sql = @"SELECT PayId,PayCode,PayName,Spell {0} FROM PayItem {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 店主信息
        /// <summary>
        /// 取店主信息
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetShopOpr(string AcntCode, string ConnectString, string OperatorId)
        {
            // Shop operators, cached and cleared on shopopr edits.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _ShopOprTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置店主信息数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetShopOprChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _ShopOprTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _ShopOprTableName));
        }
        /// <summary>
        /// 从数据库中查找店主信息数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetShopOprFromDb(string ConnectString, string VerField, long MaxVer)
        {
            string sql = @"Select OprId,OprCode,OprName,ElyId,Stt, CtmId,Ppt,MinDis,LimitTotal {0} From ShopOpr {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }

        /// <summary>
        /// 取店主信息对象
        /// </summary>
        /// <param name="AcntCode"></param> 
        /// <param name="ConnectString"></param>
        /// <param name="ShopOprId"></param>
        /// <returns></returns>
        public static IHashObject GetShopOprData(string AcntCode, string ConnectString, string ShopOprId)
        {
            // Works like GetOperatorData but against ShopOpr. The id is placed into the filter as
            // given, with no substitute for an empty value.
            var dt_opr = GetShopOpr(AcntCode, ConnectString, ShopOprId);
            var sOfilter = string.Format("oprid={0}", ShopOprId);
            var drOpr = dt_opr.Select(sOfilter);
            if (drOpr.Length == 0)
                return null;

            var objOpr = DataUtils.ConvertDataRowToHashObject(drOpr[0]);
            return objOpr;
        }
        #endregion

        #region 系统参数
        /// <summary>
        /// 取系统参数
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetSysCon(string AcntCode, string ConnectString, string OperatorId)
        {
            // System parameters, cached copy.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _SysConTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置系统参数数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetSysConChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _SysConTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _SysConTableName));
        }
        /// <summary>
        /// 从数据库中查找系统参数数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetSysConFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Rows are code, ppt and value triples from dbo.SysCon.
            string sql = "  SELECT Code,ppt,Value {0} FROM dbo.SysCon {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion
        #region 系统精度
        /// <summary>
        /// 取系统参数
        /// </summary>
        /// <param name="AcntCode"></param>
        /// <param name="ConnectString"></param>
        /// <param name="OperatorId"></param>
        /// <returns></returns>
        public static DataTable GetPrec(string AcntCode, string ConnectString, string OperatorId)
        {
            // Precision settings, cached under the Prec name.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _PrecTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置系统参数数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetPrecChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _PrecTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _PrecTableName));
        }
        /// <summary>
        /// 从数据库中查找系统精度数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetPrecFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Every Prec column is selected.
            string sql = "  SELECT * {0} FROM Prec {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("Where {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion

        #region 分类属性
        /// <summary>
        /// 取门店分类属性
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        public static DataTable GetBinTrait(string AcntCode, string ConnectString, string OperatorId)
        {
            // Bin traits, cached copy, cleared on bintraittype or bintraititem edits.
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _BinTraitTableName);
            return dt_cache.Copy();
        }
        /// <summary>
        /// 设置分类属性数据状态
        /// </summary>
        /// <param name="AcntCode"></param>
        private static void SetBinTraitChanged(string AcntCode, OperType Oper = OperType.删除, StringBuilder sbMsg = null)
        {
            ClearDataTable(AcntCode, Oper, _BinTraitTableName);
            if (sbMsg != null) sbMsg.AppendLine(string.Format("清除缓存表名：{0}；", _BinTraitTableName));
        }
        /// <summary>
        /// 从数据库中查找分类属性数据
        /// </summary>
        /// <returns></returns>
        private static DataTable GetBinTraitFromDb(string ConnectString, string VerField, long MaxVer)
        {
            var strSql = string.Empty;
            // Has no version slots, so VerField and MaxVer are not used. Types are left-joined to
            // items with a type_trait newid.
            strSql = @"Select a.TraitTypeId, a.TraitTypeCode,a.TraitTypeName, 
                    b.TraitId, b.TraitName,b.TraitCode,CAST(a.TraitTypeId AS varchar)+'_'+CAST(b.TraitId AS varchar) AS 'newid'
                    From  BinTraitType a LEFT JOIN  BinTraitItem b ON  a.TraitTypeId=b.TraitTypeID  Order By a.TraitTypeId,b.TraitId";

            return GetDataTableFromDb(strSql, ConnectString);
        }
        #endregion

        #region 单据类型权限数据
        /// <summary>
        /// Declared here but registered in the static constructor. Const fields are compile-time
        /// values, so their position in the class has no effect.
        /// </summary>
        public const string _BillTypeLineSFuncTableName = "BillTypeFunction";
        const double _BTypeLineSFuncMinutes = 30;

        /// <summary>
        /// 取系统功能数据
        /// </summary>
        /// <param name="operatorId"></param>
        /// <param name="ppt"></param>
        /// <returns></returns>
        public static DataTable BillTypeFunction(string AcntCode, string ConnectString, string OperatorId)
        {
            DataTable dt_cache = GetDataTable(AcntCode, ConnectString, _BillTypeLineSFuncTableName);
            return dt_cache.Copy();
        }
         
        public static IHashObject BillTypeFunctionHash(string AcntCode, string ConnectString, string OperatorId, string TypeNo)
        {
            var dt_Func = BillTypeFunction(AcntCode, ConnectString, OperatorId);
            // Matches the bill type number as a quoted string. The first matching row becomes the
            // returned HashObject; null is returned when nothing matches.
            var sOfilter = string.Format("typeno='{0}'", TypeNo);
            var drOpr = dt_Func.Select(sOfilter);
            if (drOpr.Length == 0)
                return null;
            else
            {
                var objOpr = DataUtils.ConvertDataRowToHashObject(drOpr[0]);
                return objOpr;
            }
        }
        //单据类型和系统功能
        private static DataTable GetBillTypeSysFunFromDb(string ConnectString, string VerField, long MaxVer)
        {
            // Each function is linked to a bill type through text in ObjectParam. CHARINDEX finds
            // typeno=, the next 12 characters are cut out, and the 5 characters after the
            // 7-character prefix are kept. For example, typeno=10001&x yields 10001. Rows without
            // a FuncNo are dropped.
            var sql = @"SELECT dbo.BillType.TypeNo,SysFunction.Funcid,SysFunction.Funcno {0} FROM dbo.BillType 
        LEFT JOIN SysFunction ON BillType.TypeNo = SUBSTRING(SUBSTRING(LTRIM(ObjectParam),CHARINDEX('typeno=',ObjectParam),12),8,5) 
        WHERE FuncNo IS NOT NULL {1}";

            var sWhere = "";
            if (!string.IsNullOrEmpty(VerField))
                sWhere = string.Format("And {0}>{1}", VerField, MaxVer);

            sql = string.Format(sql, (string.IsNullOrEmpty(VerField) ? "" : "," + VerField), sWhere);
            return GetDataTableFromDb(sql, ConnectString);
        }
        #endregion

        #region 过滤品牌权限
        /// <summary>
        /// 过滤品牌权限
        /// </summary>
        /// <param name="dtTraitLine">品牌明细表</param>
        /// <param name="dtTraitLimit">品牌权限表</param>
        /// <param name="strIdField">编号</param>
        /// <returns></returns>
        public static DataTable FilterTraitLimit(DataTable dtData, DataTable dtTraitLine, DataTable dtTraitLimit, string strIdField)
        {
            // p1 collects the ids of trait lines whose trait type appears in the limit table but
            // whose exact type_trait pair does not. Example: limits (1,5), with lines goods 7 on
            // (1,6) and goods 8 on (1,5). Goods 7 goes into p1.
            var p1 = from tl in dtTraitLine.AsEnumerable()
                     join l1 in dtTraitLimit.AsEnumerable()
                         on tl.Field<object>("traittypeid").ToString()
                         equals l1.Field<object>("traittypeid").ToString() into gj1
                     from d1 in gj1.DefaultIfEmpty()
                     join l2 in dtTraitLimit.AsEnumerable()
                         on tl.Field<object>("traittypeid").ToString() + "_" + tl.Field<object>("traitid").ToString()
                         equals l2.Field<object>("traittypeid").ToString() + "_" + l2.Field<object>("traitid").ToString() into gj2
                     from d2 in gj2.DefaultIfEmpty()
                     where d1 != null && d2 == null
                     select new { id = tl.Field<object>(strIdField) };

            // Keeps every data row whose id, compared as a string, is absent from p1. In the
            // example, goods 8 and any goods with no lines in limited types remain.
            var q = from g in dtData.AsEnumerable()
                    join gj1 in p1.AsEnumerable()
                        on g.Field<object>(strIdField).ToString()
                        equals gj1.id.ToString() into gj2
                    from d in gj2.DefaultIfEmpty()
                    where d == null
                    select g;

            // An empty match returns a schema-only Clone, since CopyToDataTable throws on an empty
            // sequence.
            var dt = (q.Count() > 0 ? q.CopyToDataTable() : dtData.Clone());
            p1 = null;
            q = null;
            return dt;
        }

        #endregion
    }
}
