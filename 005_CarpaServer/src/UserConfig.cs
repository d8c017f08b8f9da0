/*
 * Loads name/value settings from three database tables into in-memory dictionaries, and exposes
 * the user settings as typed static properties. Each loader class keeps a synchronized Hashtable
 * keyed by connection string, so each database gets its own dictionary. DicData fills that entry
 * on its first read, and Refresh replaces it with a newly queried one. UserConfig reads every
 * setting through UserConfigBase.DicData on each access and converts the text, so a Refresh shows
 * up on the next read. InvalidateCache reloads the server-side dictionary first and then calls
 * Settings.InvalidateClientCache.
 */
using System;
using Galbenia.Web.Script;
using System.Collections;

namespace CarpaServer
{
    /// <summary>
    /// Holds the connection string that UserConfigBase falls back to when AppUtils.ConnectionString
    /// throws; SysDataBase and SysData1Base never read it.
    /// </summary>
    public class TestConsts
    {
        /// <summary>
        /// This field is public, static and not readonly, so it can be reassigned at run time. A
        /// new value only changes lookups made after the change, and dictionaries already cached
        /// under the old string stay in the cache.
        /// </summary>
        public static string ConnStr = "Password=YOUR_PASSWORD;Persist Security Info=True;User ID=SA;Initial Catalog=ERP50;Data Source=db.example";
        /// <summary>
        /// The constructor sets nothing; ConnStr is static and is read without an instance.
        /// </summary>
        public TestConsts()
        {
        }
    }

    /// <summary>
    /// Caches the UserConfig table, one dictionary per connection string; UserConfig derives from
    /// this class and reads its settings through DicData.
    /// </summary>
    class UserConfigBase
    {

        #region 单例结构-UserConfigBase

        /// <summary>
        /// Keys are connection strings and values are the IHashObject built by DoRefresh. The
        /// Synchronized wrapper makes each single get or set thread-safe, but DicData looks up and
        /// stores in two separate calls.
        /// </summary>
        protected static Hashtable cache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Returns the cached dictionary for the current connection and queries the database only
        /// when no entry exists yet. Two threads that miss at the same moment may each run
        /// DoRefresh; the entry stored last is the one that stays.
        /// </summary>
        public static IHashObject DicData
        {
            get
            {
                // Starts empty only so the variable is assigned; one of the two branches below
                // always replaces it.
                string conn = "";
                // Any exception from AppUtils.ConnectionString is caught and replaced by
                // TestConsts.ConnStr, so this getter does not fail for lack of a connection
                // string. A failure to connect then comes from DoRefresh instead.
                try
                {
                    conn = AppUtils.ConnectionString;
                }
                catch
                {   //测试模式会发生这个异常
                    conn = TestConsts.ConnStr;
                }
                // Hashtable returns null for a missing key rather than throwing, so the first read
                // for a connection string takes the branch below.
                IHashObject dic = (IHashObject)cache[conn];
                if (dic == null)
                {
                    // If DoRefresh throws, nothing is stored, so the next read runs the query
                    // again instead of caching a failure.
                    dic = DoRefresh(conn);
                    cache[conn] = dic;
                }
                return dic;
            }
        }

        /// <summary>
        /// Unlike DicData, this always queries the database and overwrites the entry for the
        /// current connection, creating it if absent. Callers already holding the old dictionary
        /// keep that object, and only later DicData reads see the new one. Entries for other
        /// connection strings are untouched.
        /// </summary>
        public static void Refresh()
        {
            // Uses the same fallback rule as DicData, so both resolve to the same cache key in
            // test mode.
            string conn = "";
            try
            {
                conn = AppUtils.ConnectionString;
            }
            catch
            {   //测试模式会发生这个异常
                conn = TestConsts.ConnStr;
            }
            // The new dictionary is fully built before this assignment, so a reader never gets a
            // half-filled one. If the query throws, the old entry stays in place.
            cache[conn] = DoRefresh(conn);
        }

        /// <summary>
        /// DoRefresh reads this field again on every load, and it is neither const nor readonly, so
        /// a change applies to the next load for any connection. DoRefresh expects the result
        /// columns configname and value.
        /// </summary>
        protected static string Sql = "SELECT configname,value FROM UserConfig";

