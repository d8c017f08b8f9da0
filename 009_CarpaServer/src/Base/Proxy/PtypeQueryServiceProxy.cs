using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	///<summary>
	///class PtypeQueryServiceProxy
	///</summary>
	public class PtypeQueryServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public PtypeQueryServiceProxy(): base("CarpaServer/CarpaServer.Base.PtypeQueryService.ajax"){}
	
	}
}
