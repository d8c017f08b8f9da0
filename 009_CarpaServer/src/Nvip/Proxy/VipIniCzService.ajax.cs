/*
 * Asynchronous proxy whose one operation passes a stypeid to getStypeInfo and hands the string
 * result to a callback.
 */
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	/// <summary>
	/// 会员初始化充值记录 VipIniCzService WEB服务代理
	/// </summary>
	public class VipIniCzServiceProxy : Carpa.Net.PageServiceProxy {
		
		public VipIniCzServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipIniCzService.ajax") {
		}
		
		/// <summary>
		/// 得到会员类型名
		/// </summary>
		/// <param name="stypeid"></param>
		/// <param name="onSuccess"></param>
		public void getStypeInfo(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
			// The operation name keeps its lowercase first letter, as the method name does, and
			// there is no blocking overload.
			this.Invoke<string>(
				"getStypeInfo", new Carpa.Collections.HashObject(new string[]{"stypeid"}, new object[]{stypeid}), onSuccess, null
			);
		}
	}
}
