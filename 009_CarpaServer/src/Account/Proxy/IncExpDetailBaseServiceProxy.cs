/*
 * Proxy that hands its base class one fixed ajax service path at construction.
 */
namespace CarpaServer.Account.Proxy
{
	public class IncExpDetailBaseServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		public IncExpDetailBaseServiceProxy()
			: base("CarpaServer/CarpaServer.Account.IncExpDetailBaseService.ajax")
		{
		}
	}

}
