/*
 * Builds a line-style B-type analysis query page. The page service formats the start and end dates
 * from the page parameters into the context and passes those same parameters to a data source. The
 * data source runs one stored procedure and totals eight money columns in the footer.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data ;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class BtypeAnalyseQueryLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // An empty HashObject is published as "obj"; nothing is put into it here.
            HashObject obj = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["BAnalyLineDataSource"] = new BAnalyLineDataSource(PageParams);
            Context["obj"] = obj;
        }
    }

    [Serializable]
    public class BAnalyLineDataSource : XWDbPagerDataSource
    {
        public BAnalyLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // queryParams holds the very object passed in, so setting the operator id and flag=1
            // changes the caller's parameter object rather than a copy.
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["flag"] = 1;
        }

        protected override DataTable  DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeAnalyseListLine", queryParams);
        }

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
