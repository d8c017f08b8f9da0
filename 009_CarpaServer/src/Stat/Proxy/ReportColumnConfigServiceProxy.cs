/*
 * Proxy for the ReportColumnConfigService address whose SaveConfig operation sends one data object
 * and yields a bool, either to a callback or as a return value.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// CarpaServer.Stat.ReportColumnConfigServiceProxy
	/// </summary>
	public class ReportColumnConfigServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// ReportColumnConfigServiceProxy类的构造函数
		/// </summary>
		public ReportColumnConfigServiceProxy() : base("CarpaServer/CarpaServer.Stat.ReportColumnConfigService.ajax") { }
		///<summary>
		///类型：Method
		///异步方法SaveConfig
		///</summary>
		public void SaveConfig(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("SaveConfig", new HashObject(new string[]{"data" }, new object[]{data }), onSuccess);
		}
		///<summary>
		///类型：Method
		///同步方法SaveConfig
		///</summary>
		public bool SaveConfig(IHashObject data)
		{
			// Blocking twin of the callback overload; both send SaveConfig with the key data.
			return Invoke<bool>("SaveConfig", new HashObject(new string[]{"data" }, new object[]{data }));
		}
	}
}
