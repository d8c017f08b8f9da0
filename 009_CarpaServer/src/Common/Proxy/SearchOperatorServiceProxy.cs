/*
 * Proxy bound to the SearchOperatorService path, with no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class SearchOperatorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SearchOperatorServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchOperatorService.ajax") { }


	}
}
