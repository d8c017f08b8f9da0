/*
 * Provides the item sale search page with a paging data source built in Initialize. The
 * constructor fixes the query type to sale, sets the code, name and item filters to '%', keeps the
 * page's ptypeid, and fixes the paging, zero and unit options. Each pager query then passes these
 * parameters to the sale/buy line procedure. The pager sums quantity, nqty, total and tax total.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class PtypeItemSaleSearchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DataSource"] = new PtypeItemSaleSearchServiceDataSource(PageParams);
        }
    }

    [Serializable]
    public class PtypeItemSaleSearchServiceDataSource : XWDbPagerDataSource
    {
        public PtypeItemSaleSearchServiceDataSource(IHashObject PageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = PageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["QueryType"] = "sale";
            queryParams["usercode"] = "%";
            queryParams["fullname"] = "%";
            queryParams["itemname"] = "%";
            queryParams["ptypeid"] = this.queryParams["ptypeid"];
            // These plain assignments replace any pagesize, pageno, nozero and unitvalue the page
            // sent.
            queryParams["pagesize"] = 14;
            queryParams["pageno"] = 1;
            queryParams["nozero"] = 0;
            queryParams["unitvalue"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DbHelper dbHelper1 = AppUtils.CreateDbHelper();
            using (dbHelper1)
            {
                return AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeItemSaleBuyLine", queryParams);
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("qty");
            items.Add("nqty");
            items.Add("total");
            items.Add("taxtotal");
        }
    }
}
