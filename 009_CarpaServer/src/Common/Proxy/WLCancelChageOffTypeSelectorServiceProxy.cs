using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class WLCancelChageOffTypeSelectorServiceProxy
	///作废冲销类型选择服务代理
	///</summary>
	public class WLCancelChageOffTypeSelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public WLCancelChageOffTypeSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.WLCancelChageOffTypeSelectorService.ajax"){}
	
	}
}
