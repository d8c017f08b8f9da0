/*
 * Backs a login-only report page. Initialize builds a paged data source from the page parameters
 * and puts it in the page context under BTypeGiveLineDataSource. The data source fills in fixed
 * query values and the current user as operator. It then runs the stored procedure
 * Web_QueryBTypeGiveLine and totals the qty and costtotal columns.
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
    /// 赠送收支明细表
    /// </summary>
    [NeedLogin]
    public class BTypeGiveLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BTypeGiveLineDataSource"] = new BTypeGiveLineDataSource(PageParams);
        }

    }
    [Serializable]
    public class BTypeGiveLineDataSource : XWDbPagerDataSource
    {
        public BTypeGiveLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter object is reused as the query parameters, so the assignments
            // below overwrite whatever the page sent under those keys; rows are always sorted on
            // p.usercode with SortType 0.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["showZero"] = "0";
            queryParams["SortField"] = "p.usercode";
            queryParams["SortType"] = "0";
            AppUtils.setDefaultValue(queryParams, "btypeid", "00000");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Every entry in queryParams goes to the procedure, including the page's own keys next
            // to the fixed ones.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryBTypeGiveLine", queryParams);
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
