/*
 * Sets up a sales statistics page: the service seeds the date range and attaches a data source
 * whose query is handed to a helper that runs the FZAttribSaleCount procedure.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UAttribSaleCountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UAttribSaleCountDataSource"] = new UAttribSaleCountDataSource(PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UAttribSaleCountDataSource : XWDbPagerDataSource
    {
        public UAttribSaleCountDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // All three filters and both dates start blank, overwriting whatever pageParams held
            // for these five keys, so a query uses only values placed there afterwards.
            queryParams = pageParams;
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UAttribSaleCountDataSourceHelper help = new UAttribSaleCountDataSourceHelper(dbHelper);
            return help.DoQuery(queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // Summary totals cover the qty, SaleTotal, CostTotal and profitTotal columns.
            items.Add("qty");
            items.Add("SaleTotal");
            items.Add("CostTotal");
            items.Add("profitTotal");
        }
    }

    public class UAttribSaleCountDataSourceHelper
    {
        private DbHelper dbHelper;

        public UAttribSaleCountDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        
        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            // Arguments are positional, so their order here matters; Z, -1 and -1 are passed as
            // fixed values after the five query parameters.
            return dbHelper.ExecuteProcedure("FZAttribSaleCount", queryParams["startdate"], queryParams["enddate"], queryParams["ktypeid"], queryParams["ptypeid"], queryParams["btypeid"], "Z", -1, -1);
        }
    }
}
