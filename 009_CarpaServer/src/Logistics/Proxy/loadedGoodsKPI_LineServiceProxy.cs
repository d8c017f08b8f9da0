namespace CarpaServer.Logistics.Proxy
{
	/// <summary>
	/// loadedGoodsKPI_LineService 客户端代理。
	/// </summary>
	public class loadedGoodsKPI_LineServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:loadedGoodsKPI_LineServiceProxy" /> 类的新实例。
		/// </summary>
		public loadedGoodsKPI_LineServiceProxy() : base("CarpaServer/CarpaServer.Logistics.loadedGoodsKPI_LineService.ajax")
		{
		}
	}
}
