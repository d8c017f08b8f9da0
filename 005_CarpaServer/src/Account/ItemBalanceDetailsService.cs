/*
 * Backs the item balance detail page. Initialize puts the foreign-currency column flag, a paging
 * data source, the stype name and the name of the selected cid into Context. The data source
 * passes the operator and the page's filter values as parameters to Web_ItemBalanceDetailsQuery
 * and returns its table.
 */
using System;
using System.Linq;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	public class ItemBalanceDetailsService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			SetContext();
		}

		private void SetContext()
		{
			Context["colvisible"] = SysData.IsForeignCurrency;
			Context["ItemBalanceDataSource"] = new ItemBalanceDetailsDatasource(PageParams);
			Context["stype"] = PageParams["stypename"];
			Context["cidname"] = GetCidName();
		}

		private string GetCidName()
		{
			// ciddata is read as an array of hash objects carrying cid and cname. The first entry
			// whose cid equals the cid parameter supplies the name; if none matches, an empty
			// string is shown.
			var ciddata = (object[])PageParams["ciddata"];
			var cid = (int)PageParams["cid"];
			foreach (var row in ciddata)
			{
				var item = (IHashObject)row;
				if (item.GetValue<int>("cid") == cid)
					return item.GetValue<string>("cname");
			}
			return "";
		}
	}

	[Serializable]
	public class ItemBalanceDetailsDatasource : XWDbPagerDataSource
	{
		public ItemBalanceDetailsDatasource(IHashObject pageParams):base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
			dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
			dbHelper.AddParameter("@itemIds", queryParams["itemids"]);
			dbHelper.AddParameter("@cid", queryParams["cid"]);
			dbHelper.AddParameter("@startDate", queryParams["startdate"]);
			dbHelper.AddParameter("@endDate", queryParams["enddate"]);
			// The noshowzero flag is sent as 1 or 0, and from defaults to 0 when the page did not
			// pass it.
			dbHelper.AddParameter("@noshowZero", queryParams.GetValue<bool>("noshowzero") ? 1 : 0);
			dbHelper.AddParameter("@from", queryParams.ContainsKey("from") ? queryParams["from"] : 0);
			var table = dbHelper.ExecuteProcedure("Web_ItemBalanceDetailsQuery");
			return table;
		}
	}
}
