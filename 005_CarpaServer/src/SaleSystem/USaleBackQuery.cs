/*
 * Backs a sales return query page: the service sets default start and end dates and a data source
 * built from the page parameters. On each query the data source's helper runs stored procedure
 * FZSaleCostBack with the start date, end date, btypeid and branchid values, in that order.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using CarpaServer;
using System.Xml.XPath;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using System.Data.Common;


namespace CarpaServer.SaleSystem
{
    public class UQuerySaleBackService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Start defaults to AppUtils.CheckMonthProcDate and end to AppUtils.GetCruDate.
            this.Context["startdate"] = AppUtils.CheckMonthProcDate();
            this.Context["enddate"] = AppUtils.GetCruDate();
            this.Context["UQuerySaleBackDataSource"] = new UQuerySaleBackDataSource(this.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UQuerySaleBackDataSource : XWDbPagerDataSource
    {
        public UQuerySaleBackDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleBackDataSourceHelper helper = new UQuerySaleBackDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }

    public class UQuerySaleBackDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQuerySaleBackDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameter order;
            // each is read by key from queryParams.
            return dbHelper.ExecuteProcedure("FZSaleCostBack", queryParams["startdate"], queryParams["enddate"], queryParams["btypeid"],queryParams["branchid"]);
        }

    }
}
