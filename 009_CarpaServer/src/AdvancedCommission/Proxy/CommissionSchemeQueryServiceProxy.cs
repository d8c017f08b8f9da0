/*
 * Binds a proxy to the remote CommissionSchemeQueryService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AdvancedCommission.Proxy
{
    using CarpaServer;

    public class CommissionSchemeQueryServiceProxy : PageServiceProxy
    {
        public CommissionSchemeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionSchemeQueryService.ajax")
        {
        }
    }
}
