/*
 * Page service for the account subject display; Initialize only runs the base setup.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.vch
{
	public class ShowAccountSubjectService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

		}
	}
}
