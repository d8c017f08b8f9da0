/*
 * Serves the order query detail page and a status check for a single order. Initialize fills the
 * page context with print and cost permission flags and the raw page parameters. It also sets
 * whether the branch selector is enabled, which it is not for a Jm operator. CheckBillStatus reads
 * one row of dlyndxorder and returns a code telling the page whether the bill may be acted on. The
 * nested data source defers its query to a helper that calls FZOrderSearchDetail, adds display
 * columns, and by default drops completed orders.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.BillCenter
{
    public class QueryOrderDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "订单查询--明细";
            base.Context["enablePrint"] = UserLimit.DDCX_DY;//打印控制权限
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            base.Context["BranchIsEnabled"] = !isJmOperator;
            base.Context["info"] = PageParams;
            base.Context["IsJmOperator"] = isJmOperator;
            base.Context["QueryOrderDataSource"] = new QueryOrderDataSource(base.PageParams);

            base.Context["CGDD_CBCK"] = UserLimit.CGDD_CBCK;//成本查看权限控制
        }

        [Galbenia.Web.Ajax.WebMethod]
        public int CheckBillStatus(int VchCode)
        {
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                // VchCode is an int, so only its digits are appended to the SQL text.
                DataTable dtBill = dbHelper.ExecuteSQL("SELECT TransferNumber,userover,isover,InputNo FROM dlyndxorder WHERE vchcode= " + VchCode);
                if (dtBill.Rows.Count == 0)
                {
                    return -100;
                }
                if (dtBill.Rows[0]["InputNo"].ToString() != AppUtils.UserInfo.UserID && !UserLimit.DDCX_XGTRDD)
                {
                    return -103;
                }
                // The (int) casts need isover and TransferNumber to come back as int columns. Any
                // other type throws InvalidCastException, which the catch block rolls back and
                // rethrows.
                if ((int)dtBill.Rows[0]["isover"] > 0)
                {
                    return -102;
                }
                if ((int)dtBill.Rows[0]["TransferNumber"] > 0)
                {
                    return -101;
                }
                dbHelper.CommitTransaction();
                return 0;
            }
            catch
            {
                dbHelper.RollbackTransaction();
                throw;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        [Serializable, DelayQuery]
        public class QueryOrderDataSource : XWDbPagerDataSource
        {
            public QueryOrderDataSource(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                QueryOrderDataSourceHelper dhelper = new QueryOrderDataSourceHelper(dbHelper);
                return dhelper.DoQuery(queryParams);
            }
        }

        public class QueryOrderDataSourceHelper
        {
            DbHelper dbHelper;
            public QueryOrderDataSourceHelper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            public DataTable DoQuery(IHashObject queryParams)
            {
                dbHelper.AddParameter("vchtype", queryParams["vtypeid"].ToString());
                dbHelper.AddParameter("szbtype", queryParams["btypeid"].ToString());
                dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
                dbHelper.AddParameter("szetype", queryParams["etypeid"].ToString());
                dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
                dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
                dbHelper.AddParameter("StartDateJ", queryParams["JStartDate"].ToString());
                dbHelper.AddParameter("EndDateJ", queryParams["JEnddate"].ToString());
                dbHelper.AddParameter("comment", queryParams["edtMemo"].ToString());
                dbHelper.AddParameter("summary", queryParams["edtSummary"].ToString());
                // A Jm operator is sent MenType 2 and is always queried against their own
                // BranchID, whatever ctypeid holds. Other users send MenType 0 and the chosen
                // ctypeid.
                dbHelper.AddParameter("MenType", AppUtils.UserInfo.IsJmOperator ? 2 : 0);
                dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());
                dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());
                dbHelper.AddParameter("DataType", queryParams["DataType"].ToString());
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                // inflag defaults to false when absent and is sent as 1 or 0.
                dbHelper.AddParameter("inflag", queryParams.GetValue<bool>("inflag", false) ? 1 : 0);
                DataTable dt = dbHelper.ExecuteProcedure("FZOrderSearchDetail");
                // These expression columns show a check mark only when the value is exactly 1, so
                // a TransferNumber of 2 displays blank. The select column is a constant false
                // expression.
                var ifTransferCol = dt.Columns.Add("IfTransfer", typeof(string));
                ifTransferCol.Expression = "IIF(TransferNumber=1, '√', '')";  
                var ifIsoverCol = dt.Columns.Add("IfIsover", typeof(string));
                ifIsoverCol.Expression = "IIF(isover=1, '√', '')";
                dt.Columns.Add("select", typeof(bool), "false");
                //默认查询是只显示未完成的订单
                if (!(bool)queryParams["ShowCompleted"])
                {
                    // ShowCompleted must be a boxed bool. When it is false, the view keeps rows
                    // whose isover is not 1, and ToTable replaces dt with that filtered copy.
                    DataView dataView = dt.DefaultView;
                    dataView.RowFilter = " isover <> 1";
                    dt = dataView.ToTable();
                }
                return dt;
            }
        }
    }
}
