/*
 * Sets up a query page: Initialize puts default dates, a data source and a display mask into
 * Context, and the data source, when queried, passes its stored parameters to the helper.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UPUnSaleQryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UPUnSaleQryDataSource"] = new UPUnSaleQryDataSource(PageParams);
            // Without the SJQX_LSJ right the mask is "****"; with it, the mask is an empty string.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }
	
	
	[Serializable]
	[DelayQuery]
	public class UPUnSaleQryDataSource : XWDbPagerDataSource
	{
		public UPUnSaleQryDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
		{
            // Holds the page parameters themselves; the helper reads its dates and ids from them.
            queryParams = pageParams;
		}
		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
            var helper = new UPUnSaleQryDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}
	}
}
