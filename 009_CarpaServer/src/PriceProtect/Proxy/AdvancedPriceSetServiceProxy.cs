using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceProtect.Proxy
{
	/// <summary>
	/// AdvancedPriceSetServiceProxy 高级价格设置
	/// </summary>
	public class AdvancedPriceSetServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public AdvancedPriceSetServiceProxy() :
			base("CarpaServer/CarpaServer.PriceProtect.AdvancedPriceSetService.ajax")
		{
		}
		
		#region Save(保存)
		/// <summary>
		/// Save(保存)(异步调用)
		/// </summary>
		/// <param name="data">保存数据</param>
		/// <param name="onSuccess">调用完成后的回调函数</param>
		public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
		{
			// Only completion is signalled; no saved values come back to the caller.
			Invoke("Save",
				new HashObject(new string[] { "data" }, data),
				onSuccess);
		}
		#endregion
		
	}
}
