/*
 * Feeds the order totals list: the constructor keeps the page parameters in queryParams, DoQuery
 * passes them with the supplied DbHelper to QueryOrderBillTotalListDataSourceHelper, and
 * AddSummaryItems names Qty1, Qty2, Qty3 and Total as the summary columns.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
  [Serializable]
  [DelayQuery]
  public class QueryOrderBillTotalListDataSource : XWDbPagerDataSource
  {
    public QueryOrderBillTotalListDataSource(IHashObject pageParams)
      : base(AppUtils.UserInfo.ConnectionString)
    {
      queryParams = pageParams;
    }
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      QueryOrderBillTotalListDataSourceHelper helper = new QueryOrderBillTotalListDataSourceHelper(dbHelper);
      return helper.DoQuery(queryParams);
    }
    public override void AddSummaryItems(SummaryItemCollection items)
    {
      items.Add("Qty1");
      items.Add("Qty2");
      items.Add("Qty3");
      items.Add("Total");
    }
  }
}
