namespace CarpaServer.Logistics.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Logistics.UpShelvesKPI_LineServiceProxy</para>
	/// <para>创建日期：2014-02-25 10:50:46</para>
	/// </summary>
	public class UpShelvesKPI_LineServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public UpShelvesKPI_LineServiceProxy()
			: base("CarpaServer/CarpaServer.Logistics.UpShelvesKPI_LineService.ajax")
		{
		}
	}
}
