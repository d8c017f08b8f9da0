/*
 * Serves the stock status detail page. Initialize fills the page context with the product's full
 * name and with display flags that depend on whether the type id is a category (sonnum not 0). It
 * also adds the opening quantity and amount before the start date, and column visibility from the
 * operator's stockStatus rights. The data source calls Gp_qrStockAll_Detail with the page
 * parameters plus fixed values. For a single product, it then adds running balance columns that
 * start from the quantity and amount before the start date.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockStatusDetailService : PageService
    {

        //
        // 库存状况明细表界面服务
        //

        public override void Initialize()
        {
            base.Initialize();

            // Each CheckBaseIsParent call below runs its own query. For a category, the hint
            // becomes 商品类别, showNum and showbilltype become false, and showptype becomes true.
            Context["pfullname"] = AppUtils.GetBaseFullName("ptype",PageParams["typeid"].ToString());

            Context["ptypeHint"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? "商品类别" : "所查商品";

            Context["showNum"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString())  ? false : true;
            Context["showbilltype"]=StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString())? false : true;
            Context["showptype"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? true : false;

            // stypeid falls back to the user's StypeID when the page passes none.
            IHashObject pt = StockUtils.GetPreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID,
                                        PageParams["typeid"].ToString(), PageParams["ktypeid"].ToString(), PageParams.GetValue<string>("stypeid", UserInfo.StypeID));

            decimal qty = Convert.ToDecimal(pt["dcQty"]);
            decimal total = Convert.ToDecimal(pt["dcTotal"]);
            // The format keeps at least one integer digit and up to four decimals without trailing
            // zeros: 12.5000 becomes "12.5" and 0 becomes "0".
            Context["iniqty"] = qty.ToString("###########0.####");
            Context["initotal"] = AppUtils.FormatNumberZero(total, 2);
            Context["billTypes"] = AppUtils.GetBillTypeList();

            //是否最低级类别 
            bool isMinCategory = ((AppUtils.GetBaseSonTypeId("ptype", AppUtils.GetBaseFullName("ptype", PageParams["typeid"].ToString()), " and sonnum = 0") == "") ? false : true);
            //是否有右键菜单 
            Context["rightkeyword"] = !isMinCategory;

            Context["StockStatusDetailDataSource"] = new StockStatusDetailDataSource(PageParams);

            var auth = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = auth.CanShow("qty");
            // Price and total need both the right and showNum, so they stay hidden for categories.
            // show1 instead needs the total right and isMinCategory.
            Context["priceVisible"] = auth.CanShow("price") && Convert.ToBoolean(Context["showNum"]);
            Context["totalVisible"] = auth.CanShow("total") && Convert.ToBoolean(Context["showNum"]);
            Context["stockQyt"] = Convert.ToBoolean(Context["qtyVisible"]) && Convert.ToBoolean(Context["showNum"]);
            Context["show1"]=auth.CanShow("total") && isMinCategory; 

        }
    }

    [Serializable]//可序列化的attribute
    //库存状况明细表查询的DataSource
    public class StockStatusDetailDataSource : XWDbPagerDataSource
    {

        public StockStatusDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // pageUrl "v" adds a filter that excludes billtype 205. Any other value clears the
            // filter.
            if(queryParams.GetValue<string>("pageUrl","")=="v")
             queryParams["filter"] = "" + " c.billtype<>205 ";
            else
             queryParams["filter"] = "";

           // Sorting and red-bill display are reset here. DoQuery later copies showredbill into
           // showRedWord, so red bills are passed as "0".
           queryParams["sortfield"] = "";
           queryParams["showredbill"] = "0";
           queryParams["OperatorId"] = UserInfo.UserID;
           queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // These keys are overwritten on every query, so the procedure always gets these fixed
            // account, unit and mode values, whatever the page sent.
            queryParams["AtypeId"] = "0000100001";
            queryParams["BtypeId"] = "0";
            queryParams["cMode"] = "";
            queryParams["showRedWord"] = queryParams["showredbill"];
            queryParams["intType"] = 1;
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_Detail", queryParams), queryParams["startdate"].ToString(), queryParams["typeid"].ToString(), queryParams["ktypeid"].ToString(), queryParams.GetValue<string>("stypeid", UserInfo.UserID));
        }

        public DataTable GetResultTable(DataTable dt, string startdate, string typeid, string ktypeid, string stypeid)
        {
            // Categories get the procedure's table unchanged. Running balance columns are added
            // only for a single product.
            if (StockUtils.CheckBaseIsParent("ptype", typeid))
                return dt;
            dt.Columns.Add("leftqty", typeof(decimal));
            dt.Columns.Add("lefttotal", typeof(decimal));
            dt.Columns.Add("ncosttotal", typeof(decimal));
            // The opening row is the quantity and amount before startdate. If the procedure
            // returns no row, both balances start at 0.
            DataRow pre = StockUtils.GetPreDateQtyAndTotal(startdate, typeid, ktypeid, "", stypeid);
            decimal leftqty = 0; decimal lefttotal = 0;
            decimal rqty = 0; decimal cqty = 0;
            if (pre != null)
            {
                leftqty = (decimal)pre["qty"];
                lefttotal = (decimal)pre["total"];
            }
            foreach (DataRow r in dt.Rows)
            {
                // Empty (DBNull) in-quantities and out-quantities count as 0.
                rqty = string.IsNullOrEmpty(r["rqty"].ToString()) ? 0 : (decimal)r["rqty"];
                cqty = string.IsNullOrEmpty(r["cqty"].ToString()) ? 0 : (decimal)r["cqty"];
                // Rows are processed in the order the procedure returned them. Example: opening
                // qty 10, a row with rqty 5 and cqty 3 gives leftqty 12, and a next row with cqty
                // 4 gives 8.
                leftqty = leftqty + rqty - cqty;
                // lefttotal accumulates the signed costtotal, while ncosttotal shows its absolute
                // value.
                lefttotal += (decimal)r["costtotal"];
                r["leftqty"] = leftqty;
                r["lefttotal"] = lefttotal;
                r["ncosttotal"] = Math.Abs((decimal)r["costtotal"]);
            }
            return dt;
        }

        /// <summary>
        /// Registers in/out quantities and their counts as the pager's summary columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("rqty");
            items.Add("cqty");
            items.Add("rqnum");
            items.Add("cqnum");
        }

    }
}
