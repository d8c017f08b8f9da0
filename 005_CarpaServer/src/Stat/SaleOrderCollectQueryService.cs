/*
 * Backs a logged-in sales order summary page. Initialize sets the type label from the flag page
 * parameter and hands the page parameters to saleOrderCollectDataSource. That data source fills in
 * defaults for the filters, stamps the current user as operator, runs the
 * Web_SaleOrderCollectQuery stored procedure and declares which result columns are summed.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class SaleOrderCollectQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();


            // A missing flag defaults to "0"; only the exact string "0" selects the first label,
            // and any other value selects the second.
            Context["type"] = (PageParams.GetValue<string>("flag", "0") == "0" ? "发" : "收");


            Context["saleOrderCollect"] = new saleOrderCollectDataSource(PageParams);
        }
    }

    [Serializable]
    public class saleOrderCollectDataSource : XWDbPagerDataSource
    {
        #region IPagerDataSource 成员

        public saleOrderCollectDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter object itself becomes the query parameters, so the values set
            // below are written into it as well.
            queryParams = pageParams;
            // OperatorID always comes from the logged-in user, replacing any value sent by the
            // page.
            queryParams["OperatorID"] = UserInfo.UserID;
            // Defaults are empty strings for the filter ids and dates, and 0 for flag and
            // includestop.
            queryParams.CheckSetValue("stypeid", "");//商品仓库

            queryParams.CheckSetValue("btypeid", "");//客户
            queryParams.CheckSetValue("ktypeid", "");//部门
            queryParams.CheckSetValue("etypeid", "");//业务员
            queryParams.CheckSetValue("ptypeid", "");//商品
            queryParams.CheckSetValue("dtypeid", "");//分销商
            queryParams.CheckSetValue("startdate", "");
            queryParams.CheckSetValue("enddate", "");
            queryParams.CheckSetValue("flag", 0);  //0:代发 1:代收

            queryParams.CheckSetValue("includestop",0);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The procedure runs through AppUtilsFunction, not through the dbHelper passed in, so
            // that helper takes no part in this query.
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_SaleOrderCollectQuery", queryParams);


            return dt;
        }

        #endregion

        #region IPagerDataSource 成员

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The listed result columns are registered as summary items for the pager.
            items.Add("qty");    //下单数量
            items.Add("total");   //下单无税金额
            items.Add("taxtotal");        // 下单含税金额
            items.Add("reachqty");    //已转下游单据数量
            items.Add("reachtotal");   // 已转下游单据含税金额
            items.Add("reachtaxtotal");
            items.Add("customertotal");   // 已对应下游单据的该商品的订单下单总金额
            items.Add("notqty");    //未转下游数量
            items.Add("nottotal");    //未转下游无税金额
            items.Add("nottaxtotal");    //未转下游含税金额
            items.Add("orderqty");    //已转下游单据数量
            items.Add("ordertotal");   //已转下游单据含税金额
            items.Add("ordertaxtotal");
            items.Add("overqty");    //已转下游单据数量
            items.Add("overtotal");   //已转下游单据含税金额
            items.Add("overtaxtotal");

        }

        #endregion
    }
}
