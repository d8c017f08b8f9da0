namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.Ac_BalanceAssistCombinationServiceProxy</para>
	/// <para>创建日期：2014-04-02 15:44:02</para>
	/// </summary>
	public class Ac_BalanceAssistCombinationServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public Ac_BalanceAssistCombinationServiceProxy()
			: base("CarpaServer/CarpaServer.Base.Ac_BalanceAssistCombinationService.ajax")
		{
		}
	}
}
