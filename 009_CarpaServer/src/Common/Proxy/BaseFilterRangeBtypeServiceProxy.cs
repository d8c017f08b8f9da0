using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class BaseFilterRangeBtypeServiceProxy
	///默认配送中心选择
	///</summary>
	public class BaseFilterRangeBtypeServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public BaseFilterRangeBtypeServiceProxy(): base("CarpaServer/CarpaServer.Common.BaseFilterRangeBtypeService.ajax"){}
	
	}
}
