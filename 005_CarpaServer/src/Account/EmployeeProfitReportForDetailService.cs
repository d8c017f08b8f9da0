/*
 * Serves a detail page for an employee profit report. Initialize builds an info object with
 * branch, employee and date range for display and stores a pager data source built from the raw
 * page parameters. When the pager runs, the data source passes its DbHelper to
 * EmployeeProfitReportForDetailDataSourceHelper. That helper calls FZGetEmployeeProfitDetail with
 * Flag 2 and, unless ifshowred is true, drops rows whose RedOld is 'T'. Total is the summed
 * column.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class EmployeeProfitReportForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //设置上下文变量
            Context["title"] = "职员创利报表--明细账本";
            // Each date falls back to an AppUtils default when its key is missing or null, and
            // ctypeid and etypeid fall back to empty strings.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["startdate"] = startdate;
            info["enddate"] = enddate;

            Context["info"] = info;
            // The data source receives PageParams rather than info, so the query reads startdate,
            // enddate, ctypeid, etypeid and ifshowred from the parameters directly, without the
            // fallbacks above.
            Context["EmployeeProfitReportForDetailDataSource"] = new EmployeeProfitReportForDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.ZYCLBB_DY;
        }
    }

    [Serializable]
    [DelayQuery]
    public class EmployeeProfitReportForDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string comes from the current user, and the parameters are kept for
        /// DoQuery.
        /// </summary>
        public EmployeeProfitReportForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            EmployeeProfitReportForDetailDataSourceHelper helper = new EmployeeProfitReportForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Total");
            
        }
    }

    #region 核心服务器方法

    //获取职员创利明细数据
    public class EmployeeProfitReportForDetailDataSourceHelper
    {
        DbHelper dbHelper;

        public EmployeeProfitReportForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred is unboxed without a default, so the key must be present and must hold a
            // bool.
            bool ifshowred = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("Flag", 2);
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            // Branch, employee and date range are bound by name, and the operator is the current
            // user.
            DataTable data = dbHelper.ExecuteProcedure("FZGetEmployeeProfitDetail");
            // Rows are filtered only when red-reversed rows are not to be shown.
            if(!ifshowred)
            {
                data = FormatData(data);
            }
            return data;
        }

        // 把红冲单过滤
        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            // The filter keeps rows whose RedOld is not 'T'.
            dv.RowFilter = "RedOld <>'T' ";
            // ToTable copies the filtered view into a new table, which replaces the input as the
            // return value.
            table = dv.ToTable();
            return table;
        }
    }
    #endregion

}
