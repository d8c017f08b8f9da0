/*
 * Inherits every call from GoodsBillServiceProxy and only supplies its own service address string
 * to that constructor.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.OtherInOutBill.Proxy {
    public class OtherInBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
        public OtherInBillServiceProxy():base("CarpaServer/CarpaServer.OtherInOutBill.OtherInBillService.ajax"){}
    }
}
