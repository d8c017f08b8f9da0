using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy
{
	/// <summary>
	/// 维修账单明细查询
	/// </summary>
	public class WxDzCxServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 维修账单明细查询
		/// </summary>
		public WxDzCxServiceProxy()
		:base("CarpaServer/CarpaServer.Repair.WxDzCxService.ajax")
		{
		}
	}
}
