namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Account.TemplateSummarySelectorServiceProxy</para>
	/// <para>创建日期：2014-02-17 11:25:47</para>
	/// </summary>
	public class TemplateSummarySelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public TemplateSummarySelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Account.TemplateSummarySelectorService.ajax")
		{
		}
	}
}
