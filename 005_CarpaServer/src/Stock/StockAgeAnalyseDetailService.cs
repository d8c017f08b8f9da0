/*
 * Configures a stock age detail query page. It resolves display names for the page's ptypeid and
 * ktypeid, then names the pager source, procedure and summed fields that XWDbQueryPageService
 * runs.
 */
namespace CarpaServer.Stock
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;

    [NeedLogin]
    public class StockAgeAnalyseDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["pfullname"] = AppUtils.GetBaseFullName("ptype", base.PageParams["ptypeid"].ToString());
            base.Context["kfullname"] = AppUtils.GetBaseFullName("stock", base.PageParams["ktypeid"].ToString());
            base.PagerDataSourceName = "StockAgeAnalyseDetailDataSource";
            base.ProcedureName = "Web_QueryStockAgeAnalyseDetail";
            base.SummaryFields = "qty, total";
            // OperatorId carries the current user's id to the procedure.
            base.QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
