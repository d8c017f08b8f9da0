/*
 * Runs the purchase query. The constructor keeps a DbHelper, and DoQuery adds named parameters
 * from queryParams plus the current user ID to it. It then runs FZQueryBuy and returns the
 * resulting table. The parameters must be added before ExecuteProcedure, which takes no inline
 * arguments.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.Buy
{
    public class QuerybuyDataSourceHelper
    {
        private DbHelper dbHelper;
        public QuerybuyDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // This empty table is replaced by the procedure's result.
            DataTable dt = new DataTable();
            // Each key read with ToString must be present and not null, or the query fails before
            // the procedure runs.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("pricetype", queryParams["pricetype"].ToString());
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            // Opid2 and Opid3 are passed as objects, without the ToString call used for the fields
            // above.
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);
            dt = dbHelper.ExecuteProcedure("FZQueryBuy");

            return dt;
        }
    }
}
