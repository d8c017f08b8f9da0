using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// CarpaServer.Sale.OMBillQueryInputServiceProxy
	/// </summary>
	public class OMBillQueryInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// OMBillQueryInputServiceProxy类的构造函数
		/// </summary>
		public OMBillQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.OMBillQueryInputService.ajax") { }
	}
}
