/*
 * Binds a PageServiceProxy to the QP Repair ToolsQueryInputService ajax path and declares no
 * service calls here.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class ToolsQueryInputServiceProxy : PageServiceProxy
    {
        public ToolsQueryInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.ToolsQueryInputService.ajax")
        {
        }

    }
}
