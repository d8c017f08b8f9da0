using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Commission.Proxy
{
	/// <summary>
	/// 销售明细查询
	/// </summary>
	public class ShowStSerialCountBaseServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 销售明细查询
		/// </summary>
		public ShowStSerialCountBaseServiceProxy()
		:base("CarpaServer/CarpaServer.Commission.ShowStSerialCountBaseService.ajax")
		{
		}
	}
}
