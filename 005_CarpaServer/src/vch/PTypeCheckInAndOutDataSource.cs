/*
 * Paged grid source for the check page. The constructor keeps the page parameters, and DoQuery
 * hands the pager's DbHelper to PTypeCheckInAndOutDataHelper so it can load the detail rows. qty,
 * checknum and diffnum are registered as summed columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 出入库复核DataSource
    /// </summary>
    [Serializable]
    public class PTypeCheckInAndOutDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The base is built from the current user's connection string. The page parameters must
        /// hold VchCode and IsOrder for the query.
        /// </summary>
        public PTypeCheckInAndOutDataSource(IHashObject pageParams): base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PTypeCheckInAndOutDataHelper handler = new PTypeCheckInAndOutDataHelper(dbHelper);

            return handler.DoQueryLeft(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names must match columns returned by the detail procedure for the totals to
            // fill.
            items.Add("qty");
            items.Add("checknum");
            items.Add("diffnum");
        }
    }
}
