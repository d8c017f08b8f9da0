/*
 * Declares a proxy for the WxInvoiceSelectBillService path that adds nothing beyond what
 * PageServiceProxy supplies.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class WxInvoiceSelectBillServiceProxy:PageServiceProxy
    {
    	public WxInvoiceSelectBillServiceProxy() : base("CarpaServer/CarpaServer.Common.WxInvoiceSelectBillService.ajax") {}
    }
}
