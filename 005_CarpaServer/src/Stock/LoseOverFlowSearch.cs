/*
 * Serves the loss/overflow stock search page. The page service puts a pager data source into the
 * context. That source fills the page parameters with the current user's id and with typed filter
 * values, then runs Web_QueryLoseOverFlow with the whole table. The grid sums the loss, overflow
 * and stock quantities and totals.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class LoseOverFlowSearchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The source is built once per page initialization from that request's PageParams.
            this.Context["LoseOverFlowSearchDataSource"] = new LoseOverFlowSearchDataSource(base.PageParams);
        }
    }

    [Serializable]
    public class LoseOverFlowSearchDataSource : XWDbPagerDataSource
    {
        public LoseOverFlowSearchDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams and pageParams refer to the same object, so each write below also
            // changes the caller's page parameters.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["stypeid"] = queryParams.GetValue<string>("stypeid");
            queryParams["ktypeid"] = queryParams.GetValue<string>("ktypeid");
            // The dates and showkcinfo are written back as DateTime and int, so the procedure gets
            // typed values whatever form the page sent.
            queryParams["startdate"] = queryParams.GetValue<DateTime>("startdate");
            queryParams["enddate"] = queryParams.GetValue<DateTime>("enddate");
            queryParams["showkcinfo"] = queryParams.GetValue<int>("showkcinfo");
            // unitconvert is always 3 here, whatever the request contains.
            queryParams["unitconvert"] = 3;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Every key in queryParams is passed to the procedure, including OperatorID and
            // unitconvert.
            return dbHelper.ExecuteProcedure("Web_QueryLoseOverFlow", queryParams);
            
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These result columns get summary totals, so the procedure's result must contain
            // columns with exactly these names.
            items.Add("LoseQty");
            items.Add("LoseTotal");
            items.Add("overflowQty");
            items.Add("overflowTotal");
            items.Add("StockQty");
            items.Add("StockTotal");
        }
    }
}
