using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// 分类查询采购走势
	/// </summary>
	public class StatTypeBuyLineBaseServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 分类查询采购走势
		/// </summary>
		public StatTypeBuyLineBaseServiceProxy()
		:base("CarpaServer/CarpaServer.Stat.StatTypeBuyLineBaseService.ajax")
		{
		}
	}
}
