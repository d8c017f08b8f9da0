using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PH.Proxy
{	
	/// <summary>
	/// Service Fascade of JMDPtypeQrySendListService.
	/// </summary>
	public class JMDPtypeQrySendListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of JMDPtypeQrySendListService.
		/// </summary>
		public JMDPtypeQrySendListServiceProxy():base("CarpaServer/CarpaServer.PH.JMDPtypeQrySendListService.ajax"){}
	}
}
