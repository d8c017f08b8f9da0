/*
 * Offers getCheckSystemData on the address given to PageServiceProxy in two forms, neither of
 * which sends arguments. One hands an IHashObject to a callback; the other returns it to the
 * caller.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Tray.Proxy
{
	/// <summary>
	/// CarpaServer.Tray.XTTYService远程代理类
	/// </summary>
	public class XTTYServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Tray.XTTYService.ajax
		/// </summary>
		public XTTYServiceProxy() : base("CarpaServer/CarpaServer.Tray.XTTYService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：getCheckSystemData
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void getCheckSystemData(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("getCheckSystemData", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 方法：getCheckSystemData
		/// 调用方式：同步
		/// </summary>
		public IHashObject getCheckSystemData()
		{
			// This overload takes no callback and returns Invoke's result directly.
			return Invoke<IHashObject>("getCheckSystemData", new HashObject());
		}	}
}
