/*
 * Binds the bill-selection service path and adds no methods, so callers use only inherited
 * PageServiceProxy calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class SelectBuyOrSaleBillServiceProxy : PageServiceProxy
    {
        public SelectBuyOrSaleBillServiceProxy() : base("CarpaServer/CarpaServer.Stat.SelectBuyOrSaleBillService.ajax") { }     

    }
}
