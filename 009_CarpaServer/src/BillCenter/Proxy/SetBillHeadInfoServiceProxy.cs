/*
 * Points a page proxy at the SetBillHeadInfoService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
	public class SetBillHeadInfoServiceProxy : PageServiceProxy
	{
		public SetBillHeadInfoServiceProxy() : base("CarpaServer/CarpaServer.BillCenter.SetBillHeadInfoService.ajax"){}
	}
}
