/*
 * Maps the page parameters onto the FZQueryVirtualGoods stored procedure and returns its result
 * table.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
    public class QueryVirtualGoodsDataSourceHelper
    {
        private DbHelper dbHelper;
        public QueryVirtualGoodsDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBeginData", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["Enddate"].ToString());           
            // btypeid, Querytype and type are fixed to "", "0" and 0. Only ptypeid, the two dates,
            // ktypeid, ctypeid and the operator vary between calls.
            dbHelper.AddParameter("btypeid", "");
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("Querytype", "0");
            dbHelper.AddParameter("type", 0);
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZQueryVirtualGoods");
            return dt;
        }
    }
}
