/*
 * Reuses GoodsBillServiceProxy with the WtChangePriceBillService ajax path as its endpoint and
 * adds no members of its own.
 */
using Carpa.Collections;
using Carpa.Net;

using CarpaServer.Vch.Proxy;
namespace CarpaServer.Vch.Proxy
{
    public class WtChangePriceBillServiceProxy : GoodsBillServiceProxy
    {
        public WtChangePriceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.WtChangePriceBillService.ajax") { }
    }
}
