/*
 * Wraps two asynchronous remote calls on the address given to PageServiceProxy, saveOK and
 * UpdateTemple, each sending one IHashObject under the key data. saveOK's callback receives an
 * IHashObject and UpdateTemple's receives a bool.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.UFO.Proxy
{
	/// <summary>
	/// CarpaServer.UFO.UFOTempleInfoService远程代理类
	/// </summary>
	public class UFOTempleInfoServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.UFO.UFOTempleInfoService.ajax
		/// </summary>
		public UFOTempleInfoServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFOTempleInfoService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：saveOK
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="data">保存参数</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void saveOK(IHashObject data,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string[] names = { "data" };
			object[] values = { data };
			Invoke<IHashObject>("saveOK", new HashObject(names, values), onSuccess, null);
		}	
		/// <summary>
		/// 方法：UpdateTemple
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="data">模板对象</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void UpdateTemple(IHashObject data,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The key data is shared with saveOK; only the method name and the callback's result
			// type differ.
			string[] names = { "data" };
			object[] values = { data };
			Invoke<bool>("UpdateTemple", new HashObject(names, values), onSuccess, null);
		}	}
}
