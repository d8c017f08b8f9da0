/*
 * Sets up a single-filter product picker page and its paged data source. Initialize parses the
 * bill type once and sets each column flag inline, with its own type lists, apart from
 * MultPtypeSelectorService's helpers. PtypeSelectorFilterPagerSource also calls Web_SearchMore,
 * with a smaller parameter set and denominatedname as the partner name. DoSum reads the row count
 * that the preceding DoQuery stored.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class PtypeSelectorFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Parsed once and reused. A null billtype converts to 0, and non-numeric text throws.
            var billType = (BillType)Convert.ToInt32(PageParams["billtype"]);

            this.Context["ptypeDataSource"] = new PtypeSelectorFilterPagerSource(this.PageParams);
            this.Context["sysCount"] = 5;
            // Types 1 to 4 are reset to false first, so only the requested one is true.
            this.Context["PriceType1"] = false;
            this.Context["PriceType2"] = false;
            this.Context["PriceType3"] = false;
            this.Context["PriceType4"] = false;
            // Sets the key for the given price type, e.g. "3" turns on PriceType3. A value outside
            // 1 to 4 adds a new key, and a missing value gives the key "PriceType", because
            // Convert.ToString(null) returns an empty string.
            this.Context["PriceType" + Convert.ToString(PageParams["pricetype"])] = true;
            // This runs after the line above, so a pricetype of "5" is replaced by the buy bill
            // condition.
            this.Context["PriceType5"] = billType == BillType.BUY_VCHTYPE || billType == BillType.BUYGOODS_EXCHANGE_VCHTYPE || billType == BillType.BUYBACK_VCHTYPE || (billType == BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderBuyPrice);
            this.Context["PromotePrice"] = billType == BillType.RETAILSALE_VCHTYPE || billType == BillType.SALE_VCHTYPE || billType == BillType.SALEGOODS_EXCHANGE_VCHTYPE || billType == BillType.SALEORDER_VCHTYPE;
            this.Context["RecPrice"] = billType == BillType.BUY_VCHTYPE || billType == BillType.BUYGOODS_EXCHANGE_VCHTYPE || billType == BillType.BUYBACK_VCHTYPE || billType == BillType.SALE_VCHTYPE || billType == BillType.SALEBACK_VCHTYPE || billType == BillType.SALEGOODS_EXCHANGE_VCHTYPE;
            // True unless the bill type is in this list. The list differs from
            // MultPtypeSelectorService's, e.g. it leaves out the commission back types and the QP
            // types.
            this.Context["CostPrice"] = !(billType == BillType.SALEORDER_VCHTYPE || billType == BillType.BUYORDER_VCHTYPE || billType == BillType.ADVANTAGE_VCHTYPE || billType == BillType.ADVANTAGE_GET_VCHTYPE || billType == BillType.PRICEPROTECT_VCHTYPE || billType == BillType.PRICEPROTECT_GET_VCHTYPE || billType == BillType.PRODUCE_MOUDLE_VCHTYPE || billType == BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE || billType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE || billType == BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE || billType == BillType.COMMISSION_SALE_GATHERING_VCHTYPE || billType == BillType.WX_JIEJIAN_VCHTYPE || billType == BillType.WX_GETBACK_VCHTYPE || billType == BillType.WX_MOVE_VCHTYPE || billType == BillType.WX_SEND_VCHTYPE || billType == BillType.WX_SENDBACK_VCHTYPE || billType == BillType.WX_CALL_VCHTYPE);
            // A produce bill with SysData.Costing equal to 3 hides cost even though it is not in
            // the list above.
            if (billType == BillType.PRODUCE_VCHTYPE && SysData.Costing == 3)
            {
                this.Context["CostPrice"] = false;
            }
            this.Context["OrderSaleQty"] = billType == BillType.SALEORDER_VCHTYPE && UserConfig.IFSaleOrderCanQty;
            this.Context["OrderBuyQty"] = billType == BillType.BUYORDER_VCHTYPE && UserConfig.IFBuyOrderSureQty;
            // The order config check below can only turn Qty off after this list has turned it on.
            this.Context["Qty"] = !(billType == BillType.ADVANTAGE_VCHTYPE || billType == BillType.ADVANTAGE_GET_VCHTYPE || billType == BillType.PRICEPROTECT_VCHTYPE || billType == BillType.PRICEPROTECT_GET_VCHTYPE || billType == BillType.PRODUCE_MOUDLE_VCHTYPE || billType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE || billType == BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE || billType == BillType.COMMISSION_SALE_GATHERING_VCHTYPE || billType == BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE || billType == BillType.WX_JIEJIAN_VCHTYPE || billType == BillType.WX_GETBACK_VCHTYPE || billType == BillType.WX_MOVE_VCHTYPE || billType == BillType.WX_SEND_VCHTYPE || billType == BillType.WX_SENDBACK_VCHTYPE || billType == BillType.WX_CALL_VCHTYPE);
            if ((billType == BillType.SALEORDER_VCHTYPE && !UserConfig.IFSaleOrderShowQty) || (billType == BillType.BUYORDER_VCHTYPE && !UserConfig.IFBuyOrderShowQty))
            {
                this.Context["Qty"] = false;
            }
            // FactQty copies the final Qty, after the order override.
            this.Context["FactQty"] = this.Context["Qty"];
            // Covers four commission types; the back types are not included here.
            this.Context["CommissionQty"] = (billType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                                             billType == BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE ||
                                             billType == BillType.COMMISSION_SALE_GATHERING_VCHTYPE ||
                                             billType == BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE
                );
            // No product name check applies here, unlike WxQtyVisable in the multi-select picker.
            this.Context["WxQty"] = billType == BillType.LOSE_VCHTYPE ||
                                    billType == BillType.GET_VCHTYPE ||
                                    billType == BillType.StockCheck_VCHTYPE ||
                                    billType == BillType.WX_GETBACK_VCHTYPE ||
                                    billType == BillType.WX_GOTO_VCHTYPE ||
                                    billType == BillType.WX_IN_VCHTYPE ||
                                    billType == BillType.WX_JIEJIAN_VCHTYPE ||
                                    billType == BillType.WX_MOVE_VCHTYPE ||
                                    billType == BillType.WX_OUT_VCHTYPE ||
                                    billType == BillType.WX_REPLACE_VCHTYPE ||
                                    billType == BillType.WX_SELF_VCHTYPE ||
                                    billType == BillType.WX_SEND_VCHTYPE ||
                                    billType == BillType.WX_SENDBACK_VCHTYPE;
            // Without the cost permission, the page gets "****" as a mask text for cost prices.
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                this.Context["NoCostReplace"] = "";
            }
            else
            {
                this.Context["NoCostReplace"] = "****";
            }
        }
    }
    /// <summary>
    /// 商品选择器数据类服务
    /// </summary>
    [Serializable]
    public class PtypeSelectorFilterPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Output parameters from the last DoQuery, read by DoSum. It is null after deserialization
        /// until a query runs.
        /// </summary>
        [NonSerialized] private IHashObject data;

        /// <summary>
        /// Unlike the multi-select source, this does not supply a default stypeid.
        /// </summary>
        public PtypeSelectorFilterPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            queryParams["dbname"] = "ptype";
            queryParams.CheckSetValue("billdate", DateTime.Now.Date);
            queryParams.CheckSetValue("etypename", "");
            queryParams.CheckSetValue("vipcardcode", "");
            queryParams.CheckSetValue("inorout", 0);
        }

        /// <summary>
        /// Depends on DoQuery having filled data; the intRowCount value must be boxed as an int.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];

            return new HashObject();
        }

        /// <summary>
        /// Page number from the offset, e.g. first 20 and count 10 give ceiling(21/10) = 3; count
        /// must not be zero.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("@chvDBName", queryParams["dbname"]);
            dbHelper.AddParameter("@chvPOS", queryParams["filterstr"]);
            dbHelper.AddParameter("@chvMode", queryParams["mode"]);
            dbHelper.AddParameter("@chvKTypeName", queryParams["ktypename"]);
            // The partner name comes from denominatedname here, where the multi-select source
            // reads btypename.
            dbHelper.AddParameter("@chvBTypeName", queryParams["denominatedname"]);
            dbHelper.AddParameter("@intPageNo", Math.Ceiling(((decimal)(first + 1)) / (decimal)count));
            dbHelper.AddParameter("@intPageSize", count);
            dbHelper.AddParameter("@intBillType", queryParams["billtype"]);
            dbHelper.AddParameter("@chrRowsReturn", "");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBillDate", queryParams["billdate"]);
            dbHelper.AddParameter("@chvETypeName", queryParams["etypename"]);
            dbHelper.AddParameter("@chvVipCardCode", queryParams["vipcardcode"]);
            dbHelper.AddParameter("@intInOrOut", queryParams["inorout"]);
            dbHelper.AddParameter("@cargoid", queryParams.GetValue<string>("cargoid", ""));
            dbHelper.AddParameter("@cargokid2", queryParams.GetValue<string>("cargoktypeid", ""));
            dbHelper.AddParameter("@usecargo", UserConfig.mngcargospace ? 1 : 0);
            dbHelper.AddParameter("cid", queryParams.GetValue<string>("cid", ""));
            dbHelper.AddOutputParameter("intRowCount", 0);
                

            // Runs the same procedure as the multi-select source, without its user code, full name
            // and code filters or stypeid.
            DataTable retval = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchMore", out data);
            // A first row whose usercode is "inefficacy" marks a missing or invalid warehouse, and
            // is raised as an exception rather than shown as data.
            if (retval.Rows.Count > 0 && Convert.ToString(retval.Rows[0]["usercode"]) == "inefficacy")
            {
                throw new Exception("【系统提示】您没有指定仓库 或 指定的仓库无效！");
            }
            return retval;
        }
    }
}
