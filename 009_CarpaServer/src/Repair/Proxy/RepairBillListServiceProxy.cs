/*
 * PageServiceProxy subclass bound to the RepairBillListService path; it declares no remote calls
 * itself.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
    public class RepairBillListServiceProxy : PageServiceProxy
    {
        public RepairBillListServiceProxy()
            :base("CarpaServer/CarpaServer.Repair.RepairBillListService.ajax")
        { 
        }
    }
}
