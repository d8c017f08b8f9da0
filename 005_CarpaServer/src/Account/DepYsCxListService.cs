/*
 * Serves a department list page. Initialize places a paged data source in the context. That source
 * runs the list procedure with the page parameters plus the operator id and Type 1.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Account
{

    [NeedLogin]
    public class DepYsCxListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DepYsCxListDataSource"] = new DepYsCxListDataSource(base.PageParams);
        }
    }

    [Serializable]
    public class DepYsCxListDataSource : XWDbPagerDataSource
    {
        public DepYsCxListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Type"] = 1;//1应收2应付
           
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Rows are returned exactly as the procedure produces them. The summary row totals
            // only leftmoney.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentList", queryParams);

        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("leftmoney");
        }
    }
}
