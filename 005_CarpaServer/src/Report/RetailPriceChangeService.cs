/*
 * Serves a paged report from parameters handed to the constructor. DoQuery fetches one page
 * through a ReportQueryWrapper, GetItemsCount counts the rows, and GetSummary totals a fixed set
 * of four columns. SetQueryParams clears ShowFields after the base call, so column choices from
 * earlier parameters do not carry over.
 */
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.SysUtils;
using CarpaClient.SysUtils;


namespace CarpaServer.Report
{
    public class RetailPriceChangeService : CarpaServer.DbPage.SpDistributingDbPagerDataSource,IReportTemplate
    {
        public RetailPriceChangeService(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString) { queryParams = pageParams; }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
            ShowFields.Clear();
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                // first is a zero-based offset, so first = 0 and count = 50 pass 1 and 50.
                wrapper.AddDataRecodeRange(first + 1, first + count);
                return wrapper.ExecuteDataProc(db);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true,null);
                return wrapper.ExecuteDataCountProc(db);
            }

        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                // The summed columns are fixed and do not depend on the query parameters.
                wrapper.AddSummaryParam(new string[] { "stockageavg", "qty", "total", "retailtotal" });
                System.Data.DataTable dt = wrapper.ExecuteDataSummaryProc(db);
                return dt;
            }
        }


        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hobj = new HashObject();

                hobj.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);

                return hobj;
            }
        }
    }

}
