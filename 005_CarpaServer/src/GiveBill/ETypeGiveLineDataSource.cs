/*
 * Puts a paged ETypeGiveLineDataSource into the page context. Its constructor fixes the operator,
 * zero-row option and sort order in the page parameters, fills a default employee id, and DoQuery
 * sends them all to Web_QueryETypeGiveLine with qty and costtotal summed.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class ETypeGiveLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["ETypeGiveLineDataSource"] = new ETypeGiveLineDataSource(base.PageParams);
        }
    }

    /// <summary>
    /// ETypeGiveLine 的摘要说明
    /// </summary>
    [Serializable]
    public class ETypeGiveLineDataSource :  XWDbPagerDataSource
    {
        public ETypeGiveLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // These fixed values replace any showZero, SortField or SortType sent by the client,
            // so the sort is always p.usercode.
            queryParams["showZero"] = "0";
            queryParams["SortField"] = "p.usercode";
            queryParams["SortType"] = "0";
            // etypeid goes through AppUtils.setDefaultValue with UserInfo.PublicManEty.
            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");
        }
    }
}
