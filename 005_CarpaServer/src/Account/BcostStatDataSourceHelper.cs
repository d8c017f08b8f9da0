/*
 * Runs the cost statistics procedure for a pager only when the parameters carry a _stat key.
 * Without that key it returns an empty table, so the grid shows no rows.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
    public class BcostStatDataSourceHelper
    {
        private DbHelper dbHelper;

        public BcostStatDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            if (queryParams.ContainsKey("_stat"))
            {
                DataTable dt;
                string styleid;
                // A mode of "B" selects "btype"; any other mode, including "E", selects
                // "employee".
                styleid = queryParams["mode"].ToString() == "B" ? "btype" : "employee";
                dt = dbHelper.ExecuteProcedure("FZRateTJ", styleid, queryParams["etypeid"], queryParams["btypeid"], queryParams["StartDate"], queryParams["Enddate"]);
                return dt;
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