        /// <summary>
        /// Builds a new dictionary from one query and returns it without touching the cache;
        /// DicData or Refresh stores it. When two rows share a configname, the later row in the
        /// result overwrites the earlier one. Values are stored as the row returns them, not
        /// converted to strings.
        /// </summary>
        private static IHashObject DoRefresh(string conn)
        {
            // A row whose configname is null or empty is skipped; every other row is still loaded
            // into the dictionary.
            string sql = UserConfigBase.Sql;
            IHashObject dic = new HashObject();
            // The helper is disposed when the block exits, including when Select or the loop
            // throws; the exception then passes to DicData or Refresh, which store nothing.
            using (DbHelper db = new DbHelper(conn, true))
            {
                // All rows are fetched in one call before the loop starts, so the dictionary
                // reflects the table as this single query saw it.
                IHashObjectList rds = db.Select(sql);
                foreach (IHashObject rd in rds)
                {
                    // Skips a row with a null or empty name; the rows after it are still read.
                    if (rd["configname"]==null || rd["configname"].ToString() == "")
                        continue;
                    // The key is the ToString of the name cell, so a numeric name such as 5 is
                    // stored under the text "5".
                    dic[rd["configname"].ToString()] = rd["value"];
                }
            }
            return dic;
        }

        #endregion

    }    

    /// <summary>
    /// Uses the same load-on-first-read cache as UserConfigBase, but reads the SysData table and
    /// keeps its own static cache field, so its entries never mix with the user settings even under
    /// the same connection string.
    /// </summary>
    class SysDataBase
    {


        #region 单例结构-SysDataBase
        protected static Hashtable cache = Hashtable.Synchronized(new Hashtable());
        public static IHashObject DicData
        {
            get
            {                
                // There is no fallback here. If AppUtils.ConnectionString throws, the exception
                // reaches the caller of DicData, whereas UserConfigBase switches to
                // TestConsts.ConnStr in that case.
                string conn = AppUtils.ConnectionString;
                IHashObject dic = (IHashObject)cache[conn];
                if (dic == null)
                {
                    // As in UserConfigBase, nothing is cached when the query throws, so the next
                    // read tries again.
                    dic = DoRefresh(conn);
                    cache[conn] = dic;
                }
                return dic;
            }
        }
       

        /// <summary>
        /// Reloads only this class's entry for the current connection. It is separate from
        /// UserConfigBase.Refresh, and UserConfig.InvalidateCache does not call it.
        /// </summary>
        public static void Refresh()
        {
            string conn = AppUtils.ConnectionString;                        
            cache[conn] = DoRefresh(conn);
        }

        /// <summary>
        /// The aliases rename SubName and SubValue so that DoRefresh can read the same column names
        /// as the UserConfig loader.
        /// </summary>
        protected static string Sql = "SELECT SubName as configname,SubValue AS Value FROM SysData ";

        /// <summary>
        /// Follows the same steps as UserConfigBase.DoRefresh: one query, rows without a name
        /// skipped, later duplicate names overwrite earlier ones, and values stored unconverted.
        /// </summary>
        private static IHashObject DoRefresh(string conn)
        {
            string sql = SysDataBase.Sql;
            IHashObject dic = new HashObject();
            // Disposal happens on every exit path, including a throw from Select or the loop.
            using (DbHelper db = new DbHelper(conn, true))
            {
                IHashObjectList rds = db.Select(sql);
                foreach (IHashObject rd in rds)
                {
                    // Same as the other loaders: an unnamed row is skipped.
                    if (rd["configname"] == null || rd["configname"].ToString() == "")
                        continue;
                    dic[rd["configname"].ToString()] = rd["value"];
                }
            }
            return dic;
        }
        #endregion
    }

    /// <summary>
    /// Repeats the same cache pattern a third time, reading the SysData1 table into a cache field
    /// of its own.
    /// </summary>
    class SysData1Base
    {


        #region 单例结构-SysData1Base
        protected static Hashtable cache = Hashtable.Synchronized(new Hashtable());
        public static IHashObject DicData
        {
            get
            {
                // As in SysDataBase, an exception from AppUtils.ConnectionString is not caught
                // here.
                string conn = AppUtils.ConnectionString;
                IHashObject dic = (IHashObject)cache[conn];
                if (dic == null)
                {
                    dic = DoRefresh(conn);
                    cache[conn] = dic;
                }
                return dic;
            }
        }


