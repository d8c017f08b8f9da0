/*
 * Page service whose initialization only runs the base page service setup.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;

using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
	public class CorrelativeActionConfigService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
}
