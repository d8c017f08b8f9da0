/*
 * Login-required page service whose setup only calls CheckSetValue for the notre page parameter
 * with 0.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	[NeedLogin]
	public class YsYfCxInputService : PageService
	{
		#region Page

		public override void Initialize()
		{
			base.Initialize();

			PageParams.CheckSetValue("notre", 0);
		}

		#endregion
	}
}
