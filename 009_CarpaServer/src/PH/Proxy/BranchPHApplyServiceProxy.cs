/*
 * Gives the base page proxy its .ajax service address and adds nothing more.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PH.Proxy
{
	public class BranchPHApplyServiceProxy : PageServiceProxy
	{
		public BranchPHApplyServiceProxy()
			: base("CarpaServer/CarpaServer.PH.BranchPHApplyService.ajax")
		{
		}
	}
}
