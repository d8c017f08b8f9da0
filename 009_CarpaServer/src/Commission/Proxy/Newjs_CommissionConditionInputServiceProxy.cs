/*
 * Declares a proxy derived from PageServiceProxy whose constructor only passes the base a fixed
 * ajax service path.
 */
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
    public class Newjs_CommissionConditionInputServiceProxy : PageServiceProxy
    {
        public Newjs_CommissionConditionInputServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.Newjs_CommissionConditionInputService.ajax")
        {
        }
    }
}
