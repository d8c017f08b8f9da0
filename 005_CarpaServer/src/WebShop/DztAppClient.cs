/*
 * Web methods reporting DZT state from CommonService.App. IsEnabled returns the BoolDZT flag
 * alone, while IsApply also requires a non-empty Appkey and AppSecret.
 */
namespace CarpaServer.WebShop {
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using Galbenia.Web;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;

	public class DztAppClient:PageService {
		[WebMethod]
		[NeedSyncProxy]
		public bool IsEnabled() {
			return CommonService.App.BoolDZT;
		}

		[NeedSyncProxy]
		[WebMethod]
		public bool IsApply() {
			return CommonService.App.BoolDZT && (!string.IsNullOrEmpty(CommonService.App.Appkey)) && (!string.IsNullOrEmpty(CommonService.App.AppSecret));
		}
	}
}