        /// <summary>
        /// Replaces the SysData1 entry for the current connection only; the SysData and UserConfig
        /// caches are not touched.
        /// </summary>
        public static void Refresh()
        {
            string conn = AppUtils.ConnectionString;
            cache[conn] = DoRefresh(conn);
        }

        /// <summary>
        /// Uses the same aliasing as SysDataBase.Sql, applied to the SysData1 table.
        /// </summary>
        protected static string Sql = "SELECT SubName as configname,SubValue AS Value FROM SysData1 ";

        /// <summary>
        /// A new dictionary is returned on each call; storing it is left to DicData or Refresh.
        /// </summary>
        private static IHashObject DoRefresh(string conn)
        {
            string sql = SysData1Base.Sql;
            IHashObject dic = new HashObject();
            using (DbHelper db = new DbHelper(conn, true))
            {
                IHashObjectList rds = db.Select(sql);
                foreach (IHashObject rd in rds)
                {
                    // An unnamed row is skipped here as well.
                    if (rd["configname"] == null || rd["configname"].ToString() == "")
                        continue;
                    dic[rd["configname"].ToString()] = rd["value"];
                }
            }
            return dic;
        }
        #endregion
    }

    /// <summary>
    /// Gives a typed view of the UserConfig table. Each protected underscore property fetches one
    /// raw text by key, and the public property of the same name converts it. The static members
    /// inherited from UserConfigBase are the same members, not copies, so DicData, Refresh and the
    /// cache are shared.
    /// </summary>
    class UserConfig : UserConfigBase
    {

