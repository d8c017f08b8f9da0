/*
 * Binds a client proxy to the SelectReceptionService ajax path; it declares no remote calls.
 */
namespace CarpaServer.QP.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class SelectReceptionServiceProxy : PageServiceProxy
	{
		public SelectReceptionServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Stat.SelectReceptionService.ajax")
		{
		}
	}
}
