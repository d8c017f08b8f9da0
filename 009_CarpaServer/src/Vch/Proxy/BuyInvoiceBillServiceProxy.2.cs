/*
 * Invoice-bill proxy that passes its service path to GoodsBillServiceProxy and declares no
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Vch.BuyInvoiceBillService.ajax
    /// </summary>
    public class BuyInvoiceBillServiceProxy : GoodsBillServiceProxy {
        public BuyInvoiceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyInvoiceBillService.ajax") { }
        

    }
}
