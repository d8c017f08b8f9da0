namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// ChooseBillService 客户端代理。
	/// </summary>
	public class ChooseBillServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:ChooseBillServiceProxy" /> 类的新实例。
		/// </summary>
		public ChooseBillServiceProxy() : base("CarpaServer/CarpaServer.Common.ChooseBillService.ajax")
		{
		}
	}
}
