/*
 * Proxy that only binds its base class to one service path and adds no calls.
 */
using Carpa.Collections;


namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherInOrOutlineServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OtherInOrOutlineServiceProxy()
            : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInOrOutlineService.ajax")
        {
        }
    }
}
