using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Crm.Proxy
{
	/// <summary>
	/// 日程中心 
	/// </summary>
	public class ScheduleCenterServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 日程中心 
		/// </summary>
		public ScheduleCenterServiceProxy()
		:base("CarpaServer/CarpaServer.Crm.ScheduleCenterService.ajax")
		{
		}
	}
}
