/*
 * Delayed-query pager source for product price lookups. The constructor clears the btypeid,
 * startdate and enddate keys, and DoQuery hands the remaining parameters to
 * UQueryPtypePriceDataSourceHelper with the framework's DbHelper.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;

namespace CarpaServer.PriceSet
{
    [Serializable]
    [DelayQuery]
    public class UQueryPtypePriceDataSource : XWDbPagerDataSource
    {
        public UQueryPtypePriceDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["btypeid"] = "";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryPtypePriceDataSourceHelper dataSourceHelper = new UQueryPtypePriceDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(this.queryParams);
        }        
    }
}
