/*
 * Paged data source for a vip card selector that passes all its query parameters to one of two
 * stored procedures.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [Serializable]
    public class VipCardSelectorDataSource : XWDbPagerDataSource
    {
        public VipCardSelectorDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // iscz and iscs are both given "0,1" through CheckSetValue before any query runs.
            queryParams.CheckSetValue("iscz", "0,1");
            queryParams.CheckSetValue("iscs", "0,1");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Only a state of exactly "all" selects the QueryAll procedure; a missing key or any
            // other value uses Web_VipCardSelectorQuery.
            if (queryParams.ContainsKey("state") && queryParams["state"].ToString()=="all")
                return dbHelper.ExecuteProcedure("Web_VipCardSelectorQueryAll", queryParams);

            return dbHelper.ExecuteProcedure("Web_VipCardSelectorQuery", queryParams);
        }

    }
}
