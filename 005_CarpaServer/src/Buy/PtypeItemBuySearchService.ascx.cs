/*
 * Backs a logged-in search page that lists purchase lines for a product. The service puts a pager
 * data source in the page context, and the data source runs a stored procedure with fixed filters
 * and adds column totals.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    [NeedLogin]
    public class PtypeItemBuySearchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DataSource"] = new PtypeItemBuySearchServiceDataSource(PageParams);
        }
    }

    [Serializable]
    public class PtypeItemBuySearchServiceDataSource : XWDbPagerDataSource
    {
        public PtypeItemBuySearchServiceDataSource(IHashObject PageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = PageParams;
            // The operator and the buy query type always replace whatever the page sent. The
            // wildcard filters, the first page of 14 rows, nozero 0 and unitvalue 3 likewise
            // replace incoming values.
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["QueryType"] = "buy";

            queryParams["usercode"] = "%";
            queryParams["fullname"] = "%";
            queryParams["itemname"] = "%";
            queryParams["ptypeid"] = queryParams["ptypeid"];

            queryParams["pagesize"] = 14;
            queryParams["pageno"] = 1;
            queryParams["nozero"] = 0;
            queryParams["unitvalue"] = 3;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            using (DbHelper dbHelperLocal = AppUtils.CreateDbHelper())
            {
                DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeItemSaleBuyLine", queryParams);
                return dt;
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These four columns get summary totals in the pager.
            items.Add("qty");
            items.Add("nqty");
            items.Add("total");
            items.Add("taxtotal");
        }
    }

}
