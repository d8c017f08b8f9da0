using Carpa;
using Carpa.Data;
using Carpa.Net;
using Carpa.Collections;
using Carpa.Validations;

namespace CarpaServer.Common.Proxy
{
	///<summary>
	///class AssetsCategorySelectorServiceProxy
	///固定资产类别选择服务代理
	///</summary>
	public class AssetsCategorySelectorServiceProxy : PageServiceProxy
	{
		///<summary>
		///构造函数
		///</summary>
		public AssetsCategorySelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.AssetsCategorySelectorService.ajax"){}
	
	}
}
