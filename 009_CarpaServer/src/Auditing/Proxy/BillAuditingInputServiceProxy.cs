/*
 * Binds a proxy to the remote BillAuditingInputService .ajax address and declares no operations of
 * its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy
{
    using CarpaServer;

    public class BillAuditingInputServiceProxy : PageServiceProxy
    {
        public BillAuditingInputServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.BillAuditingInputService.ajax")
        {
        }
    }
}
