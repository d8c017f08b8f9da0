/*
 * A login-only stock distribution query page. During initialization it applies CheckSetValue to
 * the notre page parameter with 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock 
{
    [NeedLogin]
    public class StockDistributingQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue( "notre", 0 );
        }
    }
}
