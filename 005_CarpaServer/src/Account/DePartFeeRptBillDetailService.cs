/*
 * Builds the department fee detail ledger page. Initialize puts a title, a print flag, an info
 * hash with filters and default dates, and a delayed-query data source into the page context. When
 * the pager runs, the data source passes its stored page parameters to a helper. The helper fills
 * named procedure parameters and calls FZMXZBGetFeeDetail_BS. Unless ifshowred is true, it then
 * drops rows whose RedOld is 'T', and the data source asks for a summary of the total column.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    public class DePartFeeRptBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "部门费用--明细账本";
            // A missing or null StartDate falls back to AppUtils.CheckMonthProcDate(). The end
            // date is read from the key "Enddate", with that exact casing, and falls back to
            // AppUtils.GetCruDate().
            string startDate = base.PageParams.ContainsKey("StartDate") && base.PageParams["StartDate"] != null ? base.PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = base.PageParams.ContainsKey("Enddate") && base.PageParams["Enddate"] != null ? base.PageParams["Enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["dtypeid"] = base.PageParams.ContainsKey("dtypeid") && base.PageParams["dtypeid"] != null ? base.PageParams["dtypeid"].ToString() : "";
            info["etypeid"] = base.PageParams.ContainsKey("etypeid") && base.PageParams["etypeid"] != null ? base.PageParams["etypeid"].ToString() : "";
            info["startdate"] = startDate;
            info["enddate"] = enddate;
            base.Context["info"] = info;
            // The data source keeps the raw page parameters, not info, so the query reads its
            // lowercase keys (startdate, enddate, ctypeid, atypeid, ifshowred) from the parameters
            // as sent. The defaults above only reach the page context.
            base.Context["DePartFeeRptBillDetailDataSource"] = new DePartFeeRptBillDetailDataSource(base.PageParams);

            base.Context["enablePrint"] = UserLimit.BMFYTJ_DY;//打印控制权限
        }
    }

    [Serializable, DelayQuery]
    public class DePartFeeRptBillDetailDataSource : XWDbPagerDataSource
    {
        public DePartFeeRptBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DePartFeeRptBillDetailDataSourceHelper dhelper = new DePartFeeRptBillDetailDataSourceHelper(dbHelper);
            return dhelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
        }
    }

    public class DePartFeeRptBillDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public DePartFeeRptBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred must hold a boxed bool. Every key read below must be present with a
            // non-null value, because ToString is called on it directly.
            bool showRed = (bool)queryParams["ifshowred"];

            dbHelper.AddParameter("CMode", "9");
            // The department filter dtypeid is sent to the procedure as szBtypeID.
            dbHelper.AddParameter("szBtypeID", queryParams["dtypeid"].ToString());
            dbHelper.AddParameter("szEtypeID", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["startdate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["enddate"].ToString());
            dbHelper.AddParameter("BranchID", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("atypeid", queryParams["atypeid"].ToString());
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetFeeDetail_BS");
            if (!showRed)
            {
                dt = FormatData(dt);
            }
            return dt;
        }

        private DataTable FormatData(DataTable table)
        {
            DataView dataView = table.DefaultView;
            // Keeps only rows whose RedOld is not 'T'. ToTable copies the filtered view into a new
            // table, which replaces the procedure's result.
            dataView.RowFilter = "RedOld <>'T' ";
            table = dataView.ToTable();
            return table;
        }
    }
}
