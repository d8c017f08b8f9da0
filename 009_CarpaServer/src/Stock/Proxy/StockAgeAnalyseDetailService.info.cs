namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// 存货账龄统计（明细）服务代理类.
	/// </summary>
	public class StockAgeAnalyseDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 初始化 <see cref="StockAgeAnalyseDetailServiceProxy"/> 类的新实例.
		/// </summary>
		public StockAgeAnalyseDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockAgeAnalyseDetailService.ajax")
		{}
	}
}
