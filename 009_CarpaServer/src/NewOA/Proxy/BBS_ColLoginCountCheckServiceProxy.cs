/*
 * Page service proxy bound to the NewOA BBS_ColLoginCountCheckService ajax endpoint; it adds no
 * calls of its own.
 */
namespace CarpaServer.NewOA.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class BBS_ColLoginCountCheckServiceProxy : PageServiceProxy
	{
 public BBS_ColLoginCountCheckServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColLoginCountCheckService.ajax")
 {
 }
	}
}
