/*
 * Declares two proxies that add no calls; each only passes its CarpaServer.Sale service path to
 * the PageServiceProxy base.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
    public class SaleQueryBaseServiceProxy: Carpa.Net.PageServiceProxy{
        public SaleQueryBaseServiceProxy():base("CarpaServer/CarpaServer.Sale.SaleQueryBaseService.ajax"){}
    }

    public class SaleHzFxQhServiceProxy: Carpa.Net.PageServiceProxy{
        public SaleHzFxQhServiceProxy():base("CarpaServer/CarpaServer.Sale.SaleHzFxQhService.ajax"){}
    }
}
