/*
 * Client proxy that adds no calls of its own; it only hands the DepYfCxLineService ajax path to
 * PageServiceProxy.
 */
namespace CarpaServer.Account.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class DepYfCxLineServiceProxy : PageServiceProxy
    {

        public DepYfCxLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DepYfCxLineService.ajax")
        {
        }
    }
}
