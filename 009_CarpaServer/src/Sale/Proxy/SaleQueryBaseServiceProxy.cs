using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the SaleQueryBase service address, with no call methods.
	/// </summary>
	public class SaleQueryBaseServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SaleQueryBaseServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleQueryBaseService.ajax")
		{
		}
	}
}
