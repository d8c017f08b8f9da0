/*
 * Backs the settlement-by-voucher query page. Initialize fills the page context with a default
 * date range, a default branch, and flags for printing and for masking values. It also adds a
 * delayed-query pager data source built on the same page parameters. When the page queries, the
 * data source hands its parameters to the helper, which runs the FZGetVocherBalance procedure. The
 * helper then narrows the rows in memory by the unfinished flag and the voucher type, and VchTotal
 * and BalanceTotal are marked as summary columns.
 */
using System;
using System.Data;

using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class AnDanJieSuanService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["title"] = "按单结算查询";
            IHashObject info = new HashObject();

            info["StartDate"] = AppUtils.CheckMonthProcDate();
            info["Enddate"] = AppUtils.GetCruDate();
            
            // When UserInfo.IsJmOperator is true, the default branch is the user's own BranchID
            // with its full name; otherwise it is the fixed id "00001" with the fixed label.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";

            this.Context["info"] = info;

            this.Context["AnDanJieSuanDataSource"] = new AnDanJieSuanDataSource(this.PageParams);

            this.Context["enablePrint"] = UserLimit.ADJSCX_DY;

            // The page gets an empty string when the ADJSCX_CBCK permission is granted, and the
            // "****" mask otherwise.
            this.Context["ReplaceText"] = UserLimit.ADJSCX_CBCK ? "" : "****";
        }
    }

    [Serializable]
    [DelayQuery]
    public class AnDanJieSuanDataSource : XWDbPagerDataSource
    {
        public AnDanJieSuanDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The helper reads btypeid, etypeid, StartDate, Enddate, ctypeid, DisplayUnfinished
            // and vchtypeid from this object, so the page must supply every one of those keys.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AnDanJieSuanDataSourceHelper helper = new AnDanJieSuanDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("VchTotal");
            items.Add("BalanceTotal");
        }
    }


    public class AnDanJieSuanDataSourceHelper
    {
        private DbHelper dbHelper;

        public AnDanJieSuanDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("BTypeID", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("ETypeID", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
            // VchType always goes to the procedure as 0; narrowing by voucher type happens
            // afterwards in the RowFilter.
            dbHelper.AddParameter("VchType", 0);
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable dtVoucher = dbHelper.ExecuteProcedure("FZGetVocherBalance");
            DataView dvVocher = dtVoucher.DefaultView;
            // The always-true seed lets each optional clause be appended with a leading "and".
            dvVocher.RowFilter = " 1 = 1 ";

            // The cast throws if DisplayUnfinished is missing or is not a bool.
            if ((bool)queryParams["DisplayUnfinished"])
            {
                dvVocher.RowFilter += " and IsFinished <= 0 ";
            }

            if (queryParams["vchtypeid"].ToString() != "")
            {
                // The value is appended unquoted, so vchtypeid must be numeric; for example, "11"
                // gives " 1 = 1  and VchType = 11 ".
                dvVocher.RowFilter = dvVocher.RowFilter + " and VchType = " + queryParams["vchtypeid"].ToString() + " ";
            }
            // ToTable copies only the rows that pass the filter, so paging and summaries see the
            // filtered set.
            return dvVocher.ToTable();
        }
    }
}
