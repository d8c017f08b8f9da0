/*
 * Serves a paged report from the Qp_QueryRepairItemsAnsiLine procedure: the data source adds the
 * logged-in user as OperatorId to the page parameters and passes them to AppUtilsFunction on each
 * query, and five result columns are summed.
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
	public class RepairItemsAnsiLineService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
			base.Context["RepairItemsAnsiLineDataSource"] = new RepairItemsAnsiLineDataSource(PageParams);
		}
	}
	
	[Serializable]
	public class RepairItemsAnsiLineDataSource : XWDbPagerDataSource
	{
		public RepairItemsAnsiLineDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
            // Because queryParams is the page's own object, this replaces any OperatorId the
            // client supplied.
            queryParams["OperatorId"] = UserInfo.UserID;
		}

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairItemsAnsiLine", this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("StandardManHour");
            items.Add("CheckHour");
            items.Add("DiscountTotal");
            items.Add("CostTotal");
            items.Add("ml");
        }
	}
}
