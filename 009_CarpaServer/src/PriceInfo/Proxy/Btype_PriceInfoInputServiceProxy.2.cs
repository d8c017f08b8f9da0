using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
	/// <summary>
	/// Btype_PriceInfoInputServiceProxy 供应商价目表
	/// </summary>
	public class Btype_PriceInfoInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public Btype_PriceInfoInputServiceProxy() :
			base("CarpaServer/CarpaServer.PriceInfo.Btype_PriceInfoInputService.ajax")
		{
		}
	}
}
