using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class AssistantMSelectorServiceProxy
	///核算项目选择服务代理
	///</summary>
	public class AssistantMSelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public AssistantMSelectorServiceProxy(): base("CarpaServer/CarpaServer.Base.AssistantMSelectorService.ajax"){}
	
	}
}
