/*
 * Points a page service proxy at the VipCardChooseCustomService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
	public class VipCardChooseCustomServiceProxy : PageServiceProxy
	{
		public VipCardChooseCustomServiceProxy()  : base("CarpaServer/CarpaServer.QP.Nvip.VipCardChooseCustomService.ajax")
		{
		}

	}
}
