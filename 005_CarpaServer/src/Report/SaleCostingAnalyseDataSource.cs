/*
 * Report data source for sales cost analysis. It pages through a stored procedure built by
 * ReportQueryWrapper. Rows, the item count and the summary each open their own DbHelper and build
 * a fresh wrapper, so the three calls share no connection. The constructor registers branchid,
 * three total fields and qty with the base class. ReportPowerList reports the print and cost-view
 * permissions.
 */
using System;
using Galbenia.Web;
using System.Data;
using CarpaClient.SysUtils;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using Galbenia.Common;
using CarpaServer.SysUtils;
using Galbenia.XiWa.Script;

namespace CarpaServer.Report
{
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class SaleCostingAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public SaleCostingAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            AddOtherField("branchid");
            AddTotalField("BargainTotal");
            AddTotalField("profit_total");
            AddTotalField("costtotal");
            AddQtyField("qty");
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = GetReportQueryWrapper(true, null);
                // first is treated as zero-based and the wrapper range as one-based and inclusive.
                // For example, first 0 and count 20 request records 1 to 20.
                queryWrapper.AddDataRecodeRange(first + 1, first + count);
                return queryWrapper.ExecuteDataProc(db);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The count uses the same wrapper settings as the row query, so the page total
                // matches the rows returned.
                ReportQueryWrapper queryWrapper = GetReportQueryWrapper(true, null);
                return queryWrapper.ExecuteDataCountProc(db);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = GetReportQueryWrapper(true, null);

                // The summary sums qty and the three amount fields registered in the constructor.
                queryWrapper.AddSummaryParam(new string[] { "qty", "BargainTotal", "costtotal", "profit_total" });
                return queryWrapper.ExecuteDataSummaryProc(db);
            }
        }

        // 报表相关权限(打印、成本查看)
        public IHashObject ReportPowerList
        {
            get
            {
                // A new object is built on each read, so a permission change shows on the next
                // access.
                IHashObject obj = new HashObject();
                obj.Add("ReportPrintEnable", UserLimit.XSCBFX_DY);
                obj.Add("CostView", UserLimit.XSCBFX_CBCK);
                return obj;
            }
        }
    }
}
