/*
 * Points a page service proxy at the SuccorBillQueryInputService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
	public class SuccorBillQueryInputServiceProxy : PageServiceProxy
	{
		public SuccorBillQueryInputServiceProxy()  : base("CarpaServer/CarpaServer.QP.Stat.SuccorBillQueryInputService.ajax")
		{
		}

	}
}
