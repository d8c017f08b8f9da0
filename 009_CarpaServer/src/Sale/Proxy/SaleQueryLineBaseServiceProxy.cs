using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// 销售查询走势图
	/// </summary>
	public class SaleQueryLineBaseServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 销售查询走势图
		/// </summary>
		public SaleQueryLineBaseServiceProxy()
		:base("CarpaServer/CarpaServer.Sale.SaleQueryLineBaseService.ajax")
		{
		}
	}
}
