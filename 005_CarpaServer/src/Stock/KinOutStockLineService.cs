/*
 * Page service for stock in/out line queries, which places a paging data source into Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
	[NeedLogin]
	public class KinOutStockLineService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["inOutStockLineDataSource"] = new QueryInOutKtypeLinePagerSource(PageParams);
		}
	}
}
