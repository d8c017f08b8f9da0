/*
 * Sales analysis page and its data source. Initialize publishes a StatSaleInfoFxDataSource, which
 * stamps the current operator id into the page parameters, returns the Qp_QuerySaleInfoFx result
 * unchanged and names the amount columns that get totals.
 */
using System;
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
	/// <summary>
	/// StatSaleInfoFxService 的摘要说明
	/// </summary>
	[NeedLogin]
	public class StatSaleInfoFxService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
            Context["StatSaleInfoFxDataSource"] = new StatSaleInfoFxDataSource(PageParams);
		}


	}
}

namespace CarpaServer.QP.Stat
{
	/// <summary>
	/// 销售分析
	/// </summary>
	[Serializable]
    public class StatSaleInfoFxDataSource : XWDbPagerDataSource
	{
		public StatSaleInfoFxDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			// queryParams is the page's own parameter object, so OperatorId is also written into
			// PageParams.
			queryParams["OperatorId"] = UserInfo.UserID;     
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
            return AppUtilsFunction.ExecuteProcedure("Qp_QuerySaleInfoFx", queryParams);
		}
        /// <summary>
        /// Lists the result columns that are totalled in the pager summary row: sales, return,
        /// income, cost, gross and profit amounts.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("xssr");
            items.Add("thsr");
            items.Add("srhj");
            items.Add("bqsr");
            items.Add("xscb");
            items.Add("thcb");
            items.Add("srcb");
            items.Add("bqzc");
            items.Add("xsml");
            items.Add("bqlr");
        }
	}

}
