using Carpa.Net;
using Carpa.Collections;




namespace CarpaServer.Vch.Proxy {
	/// <summary>
	/// Promotional bill proxy on GoodsBillServiceProxy, so it shares the goods bill calls from that
	/// base.
	/// </summary>
	public class AdvantageGetBillServiceProxy : GoodsBillServiceProxy {

		public AdvantageGetBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.AdvantageGetBillService.ajax") {
		}

		/// <summary>
		/// 计算总数量，金额
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public void CalcTotal(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Totals are worked out on the server from param; nothing is summed on the client.
			Invoke<IHashObject>("CalcTotal", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}



		/// <summary>
		/// 获取商品序列号
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public void GetSerial(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Only an asynchronous form exists, so the serial data is available only inside
			// onSuccess.
			Invoke<IHashObject>("GetSerial", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}

		/// <summary>
		/// 检测帐户是否有批发核算权限
		/// 有则返回 true 
		/// 否则返回 false
		/// </summary>
		/// <param name="onSuccess"></param>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			// An empty HashObject is sent because the server method takes no arguments; the check
			// relies only on the current account's session.
			Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 检测帐户是否有批发核算权限
		/// 有则返回 true 
		/// 否则返回 false
		/// </summary>
		public bool IfValidateAccount() {
			// Waiting form of the same check, sending the same empty argument set.
			return Invoke<bool>("IfValidateAccount", new HashObject());
		}
	}
}
