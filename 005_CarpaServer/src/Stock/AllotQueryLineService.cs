/*
 * Backs a transfer query page. Initialize builds captions for the handler and two warehouse
 * filters, fills defaults for empty filter ids, and then wraps the same parameter object in
 * AllotQueryLineDataSource. On each query, that data source adds fixed inputs, runs
 * Web_QueryPtypeAllotLine and sums five quantity and money columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.Base;

using System.Data.SqlClient;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 表间调价调拨查询
    /// </summary>
    [NeedLogin]
    public class AllotQueryLineService : PageService
    {
        /// <summary>
        /// 说明  初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The emptiness test uses the hidden field hetypeid, while the name lookup uses
            // etypeid; an empty hidden field shows the caption for all handlers. The two warehouse
            // captions follow the same pattern.
            Context["etype"] = string.IsNullOrEmpty(this.PageParams["hetypeid"].ToString()) ? "全部经手人" : AppUtils.GetUserSelectNameFromId(this.PageParams["etypeid"].ToString(), "employee");
            Context["ktype"] = string.IsNullOrEmpty(this.PageParams["hktypeid"].ToString()) ? "全部仓库" : AppUtils.GetUserSelectNameFromId(this.PageParams["ktypeid"].ToString(), "stock");
            Context["ktype1"] = string.IsNullOrEmpty(this.PageParams["hktypeid1"].ToString()) ? "全部仓库" : AppUtils.GetUserSelectNameFromId(this.PageParams["ktypeid1"].ToString(), "stock");

            // Defaults are filled before the data source is created, because the data source holds
            // this same object and sends these values to the procedure.
            if (string.IsNullOrEmpty(PageParams["typeid"].ToString()))
                PageParams["typeid"] = UserInfo.PublicManPty;
            if (string.IsNullOrEmpty(PageParams["etypeid"].ToString()))
                PageParams["etypeid"] = StockUtils.GetManETypeInfo("-99999", "0");//经手人隐藏
            // An empty warehouse id is filled from GetManKTypeInfo with "-99999" when the user has
            // LIMIT_AUDITING_BILL_STOCK, and with "00000" otherwise; ktypeid1 follows the same
            // rule.
            if (string.IsNullOrEmpty(PageParams["ktypeid"].ToString()))
                PageParams["ktypeid"] = Limit.LIMIT_AUDITING_BILL_STOCK ? StockUtils.GetManKTypeInfo("-99999", "0") : StockUtils.GetManKTypeInfo("00000", "0");
            if (string.IsNullOrEmpty(PageParams["ktypeid1"].ToString()))
                PageParams["ktypeid1"] = Limit.LIMIT_AUDITING_BILL_STOCK ? StockUtils.GetManKTypeInfo("-99999", "0") : StockUtils.GetManKTypeInfo("00000", "0");

            Context["AllotQueryLineDataSource"] = new AllotQueryLineDataSource(PageParams);
            // Uses typeid after the defaulting above, so an empty typeid shows the name for
            // UserInfo.PublicManPty.
            Context["ptype"] = AppUtils.GetBaseFullName("ptype", this.PageParams["typeid"].ToString());
        }

    }




    /// <summary>
    /// 表间调价调拨查询
    /// </summary>
    [Serializable]
    public class AllotQueryLineDataSource : XWDbPagerDataSource
    {
        public AllotQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The operator id is fixed when the data source is built, not on each query.
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // These entries are reset on every query. ptypeid copies typeid, the sort and type
            // inputs get fixed values, and KtypeIDAll takes the gl parameter.
            queryParams["ptypeid"] = queryParams["typeid"];//这是为了存储过程能复用
            queryParams["SortFild"] = "";
            queryParams["SortKind"] = 0;
            queryParams["QueryType"] = 0;
            queryParams["BillType"] = 0;
            queryParams["KtypeIDAll"] = queryParams["gl"];
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeAllotLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Summary row totals for inbound and outbound quantity and money, plus cjmoney.
            items.Add("inqty");
            items.Add("outqty");
            items.Add("inmoney");
            items.Add("outmoney");
            items.Add("cjmoney");
        }

    }
}
