/*
 * Binds the base page proxy to one remote service address and adds no methods.
 */
namespace CarpaServer.Nvip.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;


	public class NVipStoredConsumeInputServiceProxy : PageServiceProxy
	{
		public NVipStoredConsumeInputServiceProxy()
			: base("CarpaServer/CarpaServer.Nvip.NVipStoredConsumeInputService.ajax")
		{
		}
	}
}
