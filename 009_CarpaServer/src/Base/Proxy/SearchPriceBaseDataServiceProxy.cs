/*
 * Points a PageServiceProxy at the SearchPriceBaseDataService ajax path and declares no further
 * calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class SearchPriceBaseDataServiceProxy : PageServiceProxy
    {
        public SearchPriceBaseDataServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SearchPriceBaseDataService.ajax")
        {
        }
    }
}
