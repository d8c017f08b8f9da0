using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 测试 客户端调用类。
	/// </summary>
	public class testServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// testService客户端调用类的构造
		/// </summary>
		public testServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.testService.ajax")
        { 
		}
	}
}
