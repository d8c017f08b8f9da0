/*
 * Backs a login-only report page. Initialize wraps the page parameters in a paged data source
 * stored in the context as ETypeGiveListDataSource. That source adds the current user as
 * OperatorId and passes every parameter to the stored procedure Web_QueryETypeGiveList. It totals
 * the qty and costtotal columns.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
namespace CarpaServer.GiveBill
{
    /// <summary>
    /// 赠送比较表
    /// </summary>
    [NeedLogin]
    public class ETypeGiveListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ETypeGiveListDataSource"] = new ETypeGiveListDataSource(PageParams);
        }

    }
    [Serializable]
    public class ETypeGiveListDataSource : XWDbPagerDataSource
    {
        public ETypeGiveListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites any OperatorId sent by the page, so the procedure receives the logged-in
            // user's id.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryETypeGiveList", queryParams);
        }

        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("costtotal");
        }
        #endregion
    }
}
