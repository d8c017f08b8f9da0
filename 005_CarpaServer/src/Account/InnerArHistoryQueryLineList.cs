/*
 * Page for internal receivable history lines. The data source runs Web_QueryHistoryInnerArLine
 * with the page parameters plus the operator id, and sums the total column.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class InnerArHistoryQueryLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["InnerArHistoryQueryLineDataSource"] = new InnerArHistoryQueryLineDataSource(PageParams);
            // stypeid must be present. "00000" shows the fixed branch label, and any other id
            // shows that stype's full name.
            Context["hint"] = PageParams["stypeid"].ToString() == "00000" ? "所辖分支机构" : AppUtils.GetBaseFullName("stype",PageParams["stypeid"].ToString());
        }
    }
    [Serializable]
    public class InnerArHistoryQueryLineDataSource : XWDbPagerDataSource
    {
        public InnerArHistoryQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryHistoryInnerArLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }
}
