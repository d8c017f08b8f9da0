using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vip.Proxy
{	
	/// <summary>
	/// Service Fascade of SelVipMakeCardService.
	/// </summary>
	public class SelVipMakeCardServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of SelVipMakeCardService.
		/// </summary>
		public SelVipMakeCardServiceProxy():base("CarpaServer/CarpaServer.Vip.SelVipMakeCardService.ajax"){}

	}
}
