/*
 * Runs the stored procedure FZGetStockAgeDetail with filters taken from the parameters given to
 * the constructor. DoQuery turns each empty or missing string filter into null. AddSummaryItems
 * registers stockage, qty, total and retailtotal for summing and then calls the base method.
 */
using System;
using Galbenia.Web.Script;
namespace CarpaServer.Report
{
    [DelayQuery]
    [Serializable]
    public class StockAgeDetailListDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public StockAgeDetailListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Each string filter is read twice. A null or empty value becomes a null parameter, so
            // "" and a missing key behave the same; any other text is passed as it is.
            dbHelper.AddParameter("@ptypeid", string.IsNullOrEmpty(queryParams.GetValue<string>("ptypeid", null)) ? null : queryParams.GetValue<string>("ptypeid", null));
            dbHelper.AddParameter("@branchid", string.IsNullOrEmpty(queryParams.GetValue<string>("branchid", null)) ? null : queryParams.GetValue<string>("branchid", null));
            dbHelper.AddParameter("@ktypeid", string.IsNullOrEmpty(queryParams.GetValue<string>("ktypeid", null)) ? null : queryParams.GetValue<string>("ktypeid", null));
            // Unlike the other filters, containsstop is a bool that defaults to false when absent.
            dbHelper.AddParameter("@containsstop", queryParams.GetValue<bool>("containsstop", false));
            // The eight assist filters come from the keys assist1 to assist8, each handled like
            // ptypeid.
            dbHelper.AddParameter("@assist1", string.IsNullOrEmpty(queryParams.GetValue<string>("assist1", null)) ? null : queryParams.GetValue<string>("assist1", null));
            dbHelper.AddParameter("@assist2", string.IsNullOrEmpty(queryParams.GetValue<string>("assist2", null)) ? null : queryParams.GetValue<string>("assist2", null));
            dbHelper.AddParameter("@assist3", string.IsNullOrEmpty(queryParams.GetValue<string>("assist3", null)) ? null : queryParams.GetValue<string>("assist3", null));
            dbHelper.AddParameter("@assist4", string.IsNullOrEmpty(queryParams.GetValue<string>("assist4", null)) ? null : queryParams.GetValue<string>("assist4", null));
            dbHelper.AddParameter("@assist5", string.IsNullOrEmpty(queryParams.GetValue<string>("assist5", null)) ? null : queryParams.GetValue<string>("assist5", null));
            dbHelper.AddParameter("@assist6", string.IsNullOrEmpty(queryParams.GetValue<string>("assist6", null)) ? null : queryParams.GetValue<string>("assist6", null));
            dbHelper.AddParameter("@assist7", string.IsNullOrEmpty(queryParams.GetValue<string>("assist7", null)) ? null : queryParams.GetValue<string>("assist7", null));
            dbHelper.AddParameter("@assist8", string.IsNullOrEmpty(queryParams.GetValue<string>("assist8", null)) ? null : queryParams.GetValue<string>("assist8", null));
            return dbHelper.ExecuteProcedure("FZGetStockAgeDetail");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("stockage");
            items.Add("qty");
            items.Add("total");
            items.Add("retailtotal");
            base.AddSummaryItems(items);
        }
    }
}
