namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// SaleOrderQueryBuyConditionService 客户端代理。
	/// </summary>
	public class SaleOrderQueryBuyConditionServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:SaleOrderQueryBuyConditionServiceProxy" /> 类的新实例。
		/// </summary>
		public SaleOrderQueryBuyConditionServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleOrderQueryBuyConditionService.ajax")
		{
		}
	}
}
