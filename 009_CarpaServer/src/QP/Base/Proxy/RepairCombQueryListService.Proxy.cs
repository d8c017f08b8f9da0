/*
 * Proxy for the RepairCombQueryList service that declares only a constructor fixing its path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RepairCombQueryListServiceProxy : PageServiceProxy
    {
        public RepairCombQueryListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairCombQueryListService.ajax")
        {
        }
    }
}
