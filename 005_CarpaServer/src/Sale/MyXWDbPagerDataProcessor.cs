/*
 * Paged sale-order detail source. DoQuery calls Web_QuerySaleOrderMx with positional arguments
 * taken from queryParams, and AddSummaryItems requests totals for the quantity, amount and
 * tax-amount columns.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;


namespace CarpaServer.Sale
{
	[Serializable]
	public class MyXWDbPagerDataProcessor : XWDbPagerDataSource
	{
		public MyXWDbPagerDataProcessor(IHashObject queryParams) : base(UserInfo.ConnectionString)
		{
			this.queryParams = queryParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			using (AppUtils.CreateDbHelper())
			{
				// The arguments are positional and must keep the procedure's parameter order. The
				// query runs on the dbHelper passed in.
				return dbHelper.ExecuteProcedure("Web_QuerySaleOrderMx",
					new object[]{
						UserInfo.UserID,
						queryParams["startdate"],
						queryParams["enddate"],
						queryParams["stypeid"],
						queryParams["querytype"],
						queryParams["ptypeid"],
						queryParams["dealbtypeid"],
						queryParams["etypeid"],
						queryParams["ktypeid"],
						queryParams["dtypeid"],
						queryParams["isstop"],//是否作废
						queryParams["billtype"]});
			}
		}

		/// <summary>
		/// Requests five groups of three totals, qty, total and taxtotal, each group under its own
		/// prefix.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("qty");
			items.Add("total");
			items.Add("taxtotal");
			items.Add("fhqty");
			items.Add("fhtotal");
			items.Add("fhtaxtotal");
			items.Add("wfhqty");
			items.Add("wfhtotal");
			items.Add("wfhtaxtotal");
            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bdhtaxtotal");
            items.Add("yzzqty");
            items.Add("yzztotal");
            items.Add("yzztaxtotal");
		}
	}
}
