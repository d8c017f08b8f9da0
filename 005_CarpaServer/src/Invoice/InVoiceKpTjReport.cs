/*
 * Backs the sales or purchase invoicing statistics report. The page service sets titles and a
 * price mask from the type and bTypeLx parameters. The data source passes the page parameters,
 * plus operator id and nType, to Web_XsCgFpTjQuery and sums ten quantity and amount columns.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Invoice
{
	#region 报表
	[NeedLogin]
	public class InVoiceKpTjQueryBaseService : PageService 
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["InVoiceKpDataSource"] =  new InVoiceKpDataSource(PageParams);
			SetContext(PageParams);
		}

		/// <summary>
		/// 显示列
		/// </summary>
		private void SetContext(IHashObject PageParams)
		{
			string type = PageParams["type"].ToString();
			string bTypeLx = PageParams["bTypeLx"].ToString();

			// Type "sale" gives the sales titles and any other value the purchase titles; with
			// product name "QP", the sale column title changes once more.
			Context["title"] = type == "sale" ? "销售开票统计" : "采购开票统计";
			Context["cTitle"] = type == "sale" ? "出库" : "入库";
			if ((type == "sale") && (AppUtils.productName == "QP"))
			{
				Context["cTitle"] = "销售";
			}
			Context["type"] = type;
			Context["bTypeLx"] = bTypeLx;
			// Masking applies only when type is "buy" and the user lacks cost-price permission.
			Context["passWordText"] = (Limit.LIMIT_CHECKCOSTPRICE || type != "buy") ? "" : "****";
		}
	}
	#endregion

	#region 数据源
	[Serializable]
	public class InVoiceKpDataSource : XWDbPagerDataSource
	{
		public InVoiceKpDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
			//查询时需要传进操作员ID , nType 【销售，采购】
			queryParams["OperatorId"] = UserInfo.UserID;
			// nType carries the same value as type.
			queryParams["nType"] = queryParams["type"];
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			return AppUtilsFunction.ExecuteProcedure("Web_XsCgFpTjQuery", this.queryParams);
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
            items.Add("qty");
            items.Add("total");
			items.Add("kqty");
			items.Add("ktotal");
			items.Add("skqty");
			items.Add("sktotal");
			items.Add("wqty");
			items.Add("wtotal");
			items.Add("cqty");
			items.Add("ctotal");
		}
	}
	#endregion
}
