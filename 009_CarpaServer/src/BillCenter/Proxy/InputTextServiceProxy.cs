using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCenter.Proxy
{	
	/// <summary>
	/// Service Fascade of InputTextService.
	/// </summary>
	public class InputTextServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of InputTextService.
		/// </summary>
		public InputTextServiceProxy():base("CarpaServer/CarpaServer.BillCenter.InputTextService.ajax"){}
	}
}
