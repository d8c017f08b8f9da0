/*
 * Sets up a login-only paged query whose rows come from the stored procedure
 * Web_QueryPriceBillGoodsUsedHistory, run with the current user's id as chvOperatorId. The
 * processor class hooks into the step after the join.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 查询销售报价最近使用某商品的单据数据
	/// </summary>
	[NeedLogin]
	public class QuotePriceBillGoodsUsedHistory_DisplayService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize ();

			this.PagerDataSourceName = "QuotePriceBillGoodsUsedHistory_DisplayDataSource";
			this.ProcedureName = "Web_QueryPriceBillGoodsUsedHistory";

			this.QueryParams[ "chvOperatorId" ] = UserInfo.UserID;
			this.PagerDataProcessor = new QuotePriceBillGoodsUsedHistory_DisplayXWDbPagerDataProcessor();
		}

	}

	#region QuotePriceBillGoodsUsedHistory_DisplayXWDbPagerDataProcessor
	[Serializable()]
	public class QuotePriceBillGoodsUsedHistory_DisplayXWDbPagerDataProcessor : XWDbPagerDataProcessor
	{

		/// <summary>
		/// The override has an empty body, so the joined table is passed on unchanged.
		/// </summary>
		protected override void DoAfterJoin(DbHelper dbHelper , DataTable table)
		{

		}
	}
	#endregion
}
