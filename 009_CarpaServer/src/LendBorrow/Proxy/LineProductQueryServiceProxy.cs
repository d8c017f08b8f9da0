/*
 * Binds a page proxy to the LineProductQueryService path and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy 
{
    public class LineProductQueryServiceProxy : PageServiceProxy 
    {

        public LineProductQueryServiceProxy() : 
            base("CarpaServer/CarpaServer.LendBorrow.LineProductQueryService.ajax") 
        {
        }
    }
}
