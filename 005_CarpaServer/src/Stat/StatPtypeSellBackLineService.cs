/*
 * Sets up a paged query service for a sales-and-returns line statistic. Initialize fixes the data
 * source name, the stored procedure, the columns to total and the default procedure parameters,
 * then hands each returned page to a StatSellBackBaseXWDbPagerDataProcessor.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatPtypeSellBackLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "StatPtypeSellBackLineDataSource";
            this.ProcedureName = "Web_QueryPtypeStatSellBackLine";
            // The pager totals these comma-separated result columns for the summary row.
            this.SummaryFields = "qty,taxtotal,outqty,backqty,outmoney,backmoney,nqty";
            this.QueryParams["chvOperatorID"] = UserInfo.UserID;

            this.QueryParams["intPageNo"] = "1";
            this.QueryParams["chkRed"] = "0";
            // The page size comes from the logged-in user's row-count setting, not from a fixed
            // number.
            this.QueryParams["intPageSize"] = UserInfo.UserDeRowCount;
            this.QueryParams["chrFlag"] = "1";
            // Reads the atypeid already in QueryParams and stores it back as a string.
            this.QueryParams["atypeid"] = QueryParams["atypeid"].ToString();
            this.QueryParams["unitType"] = "3";

            this.PagerDataProcessor = new StatSellBackBaseXWDbPagerDataProcessor();
        }
    }
}
