/*
 * Binds OtherInBillDetailServiceProxy to its .ajax path; it adds no remote calls beyond the
 * PageServiceProxy base.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherInBillDetailServiceProxy : PageServiceProxy
    {
		public OtherInBillDetailServiceProxy () : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInBillDetailService.ajax")
		{
		}
			
    }
}
