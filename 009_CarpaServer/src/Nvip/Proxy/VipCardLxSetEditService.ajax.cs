using Carpa.Net;
using Carpa.Collections;




namespace CarpaServer.Nvip.Proxy {
	public class VipCardLxSetEditServiceProxy : PageServiceProxy {

		public VipCardLxSetEditServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardLxSetEditService.ajax") {
		}

		/// <summary>
		/// 处理会员申请类型规则设置
		/// </summary>
		/// <param name="data"></param>
		/// <returns>0 成功, 负数为失败的原因</returns>
		public void DealLxSet(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			// The server's names for the card type's fields (VipCardLxSetDataSourceHelper shows discounttype as yh, ifJF as jf;
			// the list deletes a type by its vipcardtypeid as nid); the result arrives only through onSuccess.
			Invoke<int>("DealLxSet", new HashObject(new string[] { "ntype", "lx", "yh", "jf", "comment", "nid" }, new object[] { data["ntype"], data["typename"], data["discounttype"], data["ifjf"], data["comment"], data["vipcardtypeid"] }), onSuccess, null);
		}

		/// <summary>
		/// 获得锁行备注
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public void GetJFComment(int id, WebServiceSucceedEventHandler<string> onSuccess) {
			// The int id is boxed into the HashObject; there is no blocking overload, so the
			// comment text is only available in the callback.
			Invoke<string>("GetJFComment", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
		}

		/// <summary>
		/// 会员积分下限
		/// </summary>
		/// <param name="index">当前退回积分</param>
		/// <returns></returns>
		public void GetIfLower(int index, WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("GetIfLower", new HashObject(new string[] { "index" }, new object[] { index }), onSuccess, null);
		}

		/// <summary>
		/// 会员积分下限
		/// </summary>
		/// <param name="index">当前退回积分</param>
		/// <returns></returns>
		public bool GetIfLower(int index) {
			// Waiting overload of GetIfLower; it sends the same "index" key as the callback
			// version, so both must change together.
			return Invoke<bool>("GetIfLower", new HashObject(new string[] { "index" }, new object[] { index }));
		}

		/// <summary>
		/// 判断该会员现有积分是否足够兑换相应积分
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cent"></param>
		/// <returns></returns>
		public void IFAppropriate(int index, string cent, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Both values are sent by name; cent is passed as a string, not a number, so any
			// parsing of it happens on the server.
			Invoke<bool>("IFAppropriate", new HashObject(new string[] { "index", "cent" }, new object[] { index, cent }), onSuccess, null);
		}

		/// <summary>
		/// 判断该会员现有积分是否足够兑换相应积分
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cent"></param>
		/// <returns></returns>
		public bool IFAppropriate(int index, string cent) {
			// Waiting form of IFAppropriate, returning the server's bool directly instead of
			// through a callback.
			return Invoke<bool>("IFAppropriate", new HashObject(new string[] { "index", "cent" }, new object[] { index, cent }));
		}
	}
}
