using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// 保险单录入条件
	/// </summary>
	public class InsurancePtypeInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 保险单录入条件
		/// </summary>
		public InsurancePtypeInputServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Repair.InsurancePtypeInputService.ajax")
		{
		}
	}
}
