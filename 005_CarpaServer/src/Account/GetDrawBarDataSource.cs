/*
 * Supplies the monthly comparison data. GetDrawBarDataSource passes its page parameters to
 * GetDrawBarDataSourceHelper. The helper maps them onto the parameters of the
 * FZDJTJGetDrawBarMonth procedure and returns its table unchanged.
 */
namespace CarpaServer.Account
{
    using System;
    using System.Data;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;
    using Galbenia.Web;

    [Serializable]
    public class GetDrawBarDataSource : XWDbPagerDataSource
    {
        public GetDrawBarDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            GetDrawBarDataSourceHelper helper = new GetDrawBarDataSourceHelper(dbHelper);
            return helper.DoQuery(base.queryParams);
        }

        /// <summary>
        /// Produces no summary row, because this override adds no items.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

    public class GetDrawBarDataSourceHelper
    {
        private DbHelper dbHelper;

        public GetDrawBarDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Parameters build up on dbHelper and are used by the procedure call at the end.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // The page key cPublib feeds @cMode; the other keys map one to one onto the type id,
            // branch and ifjs parameters.
            dbHelper.AddParameter("@cMode", queryParams["cPublib"]);
            dbHelper.AddParameter("@atypeid", queryParams["AtypeId"]);
            dbHelper.AddParameter("@ptypeid", queryParams["PtypeId"]);
            dbHelper.AddParameter("@btypeid", queryParams["BtypeId"]);
            dbHelper.AddParameter("@etypeid", queryParams["EtypeId"]);
            dbHelper.AddParameter("@ktypeid", queryParams["KtypeId"]);
            dbHelper.AddParameter("@BranchId", queryParams["BranchId"]);
            dbHelper.AddParameter("@ifjs", queryParams["ifjs"]);
            // PriceStyle is always sent empty, and the operator id comes from the current user
            // rather than the page.
            dbHelper.AddParameter("@PriceStyle", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            return dbHelper.ExecuteProcedure("FZDJTJGetDrawBarMonth");
        }
    }
}
