/*
 * Declares a page service proxy that only passes its ajax path to the base.
 */
using Carpa.Net;
using Carpa.Session;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	public class RepairAutoInfoLineServiceProxy : PageServiceProxy
	{
		public RepairAutoInfoLineServiceProxy():base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoLineService.ajax")
		{}
	}
}
