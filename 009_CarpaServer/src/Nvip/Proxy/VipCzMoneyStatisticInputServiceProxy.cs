/*
 * Binds a page proxy to the VipCzMoneyStatisticInputService ajax path and adds no calls of its
 * own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
    public class VipCzMoneyStatisticInputServiceProxy : PageServiceProxy {
        public VipCzMoneyStatisticInputServiceProxy()
            : base("CarpaServer/CarpaServer.Nvip.VipCzMoneyStatisticInputService.ajax") { }
    }
}
