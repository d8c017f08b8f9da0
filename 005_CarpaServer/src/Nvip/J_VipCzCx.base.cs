/*
 * Runs a login-only paged query page. Initialize puts a pager data source and the raw startdate
 * and enddate values into the page context. The data source fills atypeid and etypeid from the
 * user's public defaults. On each query it hands its parameters to the helper, which calls
 * Web_nVipCardCzQuery and returns the table as it comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip {
	[NeedLogin]
	public class VipCzCxService: PageService {
		public override void Initialize() {
			base.Initialize();
			Context["VipCzCxDataSource"] = new VipCzCxDataSource(PageParams);
            // Both dates must be present and non-null, because ToString is called on them
            // directly.
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
		}
	}

	[Serializable]
	public class VipCzCxDataSource: XWDbPagerDataSource {
		public VipCzCxDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString) {
			this.queryParams = pageParams;
            // These two keys must be set before DoQuery runs, because the helper reads them by key
            // and passes them on by position.
            AppUtils.setDefaultValue(queryParams, "atypeid", UserInfo.PublicManAty);
            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
		}

		protected override DataTable DoQuery(DbHelper dbHelper) {
			VipCzCxDataSourceHelper helper = new VipCzCxDataSourceHelper(dbHelper);

			return helper.DoQuery(queryParams);
		}
        public override void AddSummaryItems(SummaryItemCollection items) {
            // Only amoney is totalled in the pager's summary row.
            items.Add("amoney"); //合计
        }
	}
    
	public class VipCzCxDataSourceHelper {
		DbHelper dbHelper;
        public VipCzCxDataSourceHelper(DbHelper dbHelper) {
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams) {
			// The argument order has to match the procedure's parameters: user id, vktypeid,
			// atypeid, etypeid, startdate, enddate.
			return GetResultDataTable(dbHelper.ExecuteProcedure("Web_nVipCardCzQuery", UserInfo.UserID, queryParams["vktypeid"],
			queryParams["atypeid"], queryParams["etypeid"], queryParams["startdate"], queryParams["enddate"]));
		}

		public DataTable GetResultDataTable(DataTable dt) {
			return dt;
		}
	}
}
