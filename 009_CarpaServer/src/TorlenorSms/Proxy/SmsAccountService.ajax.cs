/*
 * Asynchronous proxy for three account operations, each wrapping the caller's data hash under the
 * key data. Two pass a string result and one an IHashObject, always through onSuccess.
 */
using Carpa.Collections;

namespace CarpaServer.TorlenorSms.Proxy {
	/// <summary>
	/// 会澳云sms平台 SmsAccountService WEB服务代理
	/// </summary>
	public class SmsAccountServiceProxy : Carpa.Net.PageServiceProxy {
		
		public SmsAccountServiceProxy() : base("CarpaServer/CarpaServer.TorlenorSms.SmsAccountService.ajax") {
		}
		
		/// <summary>
		/// 核澳云sms平台账户
		/// </summary>
		/// <param name="data"></param>
		/// <param name="onSuccess"></param>
		public void doCheckAccount(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
			// data is nested whole as one value rather than merged, so its own keys sit one level
			// down.
			this.Invoke<string>(
				"doCheckAccount", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 刷新云sms平台账户余额
		/// </summary>
		/// <param name="data"></param>
		/// <param name="onSuccess"></param>
		public void doRefreshAccount(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Same single data key, but the callback is typed for an IHashObject rather than a
			// string.
			this.Invoke<Carpa.Collections.IHashObject>(
				"doRefreshAccount", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 保存sms平台账户
		/// </summary>
		/// <param name="data"></param>
		/// <param name="onSuccess"></param>
		public void save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
			// The operation name save is lowercase, and only this literal links the call to its
			// server method.
			this.Invoke<string>(
				"save", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null
			);
		}
	}
}
