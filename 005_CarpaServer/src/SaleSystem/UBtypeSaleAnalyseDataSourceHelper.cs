/*
 * Runs the FZBtypeSaleAnalyse_BS stored procedure with filters taken from the query parameters and
 * from the current user. It then adds each row's supply quantity and supply amount into its qty
 * and Total before returning the same table.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UBtypeSaleAnalyseDataSourceHelper
    {
        private DbHelper dbHelper;

        public UBtypeSaleAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szKtypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBtypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@ifstop", 0);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Dtypeid", queryParams["dtypeid"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // A null or empty opid is sent as "0"; for example "" becomes "0" and "12" stays "12".
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));

            DataTable dt = dbHelper.ExecuteProcedure("FZBtypeSaleAnalyse_BS");

            return FormatData(dt);
        }

        /// <summary>
        /// 格式化数据:将赠品数量和金额加入销售中
        /// </summary>
        /// <param name="table">表</param>
        /// <returns>表</returns>
        private DataTable FormatData(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                // Values are changed in place in the procedure's own table; for example qty 5 with
                // SupplyQty 2 becomes 7. A DBNull in any of these four columns makes
                // Convert.ToDecimal throw.
                row["qty"] = Convert.ToDecimal(row["qty"]) + Convert.ToDecimal(row["SupplyQty"]);
                row["Total"] = Convert.ToDecimal(row["Total"]) + Convert.ToDecimal(row["SupplyTotal"]);
            }
            return table;
        }
    }
}
