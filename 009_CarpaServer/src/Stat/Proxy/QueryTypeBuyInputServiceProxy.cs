/*
 * Binds a PageServiceProxy subclass to the QueryTypeBuyInputService path; every call it offers is
 * inherited.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    public class QueryTypeBuyInputServiceProxy : PageServiceProxy
    {
        public QueryTypeBuyInputServiceProxy()
            :base("CarpaServer/CarpaServer.Stat.QueryTypeBuyInputService.ajax")
        { 
        }
    }
}
