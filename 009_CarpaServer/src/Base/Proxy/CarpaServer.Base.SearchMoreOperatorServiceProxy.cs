/*
 * Points a page service proxy at the SearchMoreOperatorService ajax endpoint and adds no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class SearchMoreOperatorServiceProxy : PageServiceProxy
    {
        public SearchMoreOperatorServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SearchMoreOperatorService.ajax") { }
    }
}
