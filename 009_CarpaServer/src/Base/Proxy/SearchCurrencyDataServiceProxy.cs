/*
 * Binds a PageServiceProxy to the SearchCurrencyDataService path and declares no methods of its
 * own.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class SearchCurrencyDataServiceProxy : PageServiceProxy {
        
        public SearchCurrencyDataServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.SearchCurrencyDataService.ajax") {
            }
    }
}
