/*
 * Proxy for the RepairItemsAnsiInput service that declares only a constructor fixing its path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairItemsAnsiInputServiceProxy : PageServiceProxy
    {
        public RepairItemsAnsiInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairItemsAnsiInputService.ajax")
        {
        }
    }
}
