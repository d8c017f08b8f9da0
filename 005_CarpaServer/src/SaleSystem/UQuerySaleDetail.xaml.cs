/*
 * Data source for the sales detail grid. It delegates each query to
 * UQuerySaleDetailDataSourceHelper and registers four result columns as summary items.
 */
namespace CarpaServer.SaleSystem
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Linq.Expressions;
    using Aspose.Excel;
    using Galbenia.XiWa;

    [Serializable]
    [DelayQuery]
    public class UQuerySaleDetailDataSource : XWDbPagerDataSource
    {
        public UQuerySaleDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These writes change the caller's parameter object itself. Any ptypeid, btypeid or
            // ktypeid from the request is therefore replaced with an empty string before any query
            // runs.
            this.queryParams["ptypeid"] = "";
            this.queryParams["btypeid"] = "";
            this.queryParams["ktypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleDetailDataSourceHelper helper = new UQuerySaleDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("bargaintotal");
            items.Add("costtotal");
            items.Add("profittotal");
        }
    }
}
