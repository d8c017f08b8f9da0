/*
 * Proxy bound to the Buy PtypeItemBuyDetailService path. It declares nothing but the constructor
 * that sets that path.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Buy;
using Carpa.ComponentModel.Opertion;

namespace CarpaServer.Buy.Proxy
{
    public class PtypeItemBuyDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PtypeItemBuyDetailServiceProxy() : base("CarpaServer/CarpaServer.Buy.PtypeItemBuyDetailService.ajax") { }


	}
}
