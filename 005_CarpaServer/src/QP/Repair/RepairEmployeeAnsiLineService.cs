/*
 * Serves a paged report from the Qp_QueryRepairEmployeeAnsiLine procedure. The data source stores
 * the page parameters, adds the current user as OperatorId and hands the dictionary to
 * AppUtilsFunction on each query; eight result columns are summed.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
	[NeedLogin]
	public class RepairEmployeeAnsiLineService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
			base.Context["RepairEmployeeAnsiLineDataSource"] = new RepairEmployeeAnsiLineDataSource(PageParams);
		}
	}
	
	[Serializable]
	public class RepairEmployeeAnsiLineDataSource : XWDbPagerDataSource
	{
		public RepairEmployeeAnsiLineDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
            // Because queryParams is the page's own object, this replaces any OperatorId the page
            // sent with the logged-in user.
            queryParams["OperatorId"] = UserInfo.UserID;
		}

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairEmployeeAnsiLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("StandardManHour");
            items.Add("CheckHour");
            items.Add("DiscountTotal");
            items.Add("CostTotal");            
            items.Add("ML");
            items.Add("PDiscountTotal");
            items.Add("PCostTotal");
            items.Add("PML");
        }
	}
}
