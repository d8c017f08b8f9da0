/*
 * Declares a page service reachable without login whose setup only runs the base initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
	[NoNeedLogin]
	public class StockCheckInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
}
