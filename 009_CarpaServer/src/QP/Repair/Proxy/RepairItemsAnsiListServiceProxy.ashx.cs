/*
 * Adds no calls; the constructor supplies the RepairItemsAnsiList service path to the base proxy.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairItemsAnsiListServiceProxy : PageServiceProxy
    {
        public RepairItemsAnsiListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.RepairItemsAnsiListService.ajax")
        {
        }
    }
}
