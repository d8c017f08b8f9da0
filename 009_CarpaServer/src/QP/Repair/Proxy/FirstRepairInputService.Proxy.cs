/*
 * Proxy for the FirstRepairInput service that declares only a constructor fixing its path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class FirstRepairInputServiceProxy : PageServiceProxy
    {
        public FirstRepairInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.FirstRepairInputService.ajax")
        {
        }
    }
}
