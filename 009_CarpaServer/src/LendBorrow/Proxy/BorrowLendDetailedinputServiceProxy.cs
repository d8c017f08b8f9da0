namespace CarpaServer.LendBorrow.Proxy
{
	/// <summary>
	/// BorrowLendDetailedinputService 客户端代理。
	/// </summary>
	public class BorrowLendDetailedinputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:BorrowLendDetailedinputServiceProxy" /> 类的新实例。
		/// </summary>
		public BorrowLendDetailedinputServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendDetailedinputService.ajax")
		{
		}
	}
}
