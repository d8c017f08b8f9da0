/*
 * Builds a paged data source for a page that requires login. The data source runs the stored
 * procedure Web_QueryBTypeAnalyseListLine with the page's own parameters and the current user ID
 * added. It also lists the result columns whose totals are shown.
 */
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Account
{

    [NeedLogin]
    public class BtypeAnalyseQueryListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BAnalyDataSource"] = new BAnalyDataSource(PageParams);
        }
    }

    [Serializable]
    public class BAnalyDataSource : XWDbPagerDataSource
    {
        public BAnalyDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as the page parameters. The two keys set below
            // are therefore also present in PageParams afterwards.
            this.queryParams = pageParams;
            queryParams["operatorId"] = UserInfo.UserID;
            // flag is always 0 here, whatever value the page sent.
            queryParams["flag"] = 0;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeAnalyseListLine", queryParams);
        }

        /// <summary>
        /// These names are the result columns that are summed across the whole query result.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("saleincome");
            items.Add("salecost");
            items.Add("maoli");
            items.Add("otherincome");
            items.Add("expense");
            items.Add("backmoney");
            items.Add("rebackincome");
            items.Add("bqmaoli");
        }
    }
}
