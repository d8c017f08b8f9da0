using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 草稿汇总明细 客户端调用类。
	/// </summary>
	public class DraftBillSelectStockServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// DraftBillSelectStockService客户端调用类的构造
		/// </summary>
		public DraftBillSelectStockServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.DraftBillSelectStockService.ajax")
        { 
		}
	}
}
