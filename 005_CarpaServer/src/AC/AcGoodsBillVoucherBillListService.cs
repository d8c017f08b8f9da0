/*
 * Serves a login-only page whose "list" context entry is a pager data source; that source keeps
 * the page parameters and hands them, unchanged, to the Web_AcGoodsBillVoucherBill stored
 * procedure on every query.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.AC
{
	[NeedLogin]
	public class AcGoodsBillVoucherBillListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["list"] = new AcGoodsBillVoucherBill(PageParams);
		}
	}

	[Serializable()]
	public class AcGoodsBillVoucherBill : XWDbPagerDataSource
	{
		public AcGoodsBillVoucherBill(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            return dbHelper.ExecuteProcedure("Web_AcGoodsBillVoucherBill", queryParams);
		}
	}
}
