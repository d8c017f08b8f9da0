/*
 * Gives PageServiceProxy its service path; nothing else is defined in the class.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	public class RepairMaintainAlertInputServiceProxy : PageServiceProxy
	{
		public RepairMaintainAlertInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.RepairMaintainAlertInputService.ajax")
		{
		}
	}
}
