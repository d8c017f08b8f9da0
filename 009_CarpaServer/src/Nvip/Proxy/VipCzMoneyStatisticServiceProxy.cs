/*
 * Proxy bound to the Nvip VipCzMoneyStatisticService path, with no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    public class VipCzMoneyStatisticServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipCzMoneyStatisticServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzMoneyStatisticService.ajax") { }


	}
}
