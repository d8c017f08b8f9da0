/*
 * Has no methods of its own and sets only the RepairItemsAnsiDetail service path on the base
 * proxy.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairItemsAnsiDetailServiceProxy : PageServiceProxy
    {
        public RepairItemsAnsiDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.RepairItemsAnsiDetailService.ajax")
        {
        }
    }
}
