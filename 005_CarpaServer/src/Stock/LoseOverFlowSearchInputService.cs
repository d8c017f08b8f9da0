/*
 * Page service that does nothing beyond the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    public class LoseOverFlowSearchInputService : PageService
    {
		public override void Initialize()
		{
			base.Initialize();
		}
    }
}
