using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the CentChangeLine service address, with no call methods.
	/// </summary>
	public class CentChangeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CentChangeLineServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.CentChangeLineService.ajax")
		{
		}
	}
}
