/*
 * Proxy fixed to the RepairJdCarTimesQueryService address, adding nothing beyond a constructor
 * that passes that address to the base class.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.QP.Repair.Proxy
{
	using Carpa.Net;


	public class RepairJdCarTimesQueryServiceProxy : PageServiceProxy
	{
		public RepairJdCarTimesQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairJdCarTimesQueryService.ajax")
		{
		}
	}
}
