/*
 * Points a page service proxy at the LanvaToCx_DetailInputService endpoint and adds no calls.
 */
namespace CarpaServer.Account.Proxy
{
	public class LanvaToCx_DetailInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LanvaToCx_DetailInputServiceProxy() : base("CarpaServer/CarpaServer.Account.LanvaToCx_DetailInputService.ajax") {}

	}
} 
