/*
 * Binds a client proxy to the SearchCurrencyService ajax path and adds no service calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class SearchCurrencyServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SearchCurrencyServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.SearchCurrencyService.ajax")
        {
        }
    }
}
