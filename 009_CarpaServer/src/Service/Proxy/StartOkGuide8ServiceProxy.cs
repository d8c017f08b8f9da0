using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// StartOkGuide8 客户端调用类。
	/// </summary>
	public class StartOkGuide8ServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// StartOkGuide8Service客户端调用类的构造
		/// </summary>
		public StartOkGuide8ServiceProxy()
			: base("CarpaServer/CarpaServer.Service.StartOkGuide8Service.ajax")
        { 
		}
	}
}
