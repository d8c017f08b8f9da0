namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// BranchInfoSelectorService 客户端代理。
	/// </summary>
	public class BranchInfoSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:BranchInfoSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public BranchInfoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BranchInfoSelectorService.ajax")
		{
		}
	}
}
