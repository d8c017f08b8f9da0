/*
 * Supplies a paged report with a row count and totals. Each of the three queries opens its own
 * DbHelper and builds a ReportQueryWrapper with the same arguments. The constructor registers one
 * quantity column and three amount columns, and GetSummary asks for totals over the same four
 * columns. ReportPowerList passes the print right and the cost-view right to the report.
 */
using System;
using System.Data;

using Galbenia.Web.Script;

using CarpaClient.SysUtils;

using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using CarpaServer.vch;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class BranchCXAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {

        public BranchCXAnalyseDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {
            AddQtyField("finallqty");
            AddTotalField("finallytotal");
            AddTotalField("finallycost");
            AddTotalField("finallgain");
        }
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                // first is zero-based while the range is 1-based and inclusive: first 0 with count
                // 20 asks for records 1 to 20, and first 20 asks for records 21 to 40.
                reportQuery.AddDataRecodeRange(first + 1, first + count);    //应该加1了                
                return reportQuery.ExecuteDataProc(dbHelper1);
            }
        }
        protected override int GetItemsCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The wrapper is built as in DoQuery but without a record range, and its count
                // procedure gives the total used for paging.
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);              
                return reportQuery.ExecuteDataCountProc(dbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                reportQuery.AddSummaryParam(new string[] { "finallqty", "finallytotal", "finallycost", "finallgain" });
                return reportQuery.ExecuteDataSummaryProc(dbHelper);
            }
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject para = new HashObject();
                para.Add("ReportPrintEnable", UserLimit.JGCXFX_DY);
                para.Add("JGCXFX_CBCK", UserLimit.JGCXFX_CBCK);
                return para;
            }
        }
    }
}
