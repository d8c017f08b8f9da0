/*
 * Serves a product picker that is opened from bill entry pages. PtypeSelectorService.Initialize
 * derives many visibility flags, column field names and captions from the billtype and pricetype
 * page parameters and stores them in Context for the page script. The bill type is read again from
 * PageParams at each check. Initialize also puts a PtypeSelectorPagerSource into Context. That
 * source pages product rows through the Web_SearchOneP procedure and keeps the procedure's output
 * parameters, so that DoSum can report the total row count. Two web methods hand the parent path
 * lookup and the full listing to shared utilities.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin()]
    public class PtypeSelectorService : PageService
    {
        /// <summary>
        /// Converts PageParams["billtype"] again on every access. A non-numeric value throws
        /// FormatException at the first check that reads it, and a null value converts to 0.
        /// </summary>
        private BillType GetBillType
        {
            get
            {
                return (BillType)Convert.ToInt32(PageParams["billtype"]);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject pageParams = PageParams;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The pager source is given the page parameters; its constructor writes dbname,
                // parid and inorout into the object it stores.
                Context["ptypeDataSource"] = new PtypeSelectorPagerSource(PageParams);

                Context["ifmult"] = pageParams.GetValue<string>("ifmult");
                Context["sysCount"] = 5;
                Context["IsRecycleBill"] = (GetBillType == BillType.QP_WX_RECYCLE_VCHTYPE);
                // For pricetype 3 this gives preprice3 and a caption ending in 3.
                // GetDisablePreSalePrice, called next, overwrites the caption for pricetypes 11 to
                // 13, so that call has to stay after this assignment.
                Context["preprice"] = "preprice" + pageParams.GetValue<string>("pricetype");
                Context["prepriceCaption"] = "预设售价" + pageParams.GetValue<string>("pricetype");

                string disablepreprice = GetDisablePreSalePrice(pageParams);

                // The sale preset price column is shown only for pricetype 1 to 13; the buy-side
                // check below can still turn it off.
                Context["PriceType"] = pageParams.GetValue<int>("pricetype") >= 1 && pageParams.GetValue<int>("pricetype") <= 13;

                // Buy-side bill types never show or disable a sale preset price, whatever the
                // pricetype is.
                if (GetBillType == BillType.BUY_VCHTYPE ||
                     GetBillType == BillType.BUYGOODS_EXCHANGE_VCHTYPE ||
                     GetBillType == BillType.BUYBACK_VCHTYPE ||
                     GetBillType == BillType.BUYORDER_VCHTYPE ||
                     GetBillType == BillType.COMMISSION_BUY_SEND_VCHTYPE ||
                     GetBillType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                     GetBillType == BillType.COMMISSION_BUY_BACK_VCHTYPE ||
                     GetBillType == BillType.PRICEQUERY_VCHTYPE ||
                     GetBillType == BillType.STYPE_ALLOTIN_VCHTYPE)
                {
                    Context["PriceType"] = false;
                    disablepreprice = "";
                }

                Context["prebuyprice"] = "prebuyprice" + pageParams.GetValue<string>("pricetype");
                // Pricetype 6 maps to the topbuyprice field. Pricetype 7 changes only the caption,
                // so its disabled field stays prebuyprice7.
                string disablebuyprice = pageParams.GetValue<string>("pricetype") == "6" ? "topbuyprice" : Context["prebuyprice"].ToString();
                Context["prebuypriceCaption"] = pageParams.GetValue<string>("pricetype") == "6" ?
                                     "最高进价" :
                                     pageParams.GetValue<string>("pricetype") == "7" ?
                                     "零售价" :
                                     "预设进价" + pageParams.GetValue<string>("pricetype");

                Context["PriceBuyType"] = GetPriceBuyType();

                // Bill types without buy prices leave every buy price column enabled.
                if (!(bool)Context["PriceBuyType"])
                {
                    disablebuyprice = "";
                }

                // A pricetype of zero or below turns the buy price column off, even for buy bills.
                if (!(pageParams.GetValue<int>("pricetype") > 0))
                {
                    Context["PriceBuyType"] = false;
                    disablebuyprice = "";
                }

                // Always two parts joined by a comma, and either part may be empty. For example,
                // SALE_VCHTYPE with pricetype 3 gives "presaleprice3,", and BUY_VCHTYPE with
                // pricetype 3 gives ",prebuyprice3".
                Context["disablepreprice"] = disablepreprice + "," + disablebuyprice;

                Context["PromotePrice"] = DisplayPromotePrice();
                Context["RecPrice"] = DisplayRecPrice();
                Context["CostPrice"] = DisplayCostPrice();
                Context["OrderSaleQty"] = DisplayOrderSaleQty();
                Context["OrderBuyQty"] = DisplayOrderBuyQty();
                Context["Qty"] = DisplayQty();
                // CargoSpace uses the Qty value from DisplayQty before the stock-check and order
                // overrides below, so those overrides do not hide cargo space.
                Context["CargoSpace"] = UserConfig.mngcargospace && (bool)Context["Qty"];

                // For stock-check bills with LIMIT_STOCKCHECK_SHOWKCINFO set, quantity is hidden
                // from every user except ID 00001.
                if (GetBillType == BillType.StockCheck_VCHTYPE && Limit.LIMIT_STOCKCHECK_SHOWKCINFO && UserInfo.UserID != "00001")
                {
                    Context["Qty"] = false;
                }

                // && binds tighter than ||, so each order type is paired only with its own
                // show-quantity setting.
                if (GetBillType == BillType.SALEORDER_VCHTYPE && !UserConfig.IFSaleOrderShowQty ||
                    GetBillType == BillType.BUYORDER_VCHTYPE && !UserConfig.IFBuyOrderShowQty)
                {
                    Context["Qty"] = false;
                }
                // FactQty is taken after both overrides above, so it follows them, unlike
                // CargoSpace.
                Context["FactQty"] = Context["Qty"];
                Context["CommissionQty"] = DisplayCommissionQty();
                Context["insuranceVis"] = (bool)Context["Qty"] || (bool)Context["CommissionQty"];
                Context["WxQty"] = DisplayWxQty();

                Context["AddPtypeVisible"] = AddPtypeVisible();
                // When the cost or reference price check permission is missing, the page gets a
                // fixed mask string in place of those prices.
                Context["NoCostReplace"] = (Limit.LIMIT_CHECKCOSTPRICE ? "" : "****");
                Context["RecPriceReplace"] = (Limit.LIMIT_CHECKRECPRICE ? "" : "****");
                Context["mPty"] = UserInfo.PublicManPty;

                BindObj(pageParams);
            }
        }

        /// <summary>
        /// True only for the six commission gathering, change-price and back bill types. DisplayQty
        /// returns false for all six, so for these types insuranceVis is true only through this
        /// flag.
        /// </summary>
        private bool DisplayCommissionQty()
        {
            if (GetBillType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                GetBillType == BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE ||
                GetBillType == BillType.COMMISSION_BUY_BACK_VCHTYPE ||
                GetBillType == BillType.COMMISSION_SALE_GATHERING_VCHTYPE ||
                GetBillType == BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE ||
                GetBillType == BillType.COMMISSION_SALE_BACK_VCHTYPE)
                return true;
            return false;
        }

        /// <summary>
        /// Returns false under the same stock-check condition used for Qty. Otherwise the product
        /// name must be in the list "A8,V3" and the bill type must be one of those listed.
        /// </summary>
        private bool DisplayWxQty()
        {
            if (GetBillType == BillType.StockCheck_VCHTYPE && Limit.LIMIT_STOCKCHECK_SHOWKCINFO && UserInfo.UserID != "00001")
                return false;
            return AppUtils.ListContains("A8,V3", AppUtils.productName) &&
                   (GetBillType == BillType.LOSE_VCHTYPE ||
                    GetBillType == BillType.GET_VCHTYPE ||
                    GetBillType == BillType.StockCheck_VCHTYPE ||
                    GetBillType == BillType.WX_GETBACK_VCHTYPE ||
                    GetBillType == BillType.WX_GOTO_VCHTYPE ||
                    GetBillType == BillType.WX_IN_VCHTYPE ||
                    GetBillType == BillType.WX_JIEJIAN_VCHTYPE ||
                    GetBillType == BillType.WX_MOVE_VCHTYPE ||
                    GetBillType == BillType.WX_OUT_VCHTYPE ||
                    GetBillType == BillType.WX_REPLACE_VCHTYPE ||
                    GetBillType == BillType.WX_SELF_VCHTYPE ||
                    GetBillType == BillType.WX_SEND_VCHTYPE ||
                    GetBillType == BillType.WX_SENDBACK_VCHTYPE);

        }

        /// <summary>
        /// Gives the page's bound object the sfullname and stypeid passed in, with empty strings
        /// when they are missing, plus the user's PublicManPty.
        /// </summary>
        private void BindObj(IHashObject pageParams)
        {
            IHashObject obj = new HashObject();
            obj["sfullname"] = pageParams.GetValue("sfullname", "");
            obj["stypeid"] = pageParams.GetValue("stypeid", "");
            obj["mPty"] = UserInfo.PublicManPty;
            Context["obj"] = obj;
        }

        /// <summary>
        /// Quantity columns are shown for every bill type not named in this chain.
        /// </summary>
        private bool DisplayQty()
        {
            return GetBillType != BillType.ADVANTAGE_VCHTYPE &&
                    GetBillType != BillType.ADVANTAGE_GET_VCHTYPE &&
                    GetBillType != BillType.PRICEPROTECT_VCHTYPE &&
                    GetBillType != BillType.PRICEPROTECT_GET_VCHTYPE &&
                    GetBillType != BillType.PRICEQUERY_VCHTYPE &&
                    GetBillType != BillType.PRICERESPONSE_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_BUY_GATHERING_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_BUY_BACK_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_SALE_GATHERING_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE &&
                    GetBillType != BillType.COMMISSION_SALE_BACK_VCHTYPE &&
                    GetBillType != BillType.WX_JIEJIAN_VCHTYPE &&
                    GetBillType != BillType.WX_GETBACK_VCHTYPE &&
                    GetBillType != BillType.WX_MOVE_VCHTYPE &&
                    GetBillType != BillType.WX_SEND_VCHTYPE &&
                    GetBillType != BillType.WX_SENDBACK_VCHTYPE &&
                    GetBillType != BillType.WX_CALL_VCHTYPE &&
                    GetBillType != BillType.QP_WX_RECYCLE_VCHTYPE &&
                    GetBillType != BillType.QP_RECEPTIONREG_VCHTYPE &&
                    GetBillType != BillType.QP_ThreePacketsBill_VCHTYPE &&
                    GetBillType != BillType.QP_REPAIRTOOLSIN_VCHTYPE &&
                    GetBillType != BillType.QP_REPAIRTOOLSOUT_VCHTYPE &&
                    GetBillType != BillType.BUYREQUESTBILL_VCHTYPE &&
                    GetBillType != BillType.SERIALEDIVILL_VCHTYPE;
        }

        /// <summary>
        /// True only for purchase orders when the user's IFBuyOrderSureQty setting is on.
        /// </summary>
        private bool DisplayOrderBuyQty()
        {
            return GetBillType == BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderSureQty;
        }

        /// <summary>
        /// True only for sale orders when the user's IFSaleOrderCanQty setting is on.
        /// </summary>
        private bool DisplayOrderSaleQty()
        {
            return GetBillType == BillType.SALEORDER_VCHTYPE && UserConfig.IFSaleOrderCanQty;
        }

        private bool DisplayPromotePrice()
        {
            return GetBillType == BillType.RETAILSALE_VCHTYPE ||
                   GetBillType == BillType.SALE_VCHTYPE ||
                   GetBillType == BillType.SALEGOODS_EXCHANGE_VCHTYPE ||
                   GetBillType == BillType.SALEORDER_VCHTYPE;
        }

        private bool DisplayRecPrice()
        {
            return GetBillType == BillType.BUY_VCHTYPE ||
                 GetBillType == BillType.BUYGOODS_EXCHANGE_VCHTYPE ||
                 GetBillType == BillType.BUYBACK_VCHTYPE ||
                 GetBillType == BillType.SALE_VCHTYPE ||
                 GetBillType == BillType.SALEGOODS_EXCHANGE_VCHTYPE ||
                 GetBillType == BillType.SALEBACK_VCHTYPE;
        }

        /// <summary>
        /// Checked in this order: the stock-check rule, then production bills when SysData.Costing
        /// is 3, then the exclusion list. Array.IndexOf returns -1 for a bill type not in the list,
        /// and such a type shows the cost price.
        /// </summary>
        private bool DisplayCostPrice()
        {
            if (GetBillType == BillType.StockCheck_VCHTYPE && Limit.LIMIT_STOCKCHECK_SHOWKCINFO && UserInfo.UserID != "00001")
                return false;

            if (GetBillType == BillType.PRODUCE_VCHTYPE && SysData.Costing == 3)
                return false;

            return !(Array.IndexOf(new BillType[]
            {
                BillType.SALEORDER_VCHTYPE,
                BillType.BUYORDER_VCHTYPE,
                BillType.PRICEQUERY_VCHTYPE,
                BillType.PRICERESPONSE_VCHTYPE,
                BillType.ADVANTAGE_VCHTYPE,
                BillType.ADVANTAGE_GET_VCHTYPE,
                BillType.PRICEPROTECT_VCHTYPE,
                BillType.PRICEPROTECT_GET_VCHTYPE,
                BillType.PRODUCE_MOUDLE_VCHTYPE,
                BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE,
                BillType.COMMISSION_BUY_GATHERING_VCHTYPE,
                BillType.COMMISSION_BUY_BACK_VCHTYPE,
                BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE,
                BillType.COMMISSION_SALE_GATHERING_VCHTYPE,
                BillType.COMMISSION_SALE_BACK_VCHTYPE,
                BillType.WX_JIEJIAN_VCHTYPE,
                BillType.WX_GETBACK_VCHTYPE,
                BillType.WX_MOVE_VCHTYPE,
                BillType.WX_SEND_VCHTYPE,
                BillType.WX_SENDBACK_VCHTYPE,
                BillType.WX_CALL_VCHTYPE,
                BillType.QP_WX_RECYCLE_VCHTYPE,
                BillType.QP_REPAIRTOOLSIN_VCHTYPE,
                BillType.QP_REPAIRTOOLSOUT_VCHTYPE,
                BillType.QP_RECEPTIONREG_VCHTYPE,
                BillType.QP_ThreePacketsBill_VCHTYPE,
                BillType.BUYREQUESTBILL_VCHTYPE,
                BillType.SERIALEDIVILL_VCHTYPE,
            }, GetBillType) >= 0);

        }

        /// <summary>
        /// Covers the same buy-side types that clear the sale preset price in Initialize, except
        /// that purchase orders count only when the user's IFBuyOrderBuyPrice setting is on.
        /// </summary>
        private bool GetPriceBuyType()
        {
            return GetBillType == BillType.BUY_VCHTYPE ||
                GetBillType == BillType.BUYGOODS_EXCHANGE_VCHTYPE ||
                GetBillType == BillType.BUYBACK_VCHTYPE ||
                GetBillType == BillType.COMMISSION_BUY_SEND_VCHTYPE ||
                GetBillType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                GetBillType == BillType.COMMISSION_BUY_BACK_VCHTYPE ||
                GetBillType == BillType.PRICEQUERY_VCHTYPE ||
                GetBillType == BillType.STYPE_ALLOTIN_VCHTYPE ||
                (GetBillType == BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderBuyPrice);
        }

        /// <summary>
        /// Builds the name of the sale preset price field to disable. Pricetype 2 gives
        /// presaleprice2, while 11, 12 and 13 map to the retailprice, topsaleprice and lowsaleprice
        /// fields. For those three it also overwrites prepriceCaption in Context as a side effect.
        /// </summary>
        private string GetDisablePreSalePrice(IHashObject pageParams)
        {
            string disablepreprice = "presaleprice" + pageParams.GetValue<string>("pricetype");

            if (pageParams.GetValue<string>("pricetype") == "11")
            {
                Context["prepriceCaption"] = "零售价";
                disablepreprice = "retailprice";
            }
            if (pageParams.GetValue<string>("pricetype") == "12")
            {
                Context["prepriceCaption"] = "最高售价";
                disablepreprice = "topsaleprice";
            }
            if (pageParams.GetValue<string>("pricetype") == "13")
            {
                Context["prepriceCaption"] = "最低售价";
                disablepreprice = "lowsaleprice";
            }
            return disablepreprice;
        }

        private bool AddPtypeVisible()
        {
            if (AppUtils.productName == "QP")
                return Limit.LIMIT_GOODS_BASE_ADDNEW;
            else
                return Limit.LIMIT_GOODS_BASE_ADDNEW;
        }

        /// <summary>
        /// Asks BaseUtils for the parent path of the given product type id.
        /// </summary>
        [WebMethod]
        public string GetPath(string typeId)
        {
            return CarpaServer.Base.BaseUtils.GetParentPath(typeId, CarpaServer.Base.BaseTypeOfDeleteBaseInfo.Ptype);
        }

        /// <summary>
        /// Returns SelectorUtilsService's full base-info table for the given parameters, unchanged.
        /// </summary>
        [WebMethod]
        public System.Data.DataTable GetPtypeAll(IHashObject pageParams)
        {
            var result = SelectorUtilsService.GetBaseInfoAll(pageParams);
            return result;
        }
    }

    [Serializable()]
    public class PtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters of the last Web_SearchOneP call, including intRowCount.
        /// Being NonSerialized, it is null in a deserialized instance until DoQuery runs again.
        /// </summary>
        [NonSerialized()]
        IHashObject data;

        /// <summary>
        /// Forces dbname to ptype, clears parid and calls CheckSetValue on inorout with 0, before
        /// any query runs.
        /// </summary>
        public PtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["dbname"] = "ptype";
            queryParams["parid"] = "";
            queryParams.CheckSetValue("inorout", 0);
        }

        /// <summary>
        /// Reads the total from the intRowCount output that DoQuery stored, so DoQuery must already
        /// have run on this instance. The returned summary hash is empty.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Reset on every query, so each call sends ptype whatever queryParams held before.
            queryParams["dbname"] = "ptype";

            dbHelper.AddParameter("chvDBName", queryParams["dbname"]);
            dbHelper.AddParameter("chvParid", queryParams.GetValue<string>("parid", string.Empty));
            dbHelper.AddParameter("intBillType", queryParams["billtype"]);
            dbHelper.AddParameter("chvKTypeName", queryParams["ktypename"]);
            dbHelper.AddParameter("chvBTypeName", queryParams["btypename"]);
            // Turns the zero-based row offset into a one-based page number. With count 20, first 0
            // gives ceil(1/20) = 1 and first 40 gives ceil(41/20) = 3. A count of 0 throws
            // DivideByZeroException.
            dbHelper.AddParameter("intPageNo", Math.Ceiling((decimal)(first + 1) / count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("chvBillDate", queryParams["billdate"]);
            dbHelper.AddParameter("chvETypeName", queryParams["etypename"]);
            dbHelper.AddParameter("chvVipCardCode", queryParams["vipcardcode"]);

            queryParams.CheckSetValue("inorout", 0);

            dbHelper.AddParameter("intInOrOut", queryParams["inorout"]);
            dbHelper.AddParameter("chvusercode", queryParams.GetValue<string>("usercode", ""));
            dbHelper.AddParameter("chvfullname", queryParams.GetValue<string>("fullname", ""));
            dbHelper.AddParameter("chventrycode", queryParams.GetValue<string>("entrycode", ""));
            dbHelper.AddParameter("chvdwgno", queryParams.GetValue<string>("dwgno", ""));
            dbHelper.AddParameter("chvarea", queryParams.GetValue<string>("area", ""));
            dbHelper.AddParameter("chvtype", queryParams.GetValue<string>("type", ""));
            dbHelper.AddParameter("chvgeneraltype", queryParams.GetValue<string>("generaltype", ""));
            dbHelper.AddParameter("chvgeneraldwgno", queryParams.GetValue<string>("generaldwgno", ""));
            dbHelper.AddParameter("chvSTypeid", queryParams.GetValue<string>("stypeid", ""));
            dbHelper.AddParameter("cargoid", queryParams.GetValue<string>("cargoid", ""));
            dbHelper.AddParameter("usecargo", UserConfig.mngcargospace ? 1 : 0);
            // Declared as output; the procedure's value comes back in data through
            // ExecuteProcedureAndOutputParameter, where DoSum reads it.
            dbHelper.AddOutputParameter("intRowCount", 0);
            dbHelper.AddParameter("cargokid2", queryParams.GetValue<string>("cargoktypeid", ""));
            dbHelper.AddParameter("denominated", queryParams.GetValue<string>("denominated", ""));
            dbHelper.AddParameter("cid", queryParams.GetValue<string>("cid", ""));
            DataTable dt = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneP", out data);
            // The procedure marks an unusable warehouse by returning a first row whose usercode is
            // the literal "inefficacy". That row is turned into an exception instead of being
            // returned as data.
            if (dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0]["usercode"]) == "inefficacy")
            {
                throw new Exception("您没有指定仓库 或 指定的仓库无效！");
            }
            return dt;
        }
    }
}
