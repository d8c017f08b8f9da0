/*
 * Page service for the price-change document; Initialize only runs the base setup and adds nothing
 * to the context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Retail
{
    /// <summary>
    /// 调价单-商品
    /// </summary>
    public class PriceChangeRetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
