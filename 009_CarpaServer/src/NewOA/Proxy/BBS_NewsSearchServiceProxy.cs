/*
 * Client proxy bound to the BBS_NewsSearchService ajax path; it declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_NewsSearchServiceProxy : PageServiceProxy
    {
        public BBS_NewsSearchServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_NewsSearchService.ajax")
        {
        }
    }
}
