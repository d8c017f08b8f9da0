/*
 * Client proxy that only supplies the KtypeSelectorService ajax path to PageServiceProxy and
 * declares no calls.
 */
namespace CarpaServer.Common.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class KtypeSelectorServiceProxy : PageServiceProxy
    {

        public KtypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.Common.KtypeSelectorService.ajax")
        {
        }
    }
}
