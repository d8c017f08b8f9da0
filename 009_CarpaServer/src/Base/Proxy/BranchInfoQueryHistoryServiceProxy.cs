using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class BranchInfoQueryHistoryServiceProxy
	///分支机构查询历史服务代理
	///</summary>
	public class BranchInfoQueryHistoryServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public BranchInfoQueryHistoryServiceProxy(): base("CarpaServer/CarpaServer.Base.BranchInfoQueryHistoryService.ajax"){}
	
	}
}
