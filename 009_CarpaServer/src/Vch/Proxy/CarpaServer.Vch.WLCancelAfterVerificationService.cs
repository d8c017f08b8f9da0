/*
 * Exposes GetChargeofftypeList on the address given to the base constructor, both as a callback
 * form and as a returning form. Unlike the other proxies here it derives from
 * MoneyBillServiceProxy rather than PageServiceProxy, so it inherits that base class's members.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{	/// <summary>
	/// CarpaServer.Vch.WLCancelAfterVerificationService远程代理类
	/// </summary>
	public class WLCancelAfterVerificationServiceProxy : MoneyBillServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Vch.WLCancelAfterVerificationService.ajax
		/// </summary>
		public WLCancelAfterVerificationServiceProxy() : base("CarpaServer/CarpaServer.Vch.WLCancelAfterVerificationService.ajax")
		{
		}

		/// <summary>
		/// 方法：GetChargeofftypeList
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void GetChargeofftypeList(WebServiceSucceedEventHandler<String> onSuccess)
		{
			Invoke<String>("GetChargeofftypeList", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 方法：GetChargeofftypeList
		/// 调用方式：同步
		/// </summary>
		public String GetChargeofftypeList()
		{
			// Sends no arguments and returns the string straight from Invoke.
			return Invoke<String>("GetChargeofftypeList", new HashObject());
		}	}
}
