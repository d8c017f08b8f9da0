/*
 * Serves a page that is open without login and adds nothing to its context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	[NoNeedLogin]
	public class DepYsCxInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
}
