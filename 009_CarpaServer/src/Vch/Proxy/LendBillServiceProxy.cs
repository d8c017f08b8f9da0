using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 领用单（连续价格摊派） 客户端调用类。
	/// </summary>
	public class LendBillServiceProxy : GoodsBillServiceProxy
	{ 
		/// <summary>
		/// LendBillService客户端调用类的构造
		/// </summary>
		public LendBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.LendBillService.ajax")
        { 
		}
	}
}
