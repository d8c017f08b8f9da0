/*
 * Sets up the sales business report page and runs its stored procedure. Initialize chooses a
 * default branch and date range, and records whether that branch has finished its opening setup,
 * using the value from GetBranchIniOver. The data source keeps the page parameters, and its helper
 * passes dates, branch and operator to BusinessReport. When the chosen branch's GetBranchIniOver
 * is false, the helper forces every value in the "value" column to 0.00.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.SaleSystem
{
    public class BusinessReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "销售经营报表";
            // A franchise operator's own branch is used; all other users get branch "00001".
            Context["IniOver"] = AppUtils.GetBranchIniOver(AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001");
            Context["BusinessReportDataSource"] = new BusinessReportDataSource(PageParams);
            Context["enablePrint"] = UserLimit.JYBB_DY;
            Context["ReplaceText"] = UserLimit.JYBB_CBCK ? "" : "****";
            IHashObject data = new HashObject();
            data["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            // "00001" is shown with the fixed name "内部机构"; a franchise operator's branch name is
            // looked up instead.
            data["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构"; ;

            // The default range runs from CheckMonthProcDate up to the current date.
            data["StartDate"] = AppUtils.CheckMonthProcDate();
            data["Enddate"] = AppUtils.GetCruDate();
            Context["info"] = data;
        }
    }

    [Serializable]
    [DelayQuery]
    public class BusinessReportDataSource : XWDbPagerDataSource
    {
        public BusinessReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BusinessReportDataSourceHelper helper = new BusinessReportDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

    }

    /// <summary>  
    /// BusinessReport 数据处理类  
    /// </summary>  
    public class BusinessReportDataSourceHelper
    {
        private DbHelper dbHelper;

        public BusinessReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The keys match those set in Initialize, including "Enddate" with a lower-case d; all
            // three must be non-null, because ToString is called on each of them.
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable DataTalbe = dbHelper.ExecuteProcedure("BusinessReport");
            // The check uses the branch chosen in the query, which may differ from the IniOver
            // flag computed for the default branch in Initialize.
            if (!AppUtils.GetBranchIniOver(queryParams["ctypeid"].ToString()))
            {
                // Giving the "value" column the constant expression "0.00" turns it into a
                // computed column, so every row shows 0.00 whatever the procedure returned.
                DataTalbe.Columns["value"].Expression = "0.00";
            }
            return DataTalbe;
        }
    }
}
