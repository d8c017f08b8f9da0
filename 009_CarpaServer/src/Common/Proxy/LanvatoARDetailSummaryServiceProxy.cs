namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// LanvatoARDetailSummaryService 客户端代理。
	/// </summary>
	public class LanvatoARDetailSummaryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:LanvatoARDetailSummaryServiceProxy" /> 类的新实例。
		/// </summary>
		public LanvatoARDetailSummaryServiceProxy() : base("CarpaServer/CarpaServer.Common.LanvatoARDetailSummaryService.ajax")
		{
		}
	}
}
