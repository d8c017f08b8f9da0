/*
 * Declares no calls; its constructor only hands the service path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.OtherInOutBill.Proxy
{
	public class OtherInOutBillConditionServiceProxy : PageServiceProxy
	{
		public OtherInOutBillConditionServiceProxy()
			: base("CarpaServer/CarpaServer.OtherInOutBill.OtherInOutBillConditionService.ajax")
		{
		}
	}
}
