/*
 * Initialize puts a data source built from the page parameters into Context; when queried, the
 * data source passes those parameters to the helper.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQryYMDSaleReportStatForMonthService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UQryYMDSaleReportStatForMonthDataSource"] = new UQryYMDSaleReportStatForMonthDataSource(PageParams);
        }
    }
	
	
	[Serializable]
	[DelayQuery]
	public class UQryYMDSaleReportStatForMonthDataSource : XWDbPagerDataSource
	{
		public UQryYMDSaleReportStatForMonthDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
		{
            queryParams = pageParams;
            // Always overwrites ktypeid and lPeriod in the passed page parameters with an empty
            // string and zero, whatever the page sent; branchid is left as given.
            queryParams["ktypeid"] = "";
            queryParams["lPeriod"] = 0;
		}
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            var helper = new UQryYMDSaleReportStatForMonthDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}
	}
}
