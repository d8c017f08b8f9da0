namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.SearchSmsUserServiceProxy</para>
	/// <para>创建日期：2014-02-14 17:42:02</para>
	/// </summary>
	public class SearchSmsUserServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public SearchSmsUserServiceProxy()
			: base("CarpaServer/CarpaServer.Base.SearchSmsUserService.ajax")
		{
		}
	}
}
