/*
 * Binds a PageServiceProxy to the DoubleCheck SecurityKeyDriverDownloadService ajax path and
 * declares no calls beyond what the base class offers.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.DoubleCheck.Proxy
{
    public class SecurityKeyDriverDownloadServiceProxy : PageServiceProxy { 
        public SecurityKeyDriverDownloadServiceProxy()
            : base("CarpaServer/CarpaServer.DoubleCheck.SecurityKeyDriverDownloadService.ajax")
        {
        }

    }
}
