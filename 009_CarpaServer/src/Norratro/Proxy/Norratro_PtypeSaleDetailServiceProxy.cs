using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Norratro.Proxy
{
	#region Code Managed by Carpa Framework, Do Not Edit!
	public class Norratro_PtypeSaleDetailServiceProxy : PageServiceProxy
	{
		public Norratro_PtypeSaleDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Norratro.Norratro_PtypeSaleDetailService.ajax")
		{

		}
	}
	#endregion
}
