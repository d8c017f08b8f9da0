/*
 * Marks a page that needs no login, and sets Context desc to 0 when the desc parameter is "1",
 * otherwise to 1.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
	//使该service不要求登录
	[NoNeedLogin]
	public class LoginRateOrderService : PageService
	{
		public override void Initialize()
		{
            Context["desc"] = PageParams["desc"].ToString() == "1" ? 0 : 1;
			base.Initialize ();
		}
	}
}
