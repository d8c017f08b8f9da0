/*
 * Pager data source for overdue collection details. The constructor adds the operator, the default
 * warehouse and employee values, and procedure-specific parameter names to the page parameters.
 * DoQuery then passes the whole set to Web_OutDate_Gathering.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    [Serializable]
    public class OutDateGetDetailDataSource : XWDbPagerDataSource
    {
        public OutDateGetDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Later keys are written into this same parameter object, so the page's values reach
            // the procedure under new names alongside the originals.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;

            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
            AppUtils.setDefaultValue(queryParams, "ktypeid", UserInfo.PublicManKty);

            queryParams["LDDate1"] = queryParams["startdate"];
            queryParams["LDDate2"] = queryParams["enddate"];

            queryParams["XQDate1"] = queryParams["qx1"];
            queryParams["XQDate2"] = queryParams["qx2"];

            queryParams["Explain"] = queryParams["comment"];
            queryParams["Note"] = queryParams["explain"];

            queryParams["QueryType"] = queryParams["ntype"];

            // Fixed at -1 on every construction, whatever page number the caller supplied.
            queryParams["pageno"] = -1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_OutDate_Gathering", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers totalmoney and lefttotalmoney as the summary columns.
            items.Add("totalmoney");
            items.Add("lefttotalmoney");
        }
    }
}
