/*
 * Points a page service proxy at the OtherOutBillConditionService ajax endpoint and adds no calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherOutBillConditionServiceProxy : PageServiceProxy
    {
        public OtherOutBillConditionServiceProxy()
            : base("CarpaServer/CarpaServer.OtherInOutBill.OtherOutBillConditionService.ajax") { }
    }
}
