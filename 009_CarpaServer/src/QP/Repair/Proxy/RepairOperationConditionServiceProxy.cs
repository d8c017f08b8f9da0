using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// 保险单录入条件
	/// </summary>
	public class RepairOperationConditionServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 保险单录入条件
		/// </summary>
		public RepairOperationConditionServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Repair.RepairOperationConditionService.ajax")
		{
		}
	}
}
