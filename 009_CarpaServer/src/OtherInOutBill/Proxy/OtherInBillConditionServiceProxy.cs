/*
 * Proxy bound to one service path, declaring no calls beyond those inherited from its base class.
 */
using Carpa.Collections;


namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherInBillConditionServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OtherInBillConditionServiceProxy()
            : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInBillConditionService.ajax")
        {
        }
    }
}
