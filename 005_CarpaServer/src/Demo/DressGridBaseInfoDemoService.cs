/*
 * Page service whose only setup is the base PageService initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Demo {
	public class DressGridBaseInfoDemoService : PageService 	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
	
}
