/*
 * Page service that adds nothing beyond the base PageService initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.DoubleCheck 
{	
	public class SecurityKeyDriverDownloadService : PageService 
	{
		public override void Initialize(){
			base.Initialize();
		}
		
	}
}
