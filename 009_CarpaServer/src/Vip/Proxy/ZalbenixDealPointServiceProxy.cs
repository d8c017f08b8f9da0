/*
 * Proxy for ZalbenixDealPointService, which is the address passed to the base constructor.
 * VipCardInfo has a callback form and a direct form that returns an IHashObject. GetVipBase
 * returns a String and SaveIntgeral returns an Int32, both through callbacks only. Each method
 * sends its single argument under one key named after that argument.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Vip.Proxy
{
	/// <summary>
	/// ZalbenixDealPointService 的服务代理类
	/// </summary>
	public class ZalbenixDealPointServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造UfzDealPointService服务的代理
		/// </summary>
		public ZalbenixDealPointServiceProxy() :base("CarpaServer/CarpaServer.Vip.ZalbenixDealPointService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="vipCardNo">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void VipCardInfo(System.String vipCardNo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The card number is sent as a string under vipCardNo, and the callback gets an
			// IHashObject.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo});
			base.Invoke("VipCardInfo", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="vipCardNo">数据参数</param>
		/// <returns>返回值</returns>
		public Carpa.Collections.IHashObject VipCardInfo(System.String vipCardNo) {
			// Uses the same key as the callback form and hands the result of Invoke<IHashObject>
			// straight back.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo});
			return base.Invoke<Carpa.Collections.IHashObject>("VipCardInfo", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="vipcardtypeid">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetVipBase(System.String vipcardtypeid, Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// The key is lowercase vipcardtypeid and is sent exactly as spelled.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"vipcardtypeid"}, new object[]{vipcardtypeid});
			base.Invoke("GetVipBase", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SaveIntgeral(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The method name string SaveIntgeral is what goes out, spelled as written.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("SaveIntgeral", invokeParams, onSuccess);
		}
	}
}