        /// <summary>
        /// Each raw getter goes through DicData on every call and caches nothing per property, so a
        /// read after Refresh sees the reloaded value. A null value under the key makes ToString
        /// throw NullReferenceException, so the public property fails instead of returning a
        /// default.
        /// </summary>
        protected static string _AverageCostPrice { get { return UserConfigBase.DicData["AverageCostPrice"].ToString(); } }
        protected static string _jubuNew { get { return UserConfigBase.DicData["jubuNew"].ToString(); } }
        protected static string _Alltaxrate { get { return UserConfigBase.DicData["Alltaxrate"].ToString(); } }
        protected static string _Gridtype { get { return UserConfigBase.DicData["Gridtype"].ToString(); } }
        protected static string _ZekouValue { get { return UserConfigBase.DicData["ZekouValue"].ToString(); } }
        protected static string _PrintOrder { get { return UserConfigBase.DicData["PrintOrder"].ToString(); } }
        protected static string _Serial { get { return UserConfigBase.DicData["Serial"].ToString(); } }
        protected static string _Billcodeindex { get { return UserConfigBase.DicData["Billcodeindex"].ToString(); } }
        protected static string _SaleBillNum { get { return UserConfigBase.DicData["SaleBillNum"].ToString(); } }
        protected static string _IfBillCode { get { return UserConfigBase.DicData["IfBillCode"].ToString(); } }
        protected static string _NoBillCode { get { return UserConfigBase.DicData["NoBillCode"].ToString(); } }
        protected static string _PriceTrack { get { return UserConfigBase.DicData["PriceTrack"].ToString(); } }
        protected static string _DoubleUnit { get { return UserConfigBase.DicData["DoubleUnit"].ToString(); } }
        protected static string _SerialPrint { get { return UserConfigBase.DicData["SerialPrint"].ToString(); } }
        protected static string _BtypeAll { get { return UserConfigBase.DicData["BtypeAll"].ToString(); } }
        protected static string _PassOneDay { get { return UserConfigBase.DicData["PassOneDay"].ToString(); } }
        protected static string _AssessType { get { return UserConfigBase.DicData["AssessType"].ToString(); } }
        protected static string _MoveInOutKLimit { get { return UserConfigBase.DicData["MoveInOutKLimit"].ToString(); } }
        protected static string _ChgMoneyALimit { get { return UserConfigBase.DicData["ChgMoneyALimit"].ToString(); } }
        protected static string _IFSaleOrderSalePrice { get { return UserConfigBase.DicData["IFSaleOrderSalePrice"].ToString(); } }
        protected static string _IFBuyOrderBuyPrice { get { return UserConfigBase.DicData["IFBuyOrderBuyPrice"].ToString(); } }
        protected static string _IFSaleOrderCanQty { get { return UserConfigBase.DicData["IFSaleOrderCanQty"].ToString(); } }
        protected static string _IFBuyOrderSureQty { get { return UserConfigBase.DicData["IFBuyOrderSureQty"].ToString(); } }
        protected static string _IFSaleOrderShowQty { get { return UserConfigBase.DicData["IFSaleOrderShowQty"].ToString(); } }
        protected static string _IFBuyOrderShowQty { get { return UserConfigBase.DicData["IFBuyOrderShowQty"].ToString(); } }
        protected static string _IFSaleOrderShowArAp { get { return UserConfigBase.DicData["IFSaleOrderShowArAp"].ToString(); } }
        protected static string _IFBuyOrderShowArAp { get { return UserConfigBase.DicData["IFBuyOrderShowArAp"].ToString(); } }
        protected static string _IfUsePEntryCode { get { return UserConfigBase.DicData["IfUsePEntryCode"].ToString(); } }
        protected static string _IfUsePStandard { get { return UserConfigBase.DicData["IfUsePStandard"].ToString(); } }
        protected static string _IfUsePType { get { return UserConfigBase.DicData["IfUsePType"].ToString(); } }
        protected static string _IfUsePArea { get { return UserConfigBase.DicData["IfUsePArea"].ToString(); } }
        protected static string _BuyAssessType { get { return UserConfigBase.DicData["BuyAssessType"].ToString(); } }
        protected static string _NeedBuyAssessMoney { get { return UserConfigBase.DicData["NeedBuyAssessMoney"].ToString(); } }
        protected static string _mngSerial { get { return UserConfigBase.DicData["mngSerial"].ToString(); } }
        protected static string _NeedBuyAssessMoney1 { get { return UserConfigBase.DicData["NeedBuyAssessMoney1"].ToString(); } }
        protected static string _addCRM { get { return UserConfigBase.DicData["addCRM"].ToString(); } }
        protected static string _defaultCRMURL { get { return UserConfigBase.DicData["defaultCRMURL"].ToString(); } }
        protected static string _IfVersionAlert { get { return UserConfigBase.DicData["IfVersionAlert"].ToString(); } }
        protected static string _mngLendSerial { get { return UserConfigBase.DicData["mngLendSerial"].ToString(); } }
        protected static string _DraftSaveNeedSerial { get { return UserConfigBase.DicData["DraftSaveNeedSerial"].ToString(); } }
        protected static string _PrintDraft { get { return UserConfigBase.DicData["PrintDraft"].ToString(); } }
        protected static string _CostPriceAnomaly { get { return UserConfigBase.DicData["CostPriceAnomaly"].ToString(); } }
        protected static string _CloseQuickPrint { get { return UserConfigBase.DicData["CloseQuickPrint"].ToString(); } }
        protected static string _IfUsePUnitRate { get { return UserConfigBase.DicData["IfUsePUnitRate"].ToString(); } }
        protected static string _IfUsePAssistantUnit { get { return UserConfigBase.DicData["IfUsePAssistantUnit"].ToString(); } }
        protected static string _IfUsePAllotCostPrice { get { return UserConfigBase.DicData["IfUsePAllotCostPrice"].ToString(); } }
        protected static string _CostPriceSaleBack { get { return UserConfigBase.DicData["CostPriceSaleBack"].ToString(); } }
        protected static string _CostPriceBuyBack { get { return UserConfigBase.DicData["CostPriceBuyBack"].ToString(); } }
        protected static string _QtySaleBack { get { return UserConfigBase.DicData["QtySaleBack"].ToString(); } }
        protected static string _QtyBuyBack { get { return UserConfigBase.DicData["QtyBuyBack"].ToString(); } }
        protected static string _IfUseScan { get { return UserConfigBase.DicData["IfUseScan"].ToString(); } }
        protected static string _BillCodeConfig { get { return UserConfigBase.DicData["BillCodeConfig"].ToString(); } }
        protected static string _ATypeBalanceCheck { get { return UserConfigBase.DicData["ATypeBalanceCheck"].ToString(); } }
        protected static string _BatchPrePriceManage { get { return UserConfigBase.DicData["BatchPrePriceManage"].ToString(); } }
        protected static string _sysNeedDepartment { get { return UserConfigBase.DicData["sysNeedDepartment"].ToString(); } }
        protected static string _IfUseChangStockPrice { get { return UserConfigBase.DicData["IfUseChangStockPrice"].ToString(); } }
        protected static string _IfBaseUseSerial { get { return UserConfigBase.DicData["IfBaseUseSerial"].ToString(); } }
        protected static string _QtyLendBack { get { return UserConfigBase.DicData["QtyLendBack"].ToString(); } }
        protected static string _QtyBorrowBack { get { return UserConfigBase.DicData["QtyBorrowBack"].ToString(); } }
        protected static string _UnderCostPriceAlert { get { return UserConfigBase.DicData["UnderCostPriceAlert"].ToString(); } }
        protected static string _EmpQueryWldz { get { return UserConfigBase.DicData["EmpQueryWldz"].ToString(); } }
        protected static string _BillEditEmployee { get { return UserConfigBase.DicData["BillEditEmployee"].ToString(); } }
        protected static string _BillRemStockAndEmployee { get { return UserConfigBase.DicData["BillRemStockAndEmployee"].ToString(); } }
        protected static string _AlertSalePriceUnderRecPrice { get { return UserConfigBase.DicData["AlertSalePriceUnderRecPrice"].ToString(); } }
        protected static string _AlertSalePriceUnderGoodsStocks { get { return UserConfigBase.DicData["AlertSalePriceUnderGoodsStocks"].ToString(); } }
        protected static string _AutoCreateResume { get { return UserConfigBase.DicData["AutoCreateResume"].ToString(); } }
        protected static string _BillNeedDepartment { get { return UserConfigBase.DicData["BillNeedDepartment"].ToString(); } }
        protected static string _IsUseSms { get { return UserConfigBase.DicData["IsUseSms"].ToString(); } }
        protected static string _IfUseGoodsNumber { get { return UserConfigBase.DicData["IfUseGoodsNumber"].ToString(); } }
        protected static string _IfUseProduceDate { get { return UserConfigBase.DicData["IfUseProduceDate"].ToString(); } }
        protected static string _IfUseValidDate { get { return UserConfigBase.DicData["IfUseValidDate"].ToString(); } }
        protected static string _BillVipJFAlert { get { return UserConfigBase.DicData["BillVipJFAlert"].ToString(); } }
        protected static string _IfMultiCode { get { return UserConfigBase.DicData["IfMultiCode"].ToString(); } }
        protected static string _OrderToSaleBillAudit { get { return UserConfigBase.DicData["OrderToSaleBillAudit"].ToString(); } }
        protected static string _OrderToBuyBillAudit { get { return UserConfigBase.DicData["OrderToBuyBillAudit"].ToString(); } }
        protected static string _InvalidGoodsForbidSale { get { return UserConfigBase.DicData["InvalidGoodsForbidSale"].ToString(); } }
        protected static string _IfTopMenu { get { return UserConfigBase.DicData["IfTopMenu"].ToString(); } }
        protected static string _verifycode { get { return UserConfigBase.DicData["verifycode"].ToString(); } }
        /// <summary>
        /// Flags count as on only when the stored text is exactly "1". Any other text, such as "0",
        /// "", "true" or " 1", reads as false.
        /// </summary>
        public static bool AverageCostPrice { get { return _AverageCostPrice == "1"; } }
        public static bool jubuNew { get { return _jubuNew == "1"; } }
        /// <summary>
        /// Convert.ToInt32 parses the text: "17" gives 17, an empty string or non-numeric text
        /// throws FormatException, and a number outside the int range throws OverflowException.
        /// </summary>
        public static int Alltaxrate { get { return Convert.ToInt32(_Alltaxrate); } }
        public static int Gridtype { get { return Convert.ToInt32(_Gridtype); } }
        /// <summary>
        /// Convert.ToDecimal parses with the culture of the running thread. "0.95" gives 0.95 where
        /// the decimal separator is a period, but the same text can parse differently or throw
        /// under a culture that uses a comma.
        /// </summary>
        public static decimal ZekouValue { get { return Convert.ToDecimal(_ZekouValue); } }
        public static bool PrintOrder { get { return _PrintOrder == "1"; } }
        public static bool Serial { get { return _Serial == "1"; } }
        /// <summary>
        /// Unlike the other flags, this one tests for "T", so a stored "1" reads as false here.
        /// </summary>
        public static bool Billcodeindex { get { return _Billcodeindex == "T"; } }
        public static bool SaleBillNum { get { return _SaleBillNum == "1"; } }
        public static bool IfBillCode { get { return _IfBillCode == "1"; } }
        public static bool NoBillCode { get { return _NoBillCode == "1"; } }
        public static bool PriceTrack { get { return _PriceTrack == "1"; } }
        public static bool DoubleUnit { get { return _DoubleUnit == "1"; } }
        public static bool SerialPrint { get { return _SerialPrint == "1"; } }
        public static bool BtypeAll { get { return _BtypeAll == "1"; } }
        public static bool PassOneDay { get { return _PassOneDay == "1"; } }
        public static bool AssessType { get { return _AssessType == "1"; } }
        public static bool MoveInOutKLimit { get { return _MoveInOutKLimit == "1"; } }
        public static bool ChgMoneyALimit { get { return _ChgMoneyALimit == "1"; } }
        public static bool IFSaleOrderSalePrice { get { return _IFSaleOrderSalePrice == "1"; } }
        public static bool IFBuyOrderBuyPrice { get { return _IFBuyOrderBuyPrice == "1"; } }
        public static bool IFSaleOrderCanQty { get { return _IFSaleOrderCanQty == "1"; } }
        public static bool IFBuyOrderSureQty { get { return _IFBuyOrderSureQty == "1"; } }
        public static bool IFSaleOrderShowQty { get { return _IFSaleOrderShowQty == "1"; } }
        public static bool IFBuyOrderShowQty { get { return _IFBuyOrderShowQty == "1"; } }
        public static bool IFSaleOrderShowArAp { get { return _IFSaleOrderShowArAp == "1"; } }
        public static bool IFBuyOrderShowArAp { get { return _IFBuyOrderShowArAp == "1"; } }
        public static bool IfUsePEntryCode { get { return _IfUsePEntryCode == "1"; } }
        public static bool IfUsePStandard { get { return _IfUsePStandard == "1"; } }
        public static bool IfUsePType { get { return _IfUsePType == "1"; } }
        public static bool IfUsePArea { get { return _IfUsePArea == "1"; } }
        public static bool BuyAssessType { get { return _BuyAssessType == "1"; } }
        public static bool NeedBuyAssessMoney { get { return _NeedBuyAssessMoney == "1"; } }
        public static bool mngSerial { get { return _mngSerial == "1"; } }
        public static bool NeedBuyAssessMoney1 { get { return _NeedBuyAssessMoney1 == "1"; } }
        public static bool addCRM { get { return _addCRM == "1"; } }
        public static bool defaultCRMURL { get { return _defaultCRMURL == "1"; } }
        public static bool IfVersionAlert { get { return _IfVersionAlert == "1"; } }
        public static bool mngLendSerial { get { return _mngLendSerial == "1"; } }
        public static bool DraftSaveNeedSerial { get { return _DraftSaveNeedSerial == "1"; } }
        public static bool PrintDraft { get { return _PrintDraft == "1"; } }
        public static bool CostPriceAnomaly { get { return _CostPriceAnomaly == "1"; } }
        public static bool CloseQuickPrint { get { return _CloseQuickPrint == "1"; } }
        public static bool IfUsePUnitRate { get { return _IfUsePUnitRate == "1"; } }
        public static bool IfUsePAssistantUnit { get { return _IfUsePAssistantUnit == "1"; } }
        /// <summary>
        /// This setting is returned as the raw text, not converted to bool, so callers compare the
        /// value themselves.
        /// </summary>
        public static string IfUsePAllotCostPrice { get { return _IfUsePAllotCostPrice; } }
        public static bool CostPriceSaleBack { get { return _CostPriceSaleBack == "1"; } }
        public static bool CostPriceBuyBack { get { return _CostPriceBuyBack == "1"; } }
        public static bool QtySaleBack { get { return _QtySaleBack == "1"; } }
        public static bool QtyBuyBack { get { return _QtyBuyBack == "1"; } }
        public static bool IfUseScan { get { return _IfUseScan == "1"; } }
        public static bool BillCodeConfig { get { return _BillCodeConfig == "1"; } }
        public static bool ATypeBalanceCheck { get { return _ATypeBalanceCheck == "1"; } }
        public static bool BatchPrePriceManage { get { return _BatchPrePriceManage == "1"; } }
        public static bool sysNeedDepartment { get { return _sysNeedDepartment == "1"; } }
        public static bool IfUseChangStockPrice { get { return _IfUseChangStockPrice == "1"; } }
        public static bool IfBaseUseSerial { get { return _IfBaseUseSerial == "1"; } }
        public static bool QtyLendBack { get { return _QtyLendBack == "1"; } }
        public static bool QtyBorrowBack { get { return _QtyBorrowBack == "1"; } }
        public static bool UnderCostPriceAlert { get { return _UnderCostPriceAlert == "1"; } }
        public static bool EmpQueryWldz { get { return _EmpQueryWldz == "1"; } }
        public static bool BillEditEmployee { get { return _BillEditEmployee == "1"; } }
        public static bool BillRemStockAndEmployee { get { return _BillRemStockAndEmployee == "1"; } }
        public static bool AlertSalePriceUnderRecPrice { get { return _AlertSalePriceUnderRecPrice == "1"; } }
        public static bool AlertSalePriceUnderGoodsStocks { get { return _AlertSalePriceUnderGoodsStocks == "1"; } }
        public static bool AutoCreateResume { get { return _AutoCreateResume == "1"; } }
        public static bool BillNeedDepartment { get { return _BillNeedDepartment == "1"; } }
        public static bool IsUseSms { get { return _IsUseSms == "1"; } }
        public static bool IfUseGoodsNumber { get { return _IfUseGoodsNumber == "1"; } }
        public static bool IfUseProduceDate { get { return _IfUseProduceDate == "1"; } }
        public static bool IfUseValidDate { get { return _IfUseValidDate == "1"; } }
        public static bool BillVipJFAlert { get { return _BillVipJFAlert == "1"; } }
        public static bool IfMultiCode { get { return _IfMultiCode == "1"; } }
        public static bool OrderToSaleBillAudit { get { return _OrderToSaleBillAudit == "1"; } }
        public static bool OrderToBuyBillAudit { get { return _OrderToBuyBillAudit == "1"; } }
        public static bool InvalidGoodsForbidSale { get { return _InvalidGoodsForbidSale == "1"; } }
        public static bool IfTopMenu { get { return _IfTopMenu == "1"; } }
        public static bool verifycode { get { return _verifycode == "1"; } }
        /// <summary>
        /// These raw getters follow the same rule as the earlier ones: one DicData lookup per read,
        /// and a null value throws.
        /// </summary>
        protected static string _mngcargospace { get { return UserConfigBase.DicData["mngcargospace"].ToString(); } }
        protected static string _isVirtualStock { get { return UserConfigBase.DicData["isVirtualStock"].ToString(); } }
        protected static string _VipCardBlurSearch { get { return UserConfigBase.DicData["VipCardBlurSearch"].ToString(); } }
        protected static string _BillCodeAllowRepeat { get { return UserConfigBase.DicData["BillCodeAllowRepeat"].ToString(); } }
        protected static string _AlertBillCodeRepeat { get { return UserConfigBase.DicData["AlertBillCodeRepeat"].ToString(); } }
        protected static string _isAuditingMessage { get { return UserConfigBase.DicData["isAuditingMessage"].ToString(); } }
        protected static string _UseRelectronWeigh { get { return UserConfigBase.DicData["UseRelectronWeigh"].ToString(); } }
        protected static string _TopBuyPriceCheck { get { return UserConfigBase.DicData["TopBuyPriceCheck"].ToString(); } }
        protected static string _SaleOrderArLimit { get { return UserConfigBase.DicData["SaleOrderArLimit"].ToString(); } }
        protected static string _QGCtrl { get { return UserConfigBase.DicData["QGCtrl"].ToString(); } }
        protected static string _MinCanUseCent { get { return UserConfigBase.DicData["MinCanUseCent"].ToString(); } }
        protected static string _LowSalePriceCheck { get { return UserConfigBase.DicData["LowSalePriceCheck"].ToString(); } }
        protected static string _BillCodeCreateTime { get { return UserConfigBase.DicData["BillCodeCreateTime"].ToString(); } }
        protected static string _VirtualStockBillType { get { return UserConfigBase.DicData["VirtualStockBillType"].ToString(); } }
        protected static string _DraftPosting { get { return UserConfigBase.DicData["DraftPosting"].ToString(); } }
        protected static string _curinfo { get { return UserConfigBase.DicData["curinfo"].ToString(); } }
        protected static string _curdate { get { return UserConfigBase.DicData["curdate"].ToString(); } }
        protected static string _VirtualQtySQL { get { return UserConfigBase.DicData["VirtualQtySQL"].ToString(); } }
        protected static string _WebVouch { get { return UserConfigBase.DicData["WebVouch"].ToString(); } }
        protected static string _VipBirthDayBj { get { return UserConfigBase.DicData["VipBirthDayBj"].ToString(); } }
        protected static string _FullPrintCount { get { return UserConfigBase.DicData["FullPrintCount"].ToString(); } }
        protected static string _DocCapacity { get { return UserConfigBase.DicData["DocCapacity"].ToString(); } }
        /// <summary>
        /// The same exact-"1" rule applies to these flags.
        /// </summary>
        public static bool mngcargospace { get { return _mngcargospace == "1"; } }
        public static bool isVirtualStock { get { return _isVirtualStock == "1"; } }
        public static bool VipCardBlurSearch { get { return _VipCardBlurSearch == "1"; } }
        public static bool BillCodeAllowRepeat { get { return _BillCodeAllowRepeat == "1"; } }
        public static bool AlertBillCodeRepeat { get { return _AlertBillCodeRepeat == "1"; } }
        public static bool isAuditingMessage { get { return _isAuditingMessage == "1"; } }
        public static bool UseRelectronWeigh { get { return _UseRelectronWeigh == "1"; } }
        /// <summary>
        /// Parsed as an int with Convert.ToInt32, so empty or non-numeric text throws here just as
        /// it does for Alltaxrate.
        /// </summary>
        public static int TopBuyPriceCheck { get { return Convert.ToInt32(_TopBuyPriceCheck); } }
        public static bool SaleOrderArLimit { get { return _SaleOrderArLimit == "1"; } }
        public static bool QGCtrl { get { return _QGCtrl == "1"; } }
        public static bool MinCanUseCent { get { return _MinCanUseCent == "1"; } }
        /// <summary>
        /// Also parsed as an int; a stored "2" gives 2, while "" throws FormatException.
        /// </summary>
        public static int LowSalePriceCheck { get { return Convert.ToInt32(_LowSalePriceCheck); } }
        /// <summary>
        /// This property and those down to WebVouch pass the stored text through as it is, with no
        /// parsing and no default.
        /// </summary>
        public static string BillCodeCreateTime { get { return _BillCodeCreateTime; } }
        public static string VirtualStockBillType { get { return _VirtualStockBillType; } }
        public static string DraftPosting { get { return _DraftPosting; } }
        public static string curinfo { get { return _curinfo; } }
        public static string curdate { get { return _curdate; } }
        public static string VirtualQtySQL { get { return _VirtualQtySQL; } }
        public static string WebVouch { get { return _WebVouch; } }
        /// <summary>
        /// These three are parsed as int like Alltaxrate. An empty stored string throws
        /// FormatException rather than giving 0.
        /// </summary>
        public static int VipBirthDayBj { get { return Convert.ToInt32(_VipBirthDayBj); } }
        public static int FullPrintCount { get { return Convert.ToInt32(_FullPrintCount); } }
        public static int DocCapacity { get { return Convert.ToInt32(_DocCapacity); } }

        /// <summary>
        /// 全部设置（configname =&gt; value），即发给客户端的 userconfig 缓存
        /// </summary>
        public static IHashObject Data { get { return DicData; } }

        /// <summary>
        /// 设置已改：重新读取当前帐套的设置
        /// </summary>
        public static void InvalidateCache()
        {
            // The server-side entry for the current connection is reloaded first. If the query
            // throws, the next line is never reached and the previous entry stays cached.
            Refresh();
            // Passes the cache name that UserConfigClientCacheProvider defines. SysDataBase and
            // SysData1Base are not refreshed by this method.
            Settings.InvalidateClientCache(UserConfigClientCacheProvider.CacheName);
        }
    }
}
