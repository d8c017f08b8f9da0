/*
 * Binds the inherited PageServiceProxy to the Vip VipCardsFillMoneyService address string and adds
 * no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class VipCardsFillMoneyServiceProxy : PageServiceProxy
    {
        public VipCardsFillMoneyServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.VipCardsFillMoneyService.ajax")
        {
        }
    }
}
