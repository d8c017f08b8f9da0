/*
 * Maps the query parameters onto the inputs of the FZSaleAnaly stored procedure and returns its
 * result table unchanged.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
	public class UQryOneWareAnalyDataSourceHelper
	{
		 private DbHelper dbHelper;

        public UQryOneWareAnalyDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
			this.dbHelper.AddParameter("@pTypeId",queryParams["ptypeid"]);
			this.dbHelper.AddParameter("@pFullName",queryParams["pfullname"]);
			// startdate and enddate feed the month bounds, and ctypeid feeds the branch input.
			// Each value passes through as stored, without checks.
			this.dbHelper.AddParameter("@pBegMonth",queryParams["startdate"]);
			this.dbHelper.AddParameter("@pEndMonth",queryParams["enddate"]);
			this.dbHelper.AddParameter("@pKTypeId",queryParams["ktypeid"]);
			this.dbHelper.AddParameter("@BranchId",queryParams["ctypeid"]);
			// The operator id comes from the signed-in user, not from the parameters.
			this.dbHelper.AddParameter("@OperatorId",AppUtils.UserInfo.UserID.ToString());

            DataTable table = this.dbHelper.ExecuteProcedure("FZSaleAnaly");
            return table; 
        }
		
	}
}
