/*
 * Constructs the base proxy with its service path and adds no methods.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	public class MultFrTypeSelectorServiceProxy : PageServiceProxy
	{
		public MultFrTypeSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.MultFrTypeSelectorService.ajax")
		{
		}
	}
}
