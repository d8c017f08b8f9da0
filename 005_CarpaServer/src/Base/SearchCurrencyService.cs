/*
 * Binds a currency list data source to the page context under "List", fed with the page
 * parameters.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
	public class SearchCurrencyService : PageService
	{
		public override void Initialize()
		{
            base.Initialize();
            Context["List"] = new Currency_SearchDataSource(PageParams);
		}		
	
	}
}
