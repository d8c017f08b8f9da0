/*
 * Declares a page service proxy with no calls of its own, bound to a fixed ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.NewOA.Proxy
{
	public class BBS_PersonalSendServiceProxy : PageServiceProxy
	{
		public BBS_PersonalSendServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_PersonalSendService.ajax")
		{}
	}
}
