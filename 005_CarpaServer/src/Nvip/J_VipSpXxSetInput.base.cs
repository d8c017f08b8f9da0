/*
 * Login-only page service that puts one fixed report name into the context after base setup.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip {
	[NeedLogin]
	public class VipSpXxSetInputService: PageService {
		public override void Initialize() {
			base.Initialize();

			Context["ReportName"] = "商品会员信息设置";
		}
	}
}
