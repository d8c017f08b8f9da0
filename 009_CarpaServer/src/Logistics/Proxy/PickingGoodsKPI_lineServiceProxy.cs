namespace CarpaServer.Logistics.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Logistics.PickingGoodsKPI_lineServiceProxy</para>
	/// <para>创建日期：2014-03-17 15:54:37</para>
	/// </summary>
	public class PickingGoodsKPI_lineServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public PickingGoodsKPI_lineServiceProxy()
			: base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_lineService.ajax")
		{
		}
	}
}
