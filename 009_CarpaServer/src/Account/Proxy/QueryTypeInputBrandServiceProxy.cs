namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Account.QueryTypeInputBrandServiceProxy</para>
	/// <para>创建日期：2014-02-17 11:17:08</para>
	/// </summary>
	public class QueryTypeInputBrandServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public QueryTypeInputBrandServiceProxy()
			: base("CarpaServer/CarpaServer.Account.QueryTypeInputBrandService.ajax")
		{
		}
	}
}
