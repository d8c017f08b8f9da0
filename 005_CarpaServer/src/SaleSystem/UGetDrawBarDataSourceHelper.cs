/*
 * Binds fixed mode values and the caller's filters as parameters of the FN_FZDJTJGetDrawBarMonth
 * procedure and returns the table it produces.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UGetDrawBarDataSourceHelper
    {
        private DbHelper dbHelper;

        public UGetDrawBarDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@cMode", "S");
            dbHelper.AddParameter("@atypeid", string.Empty);
            // The ptypeid argument is read from the parid key rather than ptypeid, and the branch
            // from ctypeid, so callers must fill those keys.
            dbHelper.AddParameter("@ptypeid", queryParams["parid"]);
            dbHelper.AddParameter("@btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceStyle", string.Empty);
            // The operator id comes from the logged-in user rather than from queryParams.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZDJTJGetDrawBarMonth");
            return dt;

        }
    }
}
