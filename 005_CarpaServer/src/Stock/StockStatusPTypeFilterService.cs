/*
 * Page service open without login; initialization only runs the base PageService setup.
 */
namespace CarpaServer.Stock
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;

    [NoNeedLogin]
    public class StockStatusPTypeFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
