/*
 * Declares three proxies that add no methods; each only hands its service address to
 * PageServiceProxy, whose members are all they offer.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy {
    public class ThreePacketsQueryInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The address is CarpaServer/, then the server class's full name, then .ajax.
        /// </summary>
        public ThreePacketsQueryInputServiceProxy () : base ("CarpaServer/CarpaServer.QP.Repair.ThreePacketsQueryInputService.ajax") {}
    }
    public class RepairTalkBackAwokeQueryServiceProxy : PageServiceProxy
    {
        public RepairTalkBackAwokeQueryServiceProxy () : base ("CarpaServer/CarpaServer.QP.Repair.RepairTalkBackAwokeQueryService.ajax") {}
    }
    public class CarRepairCountInMonthServiceProxy : PageServiceProxy
    {
        public CarRepairCountInMonthServiceProxy () : base ("CarpaServer/CarpaServer.QP.Repair.CarRepairCountInMonthService.ajax") {}
    }
}
