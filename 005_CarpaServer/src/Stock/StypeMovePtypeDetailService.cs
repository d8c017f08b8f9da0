/*
 * Backs two paged query pages. StypeMovePtypeDetailService gives the page a data source that calls
 * Web_StypeMovePtypeDetail with the page parameters, the current user as OperatorId, and totals
 * for the send, receive and miss quantities and amounts. StockAgeAnalyseLineService instead
 * configures its base class with a data source name, a procedure name and summary fields. It also
 * passes enddate and a limit flag to the page.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// Represents a StypeMovePtypeDetailService.
    /// </summary>
    [NeedLogin]
    public class StypeMovePtypeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StypeMovePtypeDataSource"] = new StypeMovePtypeDataSource(PageParams);
        }
    }



    [Serializable]
    public class StypeMovePtypeDataSource : XWDbPagerDataSource
    {
        public StypeMovePtypeDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // OperatorId is always set from the logged-in user and overrides any value the page
            // supplied.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_StypeMovePtypeDetail", queryParams);
        }

        /// <summary>
        /// 添加要汇总的字段。
        /// </summary>
        /// <param name="items">汇总项目集合，你需要把要汇总的字段添加进去。</param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sendqty");
            items.Add("sendtotal");
            items.Add("recqty");
            items.Add("rectotal");
            items.Add("missqty");
            items.Add("misstotal");
        }
    }

    /// <summary>
    /// Represents a StockAgeAnalyseLine_ListService.
    /// </summary>
    /// <remarks>在 StockAgeAnalyseLine_List.htm 中定义。</remarks>
    [NeedLogin]
    public class StockAgeAnalyseLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The page must pass enddate, because its value is converted with ToString without a
            // null check.
            Context["enddate"] = PageParams["enddate"].ToString();
            PagerDataSourceName = "StockAgeAnalyseLineDataSource";
            ProcedureName = "Web_QueryStockAgeAnalyseLine";
            // A comma-separated list of the columns to total.
            SummaryFields = "qty,total";
            // As in the data source above, the operator id always comes from the logged-in user.
            QueryParams["OperatorId"] = UserInfo.UserID;
            Context["IsVisible"] = Limit.LIMIT_STOCKAGE_ANALYSE_DETAIL_QUERY;
        }
    }
}
