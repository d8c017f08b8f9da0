using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	/// <summary>
	/// 赠品出库统计走势
	/// </summary>
	public class BTypeGiveLineServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 赠品出库统计走势
		/// </summary>
		public BTypeGiveLineServiceProxy()
		:base("CarpaServer/CarpaServer.GiveBill.BTypeGiveLineService.ajax")
		{
		}
	}
}
