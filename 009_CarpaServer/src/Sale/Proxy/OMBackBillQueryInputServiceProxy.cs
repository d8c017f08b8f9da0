/*
 * Binds a proxy to the remote OMBackBillQueryInputService .ajax address and declares no operations
 * of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    using CarpaServer;

    public class OMBackBillQueryInputServiceProxy : PageServiceProxy
    {
        public OMBackBillQueryInputServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.OMBackBillQueryInputService.ajax")
        {
        }
    }
}
