/*
 * Initializes the page and passes the incoming page parameters to it unchanged as the "obj"
 * context value.
 */
using CarpaServer.AC;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.Common;
namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockAlermPlSetService: PageService
    {
        public override void Initialize()
        {
            base.Initialize(); 
            Context["obj"] = PageParams;
        }
    }
}
