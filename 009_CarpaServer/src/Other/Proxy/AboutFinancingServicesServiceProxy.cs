namespace CarpaServer.Other.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Other.AboutFinancingServicesServiceProxy</para>
	/// <para>创建日期：2014-03-24 18:25:59</para>
	/// </summary>
	public class AboutFinancingServicesServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public AboutFinancingServicesServiceProxy()
			: base("CarpaServer/CarpaServer.Other.AboutFinancingServicesService.ajax")
		{
		}
	}
}
