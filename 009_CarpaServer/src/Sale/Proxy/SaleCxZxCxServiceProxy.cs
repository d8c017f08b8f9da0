using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the SaleCxZxCx service address, with no call methods.
	/// </summary>
	public class SaleCxZxCxServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SaleCxZxCxServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCxZxCxService.ajax")
		{
		}
	}
}
