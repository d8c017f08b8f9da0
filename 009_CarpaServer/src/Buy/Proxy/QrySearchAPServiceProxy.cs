/*
 * Binds PageServiceProxy to the Buy QrySearchAPService address string and declares no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    public class QrySearchAPServiceProxy : PageServiceProxy
    {
        public QrySearchAPServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.QrySearchAPService.ajax")
        {
        }
    }
}
