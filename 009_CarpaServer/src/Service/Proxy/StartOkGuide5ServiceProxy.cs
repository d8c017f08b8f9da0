using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// StartOkGuide5 客户端调用类。
	/// </summary>
	public class StartOkGuide5ServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// StartOkGuide5Service客户端调用类的构造
		/// </summary>
		public StartOkGuide5ServiceProxy()
			: base("CarpaServer/CarpaServer.Service.StartOkGuide5Service.ajax")
        { 
		}
	}
}
