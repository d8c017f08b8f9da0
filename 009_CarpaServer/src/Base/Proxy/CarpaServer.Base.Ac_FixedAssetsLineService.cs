using Carpa;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 功能：固定资产 的 服务器端代理类。
	/// 项目：资产管理系统
	/// 模块：资产单据
	/// </summary>
	public class Ac_FixedAssetsLineServiceProxy : Carpa.Net.PageServiceProxy
	{	
		/// <summary>
		/// 构造。
		/// </summary>
		public Ac_FixedAssetsLineServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_FixedAssetsLineService.ajax")
		{
		}	
	}
}
