/*
 * Configures a generic query page for sales plan details. It runs Web_QuerySalePlanDetail with the
 * operator, plan and ifstype parameters, sums qty, costtotal, total and maoli, and resolves the
 * stype full name for display.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SalePlan
{
    [NeedLoginAttribute]
    public class SalePlanDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams.GetValue<string>("stypeid"));

            PagerDataSourceName = "SalePlanDetailDataSource";
            ProcedureName = "Web_QuerySalePlanDetail";
            SummaryFields = "qty, costtotal,total,maoli";

            QueryParams["OperatorId"] = UserInfo.UserID;
            // The page parameter plan is forwarded to the procedure as planid.
            QueryParams["planid"] = PageParams.GetValue<string>("plan");
            // SysData.IfSType is sent as the string "1" or "0".
            QueryParams["ifstype"] = SysData.IfSType ? "1" : "0";

            PagerDataProcessor = new SalePlanDetailXWDbPagerDataProcessor();
        }
    }
}
