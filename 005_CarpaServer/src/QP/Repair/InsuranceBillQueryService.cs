/*
 * Login-only insurance bill query page; Initialize publishes an InsurancebillDataSource as
 * insurancebill. The data source sets the current user as OperatorID and passes all page
 * parameters to the stored procedure Qp_Web_InsuranceBillQuery. It totals total,
 * ManHourInsuranceTotal and PTypeInsuranceTotal.
 */
using System;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// InsuranceBillQueryService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class InsuranceBillQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["insurancebill"] = new InsurancebillDataSource(PageParams);
        }
    }
    [Serializable]
    public class InsurancebillDataSource : XWDbPagerDataSource
    {
        public InsurancebillDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites any OperatorID sent by the page.
            queryParams["OperatorID"] = UserInfo.UserID;

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_InsuranceBillQuery", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
            items.Add("ManHourInsuranceTotal");
            items.Add("PTypeInsuranceTotal");
        }
    }
}
