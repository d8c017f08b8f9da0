/*
 * Serves the unsettled receivables and payables query. Initialize publishes a pager source plus
 * two system flags, and the source runs Web_QueryNotCompeletJsArAp with the page parameters and
 * the current operator id.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Account
{
	/// <summary>
	/// 往来未结算查询
	/// </summary>
	[NeedLogin]
	public class NotCompeletJsArApService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["NotCompeletJsArApPageDataSource"] = new NotCompeletJsArApPageDataSource(PageParams);
			Context["IfStype"] = SysData.IfSType;//启用行业类型
			Context["IsForeignCurrency"] = SysData.IsForeignCurrency;//启用外币
		}
	}
	[Serializable()]
	public class NotCompeletJsArApPageDataSource : XWDbPagerDataSource
	{
		public NotCompeletJsArApPageDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			// Writes into the page parameter object itself, so the page's own parameters gain
			// OperatorID too.
			queryParams["OperatorID"] = UserInfo.UserID;
		}
		/// <summary>
		/// Registers the eight amount columns whose totals the pager computes as summaries.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("fs");
			items.Add("nfs");
			items.Add("yjs");
			items.Add("nyjs");
			items.Add("wjs");
			items.Add("nwjs");
			items.Add("preferencemoney");
            items.Add("npreferencemoney");
		}
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_QueryNotCompeletJsArAp", queryParams);
        }
	}
}
