/*
 * Deferred, paged grid source that hands its query to UExchangeHistoryDataSourceHelper along with
 * the DbHelper supplied by the pager.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PriceSet
{
    [Serializable]
    [DelayQuery]
    public class UExchangeHistoryDataSource : XWDbPagerDataSource
    {
        public UExchangeHistoryDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Blanks btypeid, startdate and enddate on the shared page parameter object at
            // construction. The query therefore runs with empty filters unless these keys are set
            // again afterwards.
            queryParams["btypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UExchangeHistoryDataSourceHelper objUExchangeHistoryDataSourceHelper = new UExchangeHistoryDataSourceHelper(dbHelper);
            return objUExchangeHistoryDataSourceHelper.DoQuery(queryParams);

        }

    }
}
