/*
 * Points a page service proxy at the MultChatPanelService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.IM.Proxy
{
	public class MultChatPanelServiceProxy : PageServiceProxy
	{
		public MultChatPanelServiceProxy()  : base("CarpaServer/CarpaServer.IM.MultChatPanelService.ajax")
		{
		}

	}
}
