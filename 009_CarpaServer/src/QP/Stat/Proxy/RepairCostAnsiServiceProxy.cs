/*
 * Routes this PageServiceProxy to the QP Stat RepairCostAnsiService ajax path without declaring
 * any service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class RepairCostAnsiServiceProxy : PageServiceProxy
    {
        public RepairCostAnsiServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.RepairCostAnsiService.ajax")
        {
        }

    }
}
