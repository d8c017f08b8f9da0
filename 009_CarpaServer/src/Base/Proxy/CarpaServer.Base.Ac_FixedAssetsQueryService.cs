using Carpa;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 功能：资产档案 的 服务器端代理类。
	/// 项目：资产管理系统
	/// 模块：资产基础信息
	/// </summary>
	public class Ac_FixedAssetsQueryServiceProxy : Carpa.Net.PageServiceProxy
	{	
		/// <summary>
		/// 构造。
		/// </summary>
		public Ac_FixedAssetsQueryServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_FixedAssetsQueryService.ajax")
		{
		}	
	}
}
