/*
 * Client-side caller for a remote service whose fixed path is handed to the base constructor. Its
 * single method packs the bill type id under the key stypeid and leaves the Boolean answer to the
 * onSuccess callback, returning nothing itself.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 首页面 客户端调用类。
	/// </summary>
	public class ArApCx_InputServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// ArApCx_InputService客户端调用类的构造
		/// </summary>
		public ArApCx_InputServiceProxy()
			: base("CarpaServer/CarpaServer.Account.ArApCx_InputService.ajax")
        { 
		}
		/// <summary>
		/// 判断当前单据类型是否有明细账类
		/// </summary>
		/// <param name="stypeid">单据类型id</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void IniDtypeIsEmpty(string stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess) 
		{
			// Only onSuccess is supplied by the caller, and the last argument is passed as null.
			// The key string "stypeid" labels the value, so renaming the C# parameter leaves the
			// request unchanged.
			Invoke<Boolean>(
				"IniDtypeIsEmpty",
				new HashObject(
					new string[] { "stypeid" },
					new object[] { stypeid }
				),
				onSuccess,
				null
			);
		}
	}
}
