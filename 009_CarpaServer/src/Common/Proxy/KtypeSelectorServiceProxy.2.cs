/*
 * Binds a page proxy to the Ktype selector service path, and no calls are added here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy 
{
    public class KtypeSelectorServiceProxy : PageServiceProxy 
    {

        public KtypeSelectorServiceProxy() : 
            base("CarpaServer/CarpaServer.Common.KtypeSelectorService.ajax") 
        {
        }
    }
}
