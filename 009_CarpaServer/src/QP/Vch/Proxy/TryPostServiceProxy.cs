using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Vch.Proxy
{
	/// <summary>
	/// 审核一致性检查
	/// </summary>
	public class TryPostServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 审核一致性检查
		/// </summary>
		public TryPostServiceProxy()
		:base("CarpaServer/CarpaServer.QP.Vch.TryPostService.ajax")
		{
		}
	}
}
