namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.TransRatesServiceProxy</para>
	/// <para>创建日期：2014-03-03 15:22:55</para>
	/// </summary>
	public class TransRatesServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public TransRatesServiceProxy()
			: base("CarpaServer/CarpaServer.Base.TransRatesService.ajax")
		{
		}
	}
}
