/*
 * Sets up the stock distribution list page by initializing the page row settings and binding a
 * StockDisListPagerSource built from the page parameters.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    [Galbenia.Web.Script.NeedLogin]
    public class j_StockDistributeBaseService : PageService 
    {
        public override void Initialize()
		{
			base.Initialize();    
            
            BaseUtils.InitPageRows(this.Context);

            this.Context["list"] = new StockDisListPagerSource(this.PageParams);    
		}
    }
}
