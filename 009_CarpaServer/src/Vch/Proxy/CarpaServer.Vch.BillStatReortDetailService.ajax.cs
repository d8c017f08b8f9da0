/*
 * Points a page service proxy at the BillStatReortDetailService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class BillStatReortDetailServiceProxy : PageServiceProxy
	{
		public BillStatReortDetailServiceProxy()  : base("CarpaServer/CarpaServer.Vch.BillStatReortDetailService.ajax")
		{
		}

	}
}
