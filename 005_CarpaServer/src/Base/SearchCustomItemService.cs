/*
 * Binds the combined custom-item list data source to the page context under "List" with the page
 * parameters.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
	[NeedLogin]
	public class SearchCustomItemService : PageService
	{
		public override void Initialize()
		{
			base.Initialize(); 
			Context["List"] = new Custom_SearchCustomDataSource(PageParams);
		}

	}
}
