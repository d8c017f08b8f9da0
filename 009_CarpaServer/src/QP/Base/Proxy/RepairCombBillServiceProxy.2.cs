using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	/// <summary>
	/// Passes the RepairCombBillService ajax path to GridModelServiceProxy, which supplies every
	/// member of this proxy.
	/// </summary>
	public class RepairCombBillServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy
	{
		public RepairCombBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairCombBillService.ajax"){}
	}
}
