/*
 * Sets up the sale list page. It shows the queried date range and registers a paging data source
 * that delegates to UQrySaleListKDataSourceHelper. The data source totals the quantity, amount,
 * tax, cost and margin columns.
 */
using System.Data;
using System;
using Galbenia.Common;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	public class UQrySaleListKService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Both startdate and enddate must be present in the page parameters.
			Context["QueryDate"] = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
			this.Context["UQrySaleListKDataSource"] = new UQrySaleListKDataSource(this.PageParams);
			// Without the cost-view permission, the page receives "****" to mask cost figures.
			Context["ReplaceText"] = UserLimit.XSPHB_CBCK ? "" : "****";
			Context["enablePrint"] = UserLimit.XSPHB_DY;

			AppUtils.GetDigits(Context);
		}
	}

	[Serializable]
	public class UQrySaleListKDataSource : XWDbPagerDataSource
	{
		public UQrySaleListKDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			UQrySaleListKDataSourceHelper helper = new UQrySaleListKDataSourceHelper(dbHelper);
			return helper.DoQuery(this.queryParams);
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("qty");
			items.Add("BeginDiscountTotal");
			items.Add("Total");
			items.Add("SaleDiscountTotal");
			items.Add("TaxTotal");
			items.Add("Tax_Total");
			items.Add("CostTotal");
			items.Add("mltotal");
		}
	}
}
