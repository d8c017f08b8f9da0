using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Norratro.Proxy
{
	#region Code Managed by Carpa Framework, Do Not Edit!
	public class Norratro_PtypeSaleDetailInputServiceProxy : PageServiceProxy
	{
		public Norratro_PtypeSaleDetailInputServiceProxy()
			: base("CarpaServer/CarpaServer.Norratro.Norratro_PtypeSaleDetailInputService.ajax")
		{

		}
	}
	#endregion
}
