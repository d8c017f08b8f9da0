/*
 * Feeds the purchase product order grid: the constructor keeps the page parameters, DoQuery hands
 * them with the supplied DbHelper to BuyPtypeOrderDataSourceHelper, and AddSummaryItems lists
 * dhqty, dhtotal, wcqty, wwcqty and actualqty as summary columns.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
  [Serializable]
  [DelayQuery]
  public class BuyPtypeOrderDataSource : XWDbPagerDataSource
  {
    public BuyPtypeOrderDataSource(IHashObject pageParams)
      : base(AppUtils.UserInfo.ConnectionString)
    {
      queryParams = pageParams;
    }
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      BuyPtypeOrderDataSourceHelper helper = new BuyPtypeOrderDataSourceHelper(dbHelper);
      return helper.DoQuery(queryParams);
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
      items.Add("dhqty");
      items.Add("dhtotal");
      items.Add("wcqty");
      items.Add("wwcqty");
      items.Add("actualqty");
    }
  }
}
