/*
 * Runs the department-fee stored procedure with report filters taken from the query parameters. It
 * does this only once the _stat key is present; until then it returns an empty table that has no
 * columns.
 */
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Account
{
    public class DePartFeeRptDataSourceHelper
    {
        private DbHelper dbHelper;

        public DePartFeeRptDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            if (queryParams.ContainsKey("_stat"))
            {
                // The parameters build up on the shared dbHelper and are used by the
                // ExecuteProcedure call that follows, so all of them must be added first; the
                // operator id comes from the current user, not from the page.
                dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                dbHelper.AddParameter("@atypeid", queryParams["atypeid"]);
                dbHelper.AddParameter("@DepartId", queryParams["dtypeid"]);
                dbHelper.AddParameter("@etypeId", queryParams["etypeid"]);
                dbHelper.AddParameter("@BeginData", queryParams["StartDate"]);
                dbHelper.AddParameter("@EndData", queryParams["Enddate"]);
                dbHelper.AddParameter("@operatorid", AppUtils.UserInfo.UserID);
                DataTable table2 = dbHelper.ExecuteProcedure("FN_DepartFeeRpt");
                return table2;
            }

            return new DataTable();
        }



    }
}
