namespace CarpaServer.AC.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.AC.ShowResultMsgServiceProxy</para>
	/// <para>创建日期：2014-02-16 16:31:17</para>
	/// </summary>
	public class ShowResultMsgServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public ShowResultMsgServiceProxy()
			: base("CarpaServer/CarpaServer.AC.ShowResultMsgService.ajax")
		{
		}
	}
}
