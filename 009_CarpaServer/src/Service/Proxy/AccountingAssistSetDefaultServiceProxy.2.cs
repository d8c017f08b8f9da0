namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Service.AccountingAssistSetDefaultServiceProxy</para>
	/// <para>创建日期：2014-03-31 21:54:49</para>
	/// </summary>
	public class AccountingAssistSetDefaultServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public AccountingAssistSetDefaultServiceProxy()
			: base("CarpaServer/CarpaServer.Service.AccountingAssistSetDefaultService.ajax")
		{
		}
	}
}
