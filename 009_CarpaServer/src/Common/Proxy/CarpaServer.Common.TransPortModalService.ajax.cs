/*
 * Points a page service proxy at the TransPortModalService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class TransPortModalServiceProxy : PageServiceProxy
	{
		public TransPortModalServiceProxy()  : base("CarpaServer/CarpaServer.Common.TransPortModalService.ajax")
		{
		}

	}
}
