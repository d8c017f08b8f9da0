/*
 * Drives the bill-auditing report page. Initialize chooses the branch filter from the current
 * user. A franchise operator (IsJmOperator) is pinned to their own branch with the branch picker
 * disabled, while other users take branchid and cfullname from the page parameters. It then
 * publishes the default date range, the report data source and one flag per audit permission.
 * ReverseAudit forwards a client request to AuditingUtils. AuditingBillReportDataSource resets
 * most filters to empty before calling FN_AuditingBillReport with the current operator.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Auditing
{
    public class AuditingBillReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();

            //送货加盟商不能审核其他第三方单据
            if (AppUtils.UserInfo.IsJmOperator)
            {
                // The branch id and full name come from the logged-in user, and BCIsEnabled is
                // false, so the page stays on that branch.
                info["branchid"] = AppUtils.UserInfo.BranchID.ToString();
                info["cfullname"] = AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString());

                Context["BCIsEnabled"] = false;
                Context["tcbranchid"] = AppUtils.UserInfo.BranchID.ToString();
                Context["btypeTag"] = "SELECTTYPE=96";  //收供应商或者门店
            }
            else
            {
                // Missing keys give empty strings, so no branch is preselected.
                info["branchid"] = PageParams.ContainsKey("branchid") ? PageParams["branchid"].ToString() : "";
                info["cfullname"] = PageParams.ContainsKey("cfullname") ? PageParams["cfullname"].ToString() : "";

                Context["BCIsEnabled"] = true;
                Context["tcbranchid"] = "";
                Context["btypeTag"] = "SELECTTYPE=127";  //只选供应商
            }
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            Context["info"] = info;

            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();

            Context["AuditingBillReportDataSource"] = new AuditingBillReportDataSource(PageParams);
            Context["shlsEnabled"] = UserLimit.DJSH_SHLS;
            Context["ysdjEnabled"] = UserLimit.DJSH_YSDJ;
            Context["dyEnabled"] = UserLimit.DJSH_DY;
            Context["shEnabled"] = UserLimit.DJSH_SH;
            Context["fshEnabled"] = UserLimit.DJSH_FSH;
        }

        /// <summary>
        /// Passes the client's parameter object straight to AuditingUtils.ReverseAudit and returns
        /// that result.
        /// </summary>
        [WebMethod]
        public IHashObject ReverseAudit(HashObject paramObject)
        {
            return AuditingUtils.ReverseAudit(paramObject);
        }



    }

    [Serializable, DelayQuery]
    public class AuditingBillReportDataSource : XWDbPagerDataSource
    {
        public AuditingBillReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is the same object as PageParams, so the writes below also change the
            // page's parameters.
            queryParams = pageParams;
            // IfAudit is forced to 0 and the remaining filters to empty strings each time a data
            // source is built. Only startdate and enddate keep incoming values, falling back to
            // the month-process date and the current date.
            queryParams["IfAudit"] = "0";
            queryParams["startdate"] = queryParams.ContainsKey("startdate") ? queryParams["startdate"] : AppUtils.CheckMonthProcDate();
            queryParams["enddate"] = queryParams.ContainsKey("enddate") ? queryParams["enddate"] : AppUtils.GetCruDate();
            queryParams["vtypeid"] = "";
            queryParams["branchid"] = "";
            queryParams["etypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["Number"] = "";
            queryParams["Summary"] = "";
            queryParams["Comment"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@IFAudit_Bill", queryParams["IfAudit"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@vchtype_Bill", queryParams["vtypeid"]);
            dbHelper.AddParameter("@branchid_Bill", queryParams["branchid"]);
            dbHelper.AddParameter("@etypeid_Bill", queryParams["etypeid"]);
            // inputno is always sent empty, and the operator id is sent as a string.
            dbHelper.AddParameter("@inputno_Bill", "");
            dbHelper.AddParameter("@btypeid_Bill", queryParams["btypeid"]);
            dbHelper.AddParameter("@numberid_Bill", queryParams["Number"]);
            dbHelper.AddParameter("@summary_Bill", queryParams["Summary"]);
            dbHelper.AddParameter("@comment_Bill", queryParams["Comment"]);

            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID.ToString());

            DataTable dt = dbHelper.ExecuteProcedure("FN_AuditingBillReport");
            return dt;
        }
    }
}
