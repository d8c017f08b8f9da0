using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 栏目选择器
	/// </summary>
	public class StypeSelectorServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 栏目选择器
		/// </summary>
		public StypeSelectorServiceProxy()
		:base("CarpaServer/CarpaServer.Common.StypeSelectorService.ajax")
		{
		}
	}
}
