/*
 * Declares a page service proxy consisting of a constructor that sets its ajax path.
 */
using Carpa.Net;
using Carpa.Session;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class SelectRepairSendServiceProxy : PageServiceProxy
	{
		public SelectRepairSendServiceProxy():base("CarpaServer/CarpaServer.Common.SelectRepairSendService.ajax")
		{}
	}
}
