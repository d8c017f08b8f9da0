/*
 * Shows a points detail list. The page service publishes a paged data source that adds the current
 * user's ID as OperatorId to the page parameters. It then runs Web_QueryBTypeGiveMeDetail with the
 * whole parameter collection and totals the qty and costtotal columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.GiveBill
{
    /// <summary>
    /// 积分明细
    /// </summary>
    [NeedLoginAttribute]
    public class BTypeGiveMeDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["BTypeGiveMeDetailDataSource"] = new BTypeGiveMeDetailDataSource(PageParams);

        }

    }

    [Serializable]
    public class BTypeGiveMeDetailDataSource : XWDbPagerDataSource
    {
        public BTypeGiveMeDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Set from the session on every construction, replacing any OperatorId the page sent.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveMeDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");
        }
    }
}
