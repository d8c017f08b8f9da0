/*
 * Builds the branch fee detail-ledger page. Initialize fills the context with a title, a default
 * date range and branch and employee filters, and hands the raw page parameters to
 * BranchFeeRptBillDetailDataSource. When the pager runs its query, the data source passes its
 * DbHelper to BranchFeeRptBillDetailDataSourceHelper. The helper calls FZMXZBGetFeeDetail_BS and,
 * unless red rows are requested, drops rows whose RedOld is 'T'. The helper also reads ifshowred
 * and atypeid, which Initialize never writes, so both must be in the query parameters when the
 * query runs.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class BranchFeeRptBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "机构费用--明细账本";
            // A missing or null StartDate falls back to AppUtils.CheckMonthProcDate(). A missing
            // or null Enddate, read under that exact key casing, falls back to
            // AppUtils.GetCruDate().
            string startdate = (PageParams.ContainsKey("StartDate") && PageParams["StartDate"]!=null) ? PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (PageParams.ContainsKey("Enddate") && PageParams["Enddate"]!=null) ? PageParams["Enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject obj = new HashObject();
            // Missing or null filter ids become empty strings, so the info object always carries
            // these keys.
            obj["bctypeid"] = (PageParams.ContainsKey("bctypeid") && PageParams["bctypeid"]!=null) ? PageParams["bctypeid"].ToString() : "";
            obj["etypeid"] = (PageParams.ContainsKey("etypeid") && PageParams["etypeid"]!=null) ? PageParams["etypeid"].ToString() : "";
            obj["startdate"] = startdate;
            obj["enddate"] = enddate;

            Context["info"] = obj;

            // The data source keeps PageParams itself, not the info object, so the defaults
            // computed above do not reach the query.
            Context["BranchFeeRptBillDetailDataSource"] = new BranchFeeRptBillDetailDataSource(PageParams);

            Context["enablePrint"] = UserLimit.JGFYTJ_DY;
        }
    }

    [Serializable, DelayQuery]
    public class BranchFeeRptBillDetailDataSource : XWDbPagerDataSource
    {
        public BranchFeeRptBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BranchFeeRptBillDetailDataSourceHelper helper = new BranchFeeRptBillDetailDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Only the total column gets a summary value.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }

    public class BranchFeeRptBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public BranchFeeRptBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // This is a direct unboxing cast, so ifshowred must be present as a boolean or the
            // query fails before any parameter is added.
            bool ifshowred = (bool)queryParams["ifshowred"];

            // CMode is fixed at 0 and szBtypeID at empty. Every other filter is read from
            // queryParams with ToString, so each of those keys must hold a non-null value.
            dbHelper.AddParameter("CMode", "0");
            dbHelper.AddParameter("szBtypeID", "");
            dbHelper.AddParameter("szEtypeID", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["startdate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["enddate"].ToString());
            dbHelper.AddParameter("BranchID", queryParams["bctypeid"].ToString());
            dbHelper.AddParameter("atypeid", queryParams["atypeid"].ToString());
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetFeeDetail_BS");

            if (!ifshowred)
            {
                dt = FormatData(dt);
            }
            return dt;
        }

        private DataTable FormatData(DataTable table)
        {
            // ToTable copies only the rows that pass the RowFilter into a new table, and that
            // table replaces the procedure's result.
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();

            return table;
        }
    }
}
