/*
 * Serves a paged retail-sales grid over the current user's connection. DoQuery delegates to
 * UQueryRetailSaleDataSourceHelper with the stored page parameters, and AddSummaryItems names the
 * columns to total.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	[Serializable]
	[DelayQuery]
	public class UQueryRetailSaleDataSource : XWDbPagerDataSource
	{
		public UQueryRetailSaleDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			UQueryRetailSaleDataSourceHelper helper = new UQueryRetailSaleDataSourceHelper(dbHelper);
			DataTable table = helper.DoQuery(queryParams);
			return table;
		}
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			// The names come as three quantity and tax-total pairs (qty, tqty, sqty), followed by
			// the retail, deduction and tax totals.
			items.Add("qty");
            items.Add("s_tax_total");

            items.Add("tqty");
            items.Add("t_tax_total");

            items.Add("sqty");
            items.Add("sx_tax_total");

            items.Add("retailtotal");
            items.Add("deducttotal");
            items.Add("taxtotal");
		}
	}
}
