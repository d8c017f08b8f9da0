/*
 * Prepares an audit bill listing page. Initialize fills the filter form: an IsJmOperator user gets
 * their own branch, locked. Anyone else gets the branch from the page parameters, and it stays
 * editable. The operator and the date range are also filled in. The data source's constructor
 * writes directly into the page parameter object. It keeps only the dates, and resets every other
 * filter to "" and IfAudit to "0". DoQuery passes these values, together with the current user id,
 * to FN_AuditingBillLook.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Auditing
{
    public class AuditingBillCenterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            // For this operator the branch comes from the session, and BCIsEnabled false keeps the
            // branch selector from being changed.
            if (AppUtils.UserInfo.IsJmOperator)
            {
                info["branchid"] = AppUtils.UserInfo.BranchID.ToString();
                info["cfullname"] = AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString());
                Context["BCIsEnabled"] = false;
                Context["tcbranchid"] = AppUtils.UserInfo.BranchID.ToString();
                Context["btypeTag"] = "SELECTTYPE=96";
            }
            else
            {
                // A missing key becomes an empty string, leaving the branch unselected.
                info["branchid"] = PageParams.ContainsKey("branchid") ? PageParams["branchid"].ToString() : "";
                info["cfullname"] = PageParams.ContainsKey("cfullname") ? PageParams["cfullname"].ToString() : "";
                Context["BCIsEnabled"] = true;
                Context["tcbranchid"] = "";
                Context["btypeTag"] = "SELECTTYPE=127";
            }
            info["inputno"] = AppUtils.UserInfo.UserID.ToString();
            info["opefullname"] = AppUtils.UserInfo.UserName.ToString();
            // The same default dates are written both into info and directly into Context.
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            Context["info"] = info;

            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();


            // PageParams is passed by reference, so the constructor's writes below also change
            // PageParams itself.
            Context["AuditingBillCenterDataSource"] = new AuditingBillCenterDataSource(PageParams);
            // Permission flags are copied to the page so it can enable or disable the matching
            // actions.
            Context["shlsEnabled"] = UserLimit.SHCX_SHLS;
            Context["ysdjEnabled"] = UserLimit.SHCX_YSDJ;
            Context["dyEnabled"] = UserLimit.SHCX_DY;
        }
    }

    [Serializable]
    [DelayQuery]
    public class AuditingBillCenterDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public AuditingBillCenterDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // IfAudit is forced to "0" regardless of what the caller sent.
            this.queryParams["IfAudit"] = "0";
            // Dates supplied by the caller are kept; otherwise the same defaults used in
            // Initialize apply.
            this.queryParams["startdate"] = this.queryParams.ContainsKey("startdate") ? this.queryParams["startdate"] : AppUtils.CheckMonthProcDate();
            this.queryParams["enddate"] = this.queryParams.ContainsKey("enddate") ? this.queryParams["enddate"] : AppUtils.GetCruDate();
            // These filters are reset unconditionally, so the first query is narrowed only by date
            // and IfAudit, even if the page parameters carried other values.
            this.queryParams["vtypeid"] = "";
            this.queryParams["branchid"] = "";
            this.queryParams["etypeid"] = "";
            this.queryParams["inputno"] = "";
            this.queryParams["btypeid"] = "";
            this.queryParams["Number"] = "";
            this.queryParams["Summary"] = "";
            this.queryParams["Comment"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Values are read from queryParams at query time, and the parameter names must match
            // those of FN_AuditingBillLook.
            dbHelper.AddParameter("@IFAudit_Bill", this.queryParams["IfAudit"]);
            dbHelper.AddParameter("@szBeginData", this.queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", this.queryParams["enddate"]);
            dbHelper.AddParameter("@vchtype_Bill", this.queryParams["vtypeid"]);
            dbHelper.AddParameter("@branchid_Bill", this.queryParams["branchid"]);
            dbHelper.AddParameter("@etypeid_Bill", this.queryParams["etypeid"]);
            dbHelper.AddParameter("@inputno_Bill", this.queryParams["inputno"]);
            dbHelper.AddParameter("@btypeid_Bill", this.queryParams["btypeid"]);
            dbHelper.AddParameter("@numberid_Bill", this.queryParams["Number"]);
            dbHelper.AddParameter("@summary_Bill", this.queryParams["Summary"]);
            dbHelper.AddParameter("@comment_Bill", this.queryParams["Comment"]);
            // The operator id always comes from the logged-in user, not from the query parameters.
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID.ToString());
            DataTable dt = dbHelper.ExecuteProcedure("FN_AuditingBillLook");
            return dt;
        }
    }
}
