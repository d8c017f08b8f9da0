using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Repair.Proxy
{
	/// <summary>
	/// 保险单录入
	/// </summary>
	public class InsuranceBillQueryInputServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 保险单录入
		/// </summary>
		public InsuranceBillQueryInputServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Repair.InsuranceBillQueryInputService.ajax")
		{
		}
	}
}
