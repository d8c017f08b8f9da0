/*
 * Page service for logged-in users that publishes a StypelineBaseSource built from the page
 * parameters as "list" and passes Save calls to StypePageHelper.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;
using CarpaServer.Common;
using CarpaServer.Base;

namespace CarpaServer.Base
{
	[NeedLogin]
	public class StypelineService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["list"] = new StypelineBaseSource(PageParams);
		}
		
		[WebMethod]
		public bool Save(HashObject obj)
		{
			return StypePageHelper.Save(obj);
		}
	}
}
