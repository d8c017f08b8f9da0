/*
 * Runs FN_FZQueryEtypeSaleList with named parameters taken from the query and the current user,
 * and returns the result unchanged.
 */
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryEtypeSaleListDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQueryEtypeSaleListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@szStartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            // @branchid takes ctypeid; @OperatorId is the logged-in user's id as a string.
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            var resultTable = dbHelper.ExecuteProcedure("FN_FZQueryEtypeSaleList");
            return resultTable; 
        }
    }
}
