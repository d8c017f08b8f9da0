/*
 * Runs the FZDISPArAp stored procedure in AP mode for one partner and one branch. It then narrows
 * the result in memory by userType and by whether ApTotal minus ArTotal is zero. The caller
 * supplies the DbHelper, so every parameter added here goes onto that helper before the single
 * procedure call.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 应付款查询的助手
    /// </summary>
    public class QrySearchAPDataSourceHelper
    {
        private DbHelper dbHelper;
        public QrySearchAPDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("cMode", "AP");
            // If btypeid or ctypeid hold null, ToString throws before the procedure runs.
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            dbHelper.AddParameter("includeYSYF", queryParams["includeYF"]);
            DataTable dt = dbHelper.ExecuteProcedure("FZDISPArAp");
            // A Filter of "1" keeps rows where ApTotal equals ArTotal, and "2" keeps rows where
            // they differ. "0" or any other value keeps only the userType test. ToTable copies the
            // filtered view, so the returned table holds only the matching rows.
            string str = queryParams["Filter"].ToString();
            switch (str) {
                case "0":
                    dt.DefaultView.RowFilter = " userType in (1,7) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                case "1":
                    dt.DefaultView.RowFilter = " (ApTotal - ArTotal= 0) and userType in (1,7) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                case "2":
                    dt.DefaultView.RowFilter = " (ApTotal - ArTotal <> 0) and userType in (1,7) ";
                    dt = dt.DefaultView.ToTable();
                    break;
                default:
                    dt.DefaultView.RowFilter = " userType in (1,7) ";
                    dt = dt.DefaultView.ToTable();
                    break;
            }

            return dt;
        }
    }
}
