/*
 * Sets up a multi-select product picker page and the paged data source that feeds it. Initialize
 * reads billtype, pricetype, mode, filterstr and ifmult from PageParams. From them it sets column
 * visibility flags, price captions and a comma-separated list of preset price columns to disable,
 * all stored in Context for the page. Each private helper re-reads the bill type through
 * GetBillType. MultPtypeSelectorPagerSource calls the Web_SearchMore procedure once per page.
 * DoQuery has to run before DoSum, because DoSum reads the row count that DoQuery captured.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class MultPtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Stored as a string, not a bool; when the key is absent the page gets "true".
            this.Context["ifmult"] = this.PageParams.GetValue<string>("ifmult", "true");

            // With the flag set, the page can treat recycle bills on their own terms; the same
            // bill type check feeds several of the flags below.
            this.Context["IsRecycleBill"] = GetBillType() == BillType.QP_WX_RECYCLE_VCHTYPE;
            this.Context["ptypeDataSource"] = new MultPtypeSelectorPagerSource(this.PageParams);
            this.Context["sysCount"] = 5;
            // Gives the name of the preset price field for the chosen price type, e.g. pricetype
            // "3" gives "preprice3".
            this.Context["preprice"] = PrepriceVisable();
            // Builds the sale price column to disable by default, e.g. pricetype "2" gives
            // "presaleprice2"; types 11, 12 and 13 then map to named columns. This runs before
            // prepriceCaption, so here a missing pricetype has not yet been filled in.
            string prepriceControl = "presaleprice" + PageParams.GetValue<string>("pricetype");
            if (PageParams.GetValue<string>("pricetype") == "11")
            {
                prepriceControl = "retailprice";
            }

            if (PageParams.GetValue<string>("pricetype") == "12")
            {
                prepriceControl = "topsaleprice";
            }

            if (PageParams.GetValue<string>("pricetype") == "13")
            {
                prepriceControl = "lowsaleprice";
            }

            // prepriceCaption also writes "0" into PageParams when pricetype is missing, so every
            // pricetype read after this line sees at least "0".
            this.Context["prepriceCaption"] = prepriceCaption();
            // True only for price types 1 to 13 inclusive; "0" and "14" both give false.
            this.Context["PriceType"] = PageParams.GetValue<int>("pricetype") >= 1 && PageParams.GetValue<int>("pricetype") <= 13;

            // On buy-side and price query bills the sale price column is hidden, and no sale
            // column name goes into the disable list.
            if (disablePreSalePriceVisible())
            {
                this.Context["PriceType"] = false;
                prepriceControl = "";
            }

            // Builds the buy price column name the same way, e.g. "prebuyprice4". Types 6 and 7
            // are then swapped for named columns in the local copy, while Context keeps the
            // original name.
            this.Context["prebuyprice"] = "prebuyprice" + PageParams.GetValue<string>("pricetype");
            string prebuyPriceControl = this.Context["prebuyprice"].ToString();
            if (PageParams.GetValue<string>("pricetype") == "6")
                prebuyPriceControl = "topbuyprice";

            if (PageParams.GetValue<string>("pricetype") == "7")
                prebuyPriceControl = "retailprice";

            // Types 6 and 7 get fixed captions; any other type gets the base caption with the
            // number added, e.g. "3" yields the base caption plus "3".
            this.Context["prebuypriceCaption"] = (PageParams.GetValue<string>("pricetype") == "6") ? "最高进价" :
                                        ((PageParams.GetValue<string>("pricetype") == "7") ? "零售价" : "预设进价" + PageParams.GetValue<string>("pricetype"));
            this.Context["PriceBuyType"] = PriceBuyTypeVisible();
            // The cast holds because PriceBuyTypeVisible has just stored a bool under this key.
            if (!(bool)this.Context["PriceBuyType"])
            {
                prebuyPriceControl = "";
            }

            // A price type of 0 or less hides the buy price column even on bills that allow it.
            if (!(PageParams.GetValue<int>("pricetype") > 0))
            {
                this.Context["PriceBuyType"] = false;
                prebuyPriceControl = "";
            }

            // Joins the two names, either of which may be empty. A sale bill with pricetype "12"
            // gives "topsaleprice,". A buy bill with pricetype "6" gives ",topbuyprice", because
            // the sale part was cleared above.
            this.Context["disablepreprice"] = prepriceControl + "," + prebuyPriceControl;
            
            this.Context["PromotePrice"] = PromotePriceVisible();
            this.Context["RecPrice"] = RecPriceVisible();
            this.Context["CostPrice"] = CostPriceVisable();
            // Order quantity entry needs both the matching order bill type and its user config
            // switch.
            this.Context["OrderSaleQty"] = GetBillType() == BillType.SALEORDER_VCHTYPE && UserConfig.IFSaleOrderCanQty;
            this.Context["OrderBuyQty"] = GetBillType() == BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderSureQty;
            // Cargo space is shown only where quantity is visible and the config turns cargo space
            // management on.
            this.Context["CargoSpace"] = QtyVisable && UserConfig.mngcargospace;
            // Quantity shows only if the bill type allows it, no order config hides it, and the
            // stock-check restriction is not active. FactQty follows the same value.
            this.Context["Qty"] = !OrderShowQty && !StockCheckShowKCInfo && QtyVisable;
            this.Context["FactQty"] = this.Context["Qty"];
            this.Context["CommissionQty"] = this.CommissionQtyVisable;
            // Both casts are valid because Qty and CommissionQty were stored as bools just above.
            this.Context["insuranceVis"] = (bool)this.Context["Qty"] || (bool)this.Context["CommissionQty"];
            this.Context["WxQty"] = WxQtyVisable();
            // Without the matching permission, the page gets "****" as a mask text for cost and
            // reference prices; with it, the text is empty.
            this.Context["NoCostReplace"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Context["RecpriceReplace"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";

            // mode decides which filter field gets filterstr: "usercode" fills the first,
            // "fullname" the second, and the other field stays empty.
            this.Context["usercode"] = PageParams.GetValue<string>("mode", "").Equals("usercode") ? PageParams.GetValue<string>("filterstr") : "";
            this.Context["fullname"] = PageParams.GetValue<string>("mode", "").Equals("fullname") ? PageParams.GetValue<string>("filterstr") : "";
        }

        /// <summary>
        /// By De Morgan this is true when the bill is one of the eight listed buy-side or price
        /// query types, or a STYPE_ALLOTIN bill. A true result hides the preset sale price column.
        /// </summary>
        private bool disablePreSalePriceVisible()
        {
            return !(GetBillType() != BillType.BUY_VCHTYPE &&
                                   GetBillType() != BillType.BUYGOODS_EXCHANGE_VCHTYPE &&
                                   GetBillType() != BillType.BUYBACK_VCHTYPE &&
                                    GetBillType() != BillType.BUYORDER_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_SEND_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_GATHERING_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_BACK_VCHTYPE &&
                                    GetBillType() != BillType.PRICEQUERY_VCHTYPE) ||
                                   GetBillType() == BillType.STYPE_ALLOTIN_VCHTYPE;//帐套调入单
        }

        /// <summary>
        /// True for the eight listed types, or for a buy order when IFBuyOrderBuyPrice is set.
        /// Because &amp;&amp; binds tighter than ||, the config flag only applies to
        /// BUYORDER_VCHTYPE.
        /// </summary>
        private bool PriceBuyTypeVisible()
        {
            return !(GetBillType() != BillType.BUY_VCHTYPE &&
                                   GetBillType() != BillType.BUYGOODS_EXCHANGE_VCHTYPE &&
                                   GetBillType() != BillType.BUYBACK_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_SEND_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_GATHERING_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_BACK_VCHTYPE &&
                                    GetBillType() != BillType.PRICEQUERY_VCHTYPE &&
                                    GetBillType() != BillType.STYPE_ALLOTIN_VCHTYPE) || GetBillType()==BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderBuyPrice;
        }

        /// <summary>
        /// True for retail sale, sale and sale exchange bills, and for sale orders.
        /// </summary>
        private bool PromotePriceVisible()
        {
            return !(GetBillType() != BillType.RETAILSALE_VCHTYPE &&
                                    GetBillType() != BillType.SALE_VCHTYPE &&
                                    GetBillType() != BillType.SALEGOODS_EXCHANGE_VCHTYPE) ||
                                    GetBillType() == BillType.SALEORDER_VCHTYPE;
        }
        /// <summary>
        /// True for the five listed buy and sale types and for sale exchange bills.
        /// </summary>
        private bool RecPriceVisible()
        {
            return !(GetBillType() != BillType.BUY_VCHTYPE &&
                                    GetBillType() != BillType.BUYGOODS_EXCHANGE_VCHTYPE &&
                                    GetBillType() != BillType.BUYBACK_VCHTYPE &&
                                    GetBillType() != BillType.SALE_VCHTYPE &&
                                     GetBillType() != BillType.SALEBACK_VCHTYPE) ||
                                    GetBillType() == BillType.SALEGOODS_EXCHANGE_VCHTYPE;
        }
        /// <summary>
        /// Two checks come first. A produce bill with SysData.Costing equal to 3, or an active
        /// stock-check restriction, always hides cost. Otherwise cost shows unless the bill type is
        /// in the exclusion list.
        /// </summary>
        private bool CostPriceVisable()
        {
            if ((GetBillType() == BillType.PRODUCE_VCHTYPE && SysData.Costing == 3) || StockCheckShowKCInfo)
                return false;
            return GetBillType() != BillType.SALEORDER_VCHTYPE &&
                    GetBillType() != BillType.BUYORDER_VCHTYPE &&
                    GetBillType() != BillType.PRICEQUERY_VCHTYPE &&
                    GetBillType() != BillType.PRICERESPONSE_VCHTYPE &&
                    GetBillType() != BillType.ADVANTAGE_VCHTYPE &&
                    GetBillType() != BillType.ADVANTAGE_GET_VCHTYPE &&
                     GetBillType() != BillType.PRICEPROTECT_VCHTYPE &&
                    GetBillType() != BillType.PRICEPROTECT_GET_VCHTYPE &&
                    GetBillType() != BillType.PRODUCE_MOUDLE_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_BUY_GATHERING_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_BUY_BACK_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_SALE_GATHERING_VCHTYPE &&
                    GetBillType() != BillType.COMMISSION_SALE_BACK_VCHTYPE &&
                    GetBillType() != BillType.WX_JIEJIAN_VCHTYPE &&
                    GetBillType() != BillType.WX_GETBACK_VCHTYPE &&
                    GetBillType() != BillType.WX_MOVE_VCHTYPE &&
                    GetBillType() != BillType.WX_SEND_VCHTYPE &&
                    GetBillType() != BillType.WX_SENDBACK_VCHTYPE &&
                    GetBillType() != BillType.WX_CALL_VCHTYPE &&
                    GetBillType() != BillType.QP_WX_RECYCLE_VCHTYPE &&
                    GetBillType() != BillType.QP_INSURANCEBILL_VCHTYPE &&
                    GetBillType() != BillType.QP_RECEPTIONREG_VCHTYPE &&
                    GetBillType() != BillType.QP_ThreePacketsBill_VCHTYPE &&
                    GetBillType() != BillType.QP_REPAIRTOOLSIN_VCHTYPE &&
                    GetBillType() != BillType.QP_REPAIRTOOLSOUT_VCHTYPE &&
                    GetBillType() != BillType.BUYREQUESTBILL_VCHTYPE;//采购申请单
        }
        /// <summary>
        /// True when an order bill's config switch turns quantity display off; Initialize negates
        /// it, so true here hides Qty.
        /// </summary>
        private bool OrderShowQty
        {
            get
            {
                return GetBillType() == BillType.SALEORDER_VCHTYPE && !UserConfig.IFSaleOrderShowQty ||
                       GetBillType() == BillType.BUYORDER_VCHTYPE && !UserConfig.IFBuyOrderShowQty;
            }
        }
        /// <summary>
        /// An exclusion list: every bill type not named here shows quantity, including unknown
        /// values.
        /// </summary>
        private bool QtyVisable
        {
            get
            {
                return GetBillType() != BillType.ADVANTAGE_VCHTYPE &&
                                    GetBillType() != BillType.ADVANTAGE_GET_VCHTYPE &&
                                    GetBillType() != BillType.PRICEPROTECT_VCHTYPE &&
                                    GetBillType() != BillType.PRICEPROTECT_GET_VCHTYPE &&
                                    GetBillType() != BillType.PRICEQUERY_VCHTYPE &&
                                    GetBillType() != BillType.PRICERESPONSE_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_GATHERING_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_BUY_BACK_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_SALE_GATHERING_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE &&
                                    GetBillType() != BillType.COMMISSION_SALE_BACK_VCHTYPE &&
                                    GetBillType() != BillType.WX_JIEJIAN_VCHTYPE &&
                                    GetBillType() != BillType.WX_GETBACK_VCHTYPE &&
                                    GetBillType() != BillType.WX_MOVE_VCHTYPE &&
                                    GetBillType() != BillType.WX_SEND_VCHTYPE &&
                                    GetBillType() != BillType.WX_SENDBACK_VCHTYPE &&
                                    GetBillType() != BillType.WX_CALL_VCHTYPE &&
                                    GetBillType() != BillType.QP_WX_RECYCLE_VCHTYPE &&
                                    GetBillType() != BillType.QP_RECEPTIONREG_VCHTYPE &&
                                    GetBillType() != BillType.QP_INSURANCEBILL_VCHTYPE &&
                                    GetBillType() != BillType.QP_ThreePacketsBill_VCHTYPE &&
                                    GetBillType() != BillType.QP_REPAIRTOOLSIN_VCHTYPE &&
                                    GetBillType() != BillType.QP_REPAIRTOOLSOUT_VCHTYPE &&
                                    GetBillType() != BillType.BUYREQUESTBILL_VCHTYPE;//采购申请单;
            }
        }
        /// <summary>
        /// These six commission types are all in QtyVisable's exclusion list, so on them Qty is
        /// false and CommissionQty is true instead.
        /// </summary>
        private bool CommissionQtyVisable
        {
            get
            {
                return GetBillType() == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                              GetBillType() == BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE ||
                              GetBillType() == BillType.COMMISSION_BUY_BACK_VCHTYPE ||
                              GetBillType() == BillType.COMMISSION_SALE_GATHERING_VCHTYPE ||
                              GetBillType() == BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE ||
                              GetBillType() == BillType.COMMISSION_SALE_BACK_VCHTYPE;
            }
        }
        /// <summary>
        /// When true, this hides the cost, quantity and WX quantity columns on stock-check bills.
        /// </summary>
        private bool StockCheckShowKCInfo
        {
            get
            {
                return GetBillType() == BillType.StockCheck_VCHTYPE && Limit.LIMIT_STOCKCHECK_SHOWKCINFO && UserInfo.UserID != "00001";//管理员不受限
            }
        }
        /// <summary>
        /// Needs both conditions: AppUtils.productName must be in the list "A8,V3", and the bill
        /// must be one of the 13 listed types. An active stock-check restriction overrides both.
        /// </summary>
        private bool WxQtyVisable()
        {
            if (StockCheckShowKCInfo)
                return false;
            return (AppUtils.ListContains("A8,V3", AppUtils.productName) &&
                    (GetBillType() == BillType.LOSE_VCHTYPE ||
                    GetBillType() == BillType.GET_VCHTYPE ||
                    GetBillType() == BillType.StockCheck_VCHTYPE ||
                    GetBillType() == BillType.WX_GETBACK_VCHTYPE ||
                    GetBillType() == BillType.WX_GOTO_VCHTYPE ||
                    GetBillType() == BillType.WX_IN_VCHTYPE ||
                    GetBillType() == BillType.WX_JIEJIAN_VCHTYPE ||
                    GetBillType() == BillType.WX_MOVE_VCHTYPE ||
                    GetBillType() == BillType.WX_OUT_VCHTYPE ||
                    GetBillType() == BillType.WX_REPLACE_VCHTYPE ||
                    GetBillType() == BillType.WX_SELF_VCHTYPE ||
                    GetBillType() == BillType.WX_SEND_VCHTYPE ||
                    GetBillType() == BillType.WX_SENDBACK_VCHTYPE));


        }

        /// <summary>
        /// Writes "0" back into PageParams when pricetype is missing, so later reads in Initialize
        /// see "0". Results: "11", "12" and "13" give fixed captions. Any other value gives the
        /// base caption with the number added, e.g. "5" gives the caption plus "5" and a missing
        /// value gives the caption plus "0".
        /// </summary>
        private string prepriceCaption()
        {
            PageParams["pricetype"] = PageParams.GetValue<string>("pricetype") ?? "0";
            if (PageParams.GetValue<string>("pricetype").Equals("11"))
                return "零售价";
            else if (PageParams.GetValue<string>("pricetype").Equals("12"))
                return "最高售价";
            else if (PageParams.GetValue<string>("pricetype").Equals("13"))
                return "最低售价";
            else
                return  "预设售价" + PageParams.GetValue<string>("pricetype");
        }


        /// <summary>
        /// Parses billtype again on each call. Convert.ToInt32 turns a null value into 0 and throws
        /// FormatException on non-numeric text.
        /// </summary>
        private BillType GetBillType()
        {
            return (BillType)Convert.ToInt32(PageParams["billtype"]);
        }

        private string PrepriceVisable()
        {
            return "preprice" + PageParams.GetValue<string>("pricetype");
        }
    }

    /// <summary>
    /// 商品选择器数据类服务
    /// </summary>
    [Serializable]
    public class MultPtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters from the last DoQuery for DoSum to read. Being
        /// NonSerialized, it stays null after deserialization until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        /// <summary>
        /// Keeps the given page parameters as queryParams. dbname is always overwritten with
        /// "ptype"; the other keys go through CheckSetValue, with today's date, empty names, 0 and
        /// the user's StypeID as the values given.
        /// </summary>
        public MultPtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            queryParams["dbname"] = "ptype";
            queryParams.CheckSetValue("billdate", DateTime.Now.Date);
            queryParams.CheckSetValue("etypename", "");
            queryParams.CheckSetValue("vipcardcode", "");
            queryParams.CheckSetValue("inorout", 0);
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }
        /// <summary>
        /// Takes the total row count from the intRowCount output of the previous DoQuery. The (int)
        /// cast needs that value boxed as an int. No totals are computed, so an empty HashObject is
        /// returned.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];

            return new HashObject();
        }

        /// <summary>
        /// Turns the zero-based row offset into a one-based page number, e.g. first 40 and count 20
        /// give ceiling(41/20) = 3, and first 0 gives page 1. count must be positive, since a zero
        /// count makes the decimal division throw.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            
            dbHelper.AddParameter("@chvDBName", queryParams["dbname"]);
            dbHelper.AddParameter("@chvPOS", queryParams["filterstr"]);
            dbHelper.AddParameter("@chvMode", queryParams["mode"]);
            dbHelper.AddParameter("@chvKTypeName", queryParams["ktypename"]);            
            dbHelper.AddParameter("@chvBTypeName", queryParams["btypename"]);
            dbHelper.AddParameter("@denominated", queryParams.GetValue<string>("denominated"));
            dbHelper.AddParameter("@intPageNo", Math.Ceiling(((decimal)(first + 1)) / (decimal)count));
            dbHelper.AddParameter("@intPageSize", count);
            dbHelper.AddParameter("@intBillType", queryParams["billtype"]);
            dbHelper.AddParameter("@chrRowsReturn", "");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBillDate", queryParams["billdate"]);
            dbHelper.AddParameter("@chvETypeName", queryParams["etypename"]);
            dbHelper.AddParameter("@chvVipCardCode", queryParams["vipcardcode"]);
            dbHelper.AddParameter("@intInOrOut", queryParams["inorout"]);



            // The extra filters default to empty strings when absent; these names carry no "@"
            // prefix, unlike the ones above.
            dbHelper.AddParameter("chvusercode", queryParams.GetValue<string>("usercode", ""));
            dbHelper.AddParameter("chvfullname", queryParams.GetValue<string>("fullname", ""));
            dbHelper.AddParameter("chventrycode", queryParams.GetValue<string>("entrycode", ""));
            dbHelper.AddParameter("chvdwgno", queryParams.GetValue<string>("dwgno", ""));
            dbHelper.AddParameter("chvarea", queryParams.GetValue<string>("area", ""));
            dbHelper.AddParameter("chvtype", queryParams.GetValue<string>("type", ""));
            dbHelper.AddParameter("chvgeneraltype", queryParams.GetValue<string>("generaltype", ""));
            dbHelper.AddParameter("chvgeneraldwgno", queryParams.GetValue<string>("generaldwgno", ""));
            dbHelper.AddParameter("chvStypeId", queryParams.GetValue<string>("stypeid"));
            // Registers the row count output that ExecuteProcedureAndOutputParameter returns in
            // data, for DoSum to read.
            dbHelper.AddOutputParameter("intRowCount", 0);
            
            dbHelper.AddParameter("cargokid2", queryParams.GetValue<string>("cargoktypeid", ""));
            dbHelper.AddParameter("cargoid", queryParams.GetValue<string>("cargoid", ""));
            dbHelper.AddParameter("usecargo", UserConfig.mngcargospace ? 1 : 0);

            dbHelper.AddParameter("cid", queryParams.GetValue<string>("cid", ""));

            // Runs Web_SearchMore and fills data with the output parameters, on which DoSum
            // depends.
            DataTable retval = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchMore", out data);            

            // The procedure marks a missing or invalid warehouse by returning "inefficacy" in the
            // first row's usercode. This is turned into an exception with a message for the user
            // instead of returning rows.
            if (retval.Rows.Count > 0 && Convert.ToString(retval.Rows[0]["usercode"]) == "inefficacy")
            {                
                throw new Exception("您没有指定仓库 或 指定的仓库无效！");
            }
            return retval;
        }

    }
}
