/*
 * Shows a ledger-style detail list for one business-report item. Each row carries a running
 * balance. Initialize copies the item, flag, branch and date range from PageParams into the page
 * context. DoQuery runs the BusinessReportAccountDetail procedure and can drop rows whose RedOld
 * is 'T'. It then adds a yue column, which is the opening balance plus the cumulative total. The
 * opening balance comes from GetBalanceValue, which calls the same procedure with @YueMode set to
 * 1. The page can also call GetBalanceValue directly through the web method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class BusinessReportAccountDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Item, Flag, ctypeid, cfullname, StartDate and Enddate must all be present and
            // non-null, because each is read with ToString without a check.
            this.Context["title"] = this.PageParams["Item"].ToString() + "--明细账本";
            this.Context["flag"] = this.PageParams["Flag"].ToString();

            IHashObject info = new HashObject();
            info["flag"] = this.PageParams["Flag"].ToString();
            info["ctypeid"] = this.PageParams["ctypeid"].ToString();
            info["cfullname"] = this.PageParams["cfullname"].ToString();
            info["startdate"] = this.PageParams["StartDate"].ToString();
            info["enddate"] = this.PageParams["Enddate"].ToString();           

            this.Context["info"] = info;
            this.Context["BusinessReportAccountDetailDataSource"] = new BusinessReportAccountDetailDataSource(this.PageParams);
            this.Context["enablePrint"] = UserLimit.JYBB_DY;

            // The page starts by showing a zero balance, formatted the same way as the total
            // column.
            this.Context["dTotal"] = AppUtils.FormatNumberZeroString(0, "total", 0);
        }
        [WebMethod]
        public string GetBalanceValue(string flag, string startdate, string enddate, string ctypeid)
        {
            // Returns the opening balance formatted like the total column. It shows 0 when the
            // branch's initial setup is not finished or the lookup fails.
            decimal value = BusinessReportAccountDetailDataSourceHelper.GetBalanceValue(flag, startdate, enddate, ctypeid);
            return AppUtils.FormatNumberZeroString(value, "total", 0);
        }
    }

    [Serializable]
    [DelayQuery]
    public class BusinessReportAccountDetailDataSource : XWDbPagerDataSource
    {
        public BusinessReportAccountDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BusinessReportAccountDetailDataSourceHelper helper = new BusinessReportAccountDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }

    public class BusinessReportAccountDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public BusinessReportAccountDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The unboxing cast requires queryParams to hold a boolean under ifshowred.
            bool ifshowred = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("@Flag", queryParams["flag"].ToString());
            dbHelper.AddParameter("@StartDate", queryParams["startdate"].ToString());
            dbHelper.AddParameter("@EndDate", queryParams["enddate"].ToString());
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            DataTable table = dbHelper.ExecuteProcedure("BusinessReportAccountDetail");
            if (!ifshowred)
            {
                // If red rows are hidden, they are removed before the running balance is built, so
                // the balance skips their amounts.
                table = FormatData(table);
            }
            // The running balance is built in row order. For example, an opening balance of 100
            // and row totals of 20 and -5 give yue values of 120 and then 115.
            decimal YeValue = GetBalanceValue(queryParams["flag"].ToString(), queryParams["startdate"].ToString(), queryParams["enddate"].ToString(), queryParams["ctypeid"].ToString());
            table.Columns.Add("yue", typeof(decimal));
            decimal yue = 0;
            foreach (DataRow dr in table.Rows)
            {
                yue += Convert.ToDecimal(dr["total"]);
                dr["yue"] = yue + YeValue;
            }
            // If the branch's initial setup is not finished, both amount columns become computed
            // columns that show 0.00 on every row. This hides the detail amounts and balances.
            if (!AppUtils.GetBranchIniOver(queryParams["ctypeid"].ToString()))
            {
                table.Columns["total"].Expression = "0.00";
                table.Columns["yue"].Expression = "0.00";
            }
            return table;
        }

        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            // The filter keeps rows whose RedOld is not 'T'. ToTable copies those rows into a new
            // table, so the caller must use the returned table.
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }
        public static decimal GetBalanceValue(string flag, string startdate, string enddate, string ctypeid)
        {
            // No database call is made when the branch's initial setup is not finished.
            if (!AppUtils.GetBranchIniOver(ctypeid))
            {
                return 0;
            }
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@Flag", flag);
                dbHelper.AddParameter("@StartDate", startdate);
                dbHelper.AddParameter("@EndDate", enddate);
                dbHelper.AddParameter("@BranchId", ctypeid);
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
                // @YueMode set to 1 makes the procedure return the opening balance. The value is
                // read from the first cell of the first row.
                dbHelper.AddParameter("@YueMode", 1);
                DataTable table = dbHelper.ExecuteProcedure("BusinessReportAccountDetail");
                return Convert.ToDecimal(table.Rows[0][0]);
            }
            catch
            {
                // Any failure, including an empty result with no row 0, yields a balance of 0
                // instead of an error.
                return 0;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }
    }
}
