/*
 * Pages a detail list by running Web_MoneyEtypeXiangDetail with the page parameters plus the
 * operator id and an empty szOrderBy, and totals the sum_total column.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmpHkFxFbDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["EmpHkFxFbMxDetailDataSource"] = new EmpHkFxFbMxDetailDataSource(PageParams);
        }
    }

    [Serializable]
    public class EmpHkFxFbMxDetailDataSource : XWDbPagerDataSource
    {
        public EmpHkFxFbMxDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // Any OperatorId or szOrderBy sent by the page is replaced before the query runs.
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["szOrderBy"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_MoneyEtypeXiangDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_total");
        }
    }
}
