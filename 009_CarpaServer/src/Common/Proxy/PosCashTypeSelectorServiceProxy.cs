using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class PosCashTypeSelectorServiceProxy
	///刷卡金类型选择器服务代理
	///</summary>
	public class PosCashTypeSelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public PosCashTypeSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.PosCashTypeSelectorService.ajax"){}
	
	}
}
