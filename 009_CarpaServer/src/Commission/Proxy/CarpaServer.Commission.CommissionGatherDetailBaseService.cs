namespace CarpaServer.Commission.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Commission;

	/// <summary>
	/// 提成汇总分析
	/// </summary>
	public class CommissionGatherDetailBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 提成汇总分析
		/// </summary>
		public CommissionGatherDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.CommissionGatherDetailBaseService.ajax") {		
		}
				
	}
}
