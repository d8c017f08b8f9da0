/*
 * Shows received-gift product details. The page exposes a PTypeGiveMeDetailDataSource that adds
 * the operator id to the page parameters. The data source runs Web_QueryPTypeGiveMeDetail for each
 * page of rows and sums the qty and costtotal columns.
 */
using System;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class PTypeGiveMeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["PTypeGiveMeDetailDataSource"] = new PTypeGiveMeDetailDataSource(base.PageParams);
        }

    }

    [Serializable]
    public class PTypeGiveMeDetailDataSource : XWDbPagerDataSource
    {
        public PTypeGiveMeDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // queryParams is the page parameter object itself, so OperatorId is added to the
            // page's parameters too, replacing any value sent with the request.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeGiveMeDetail",queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");
        }
    }

}
