namespace CarpaServer.LendBorrow.Proxy
{
	/// <summary>
	/// BorrowLendProductDetailedService 客户端代理。
	/// </summary>
	public class BorrowLendProductDetailedServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:BorrowLendProductDetailedServiceProxy" /> 类的新实例。
		/// </summary>
		public BorrowLendProductDetailedServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendProductDetailedService.ajax")
		{
		}
	}
}
