/*
 * Paged data source for the historical sales query. The constructor adds the current user and
 * checks stypeid against a "" fallback. It blanks btypeid for bill types 301 and 34 and otherwise
 * keeps it as a string. DoQuery runs Qp_QueryHisSaleInfo with the whole parameter set and returns
 * the table unchanged. qty, backqty, total and taxtotal get summary totals.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [Serializable()]
    public class StatHisSaleInfoDataSource : XWDbPagerDataSource
    {
        public StatHisSaleInfoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
   
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", "");
            // When billtype is one of 301 or 34, the partner filter is dropped. For example,
            // billtype "34" gives btypeid "". billtype and btypeid must not be null, since
            // ToString is called on both.
            queryParams["btypeid"] = AppUtils.ListContains("301,34", queryParams["billtype"].ToString()) ? "" : queryParams["btypeid"].ToString();

        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {            
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Qp_QueryHisSaleInfo", queryParams));
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("backqty");
            items.Add("total");
            items.Add("taxtotal");
        }

        public DataTable GetResultTable(DataTable dt)
        {
            // Returns the procedure's table as it came.
            return dt;
        }

    }

}
