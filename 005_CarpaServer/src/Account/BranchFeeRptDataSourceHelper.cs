/*
 * Runs the FN_BranchFeeRpt procedure through the DbHelper handed in by BranchFeeRptDataSource,
 * filling its parameters from the page query values and the current user.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class BranchFeeRptDataSourceHelper
    {
        DbHelper dbHelper;
        public BranchFeeRptDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Only the presence of _stat is tested, not its value. Until the page adds it, an
            // empty table is returned without touching the database.
            if (queryParams.ContainsKey("_stat"))
            {
                dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                dbHelper.AddParameter("@atypeid", queryParams["atypeid"]);
                dbHelper.AddParameter("@etypeId", queryParams["etypeid"]);
                dbHelper.AddParameter("@BeginData", queryParams["StartDate"]);
                dbHelper.AddParameter("@EndData", queryParams["Enddate"]);
                // The operator comes from the logged-in user, not from the page parameters.
                dbHelper.AddParameter("@operatorid", AppUtils.UserInfo.UserID);
                DataTable table = dbHelper.ExecuteProcedure("FN_BranchFeeRpt");
                return table;
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
