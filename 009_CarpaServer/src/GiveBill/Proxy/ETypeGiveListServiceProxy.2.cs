using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	/// <summary>
	/// 赠品出库明细清单
	/// </summary>
	public class ETypeGiveListServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 赠品出库明细清单
		/// </summary>
		public ETypeGiveListServiceProxy()
		:base("CarpaServer/CarpaServer.GiveBill.ETypeGiveListService.ajax")
		{
		}
	}
}
