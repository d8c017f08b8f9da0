/*
 * Proxy for BillIndexAuditRedWordService. Most operations come as a pair of overloads: one passes
 * the result to an onSuccess handler, and the other returns it directly from Invoke. RedWord and
 * UpdateBillIndexAtidAndCreate have only the handler form. Parameters go into a HashObject whose
 * key array and value array line up by position, so each key pairs with the value at the same
 * index.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
	public class BillIndexAuditRedWordServiceProxy : PageServiceProxy {

		public BillIndexAuditRedWordServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillIndexAuditRedWordService.ajax") { }
	
		public void GetWlBillInfo(int billType, int billnumberID,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Both ints go into the value array in the same order as the keys billType and
			// billnumberID. Reordering only one of the two arrays would send each value under the
			// other's name.
			Invoke<IHashObject>("GetWlBillInfo", new HashObject(new string[] {"billType","billnumberID"}, new object[] {billType,billnumberID}), onSuccess, null);
		}
	
		public IHashObject GetWlBillInfo(int billType, int billnumberID) {
			return Invoke<IHashObject>("GetWlBillInfo", new HashObject(new string[] {"billType","billnumberID"}, new object[] {billType,billnumberID}));
		}
	
		public void RedWord(IHashObject paramObject,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The caller's parameter object is nested under the single key paramObject, rather
			// than having its entries spread into the outer HashObject.
			Invoke<IHashObject>("RedWord", new HashObject(new string[] {"paramObject"}, new object[] {paramObject}), onSuccess, null);
		}
		//获取审核节点
		public void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<string> onSuccess) {
			// Here the bill id and type travel as strings, while GetTipMsg and HasWxAliPayBill
			// send the same keys as ints.
			Invoke<string>("GetCheckeValue", new HashObject(new string[] {"nBillId","billtype"}, new object[] {nBillId,billtype}), onSuccess, null);
		}

		//获取审核节点
		public string GetCheckeValue(string nBillId, string billtype) {
			return Invoke<string>("GetCheckeValue", new HashObject(new string[] {"nBillId","billtype"}, new object[] {nBillId,billtype}));
		}
		//在单据索引上修改对应账户ID	
		public void UpdateBillIndexAtidAndCreate(string billcode, int atid, string etypeid,WebServiceSucceedEventHandler<string> onSuccess) {
			// atid is an int, while billcode and etypeid are strings. All three go into one
			// HashObject in that order.
			Invoke<string>("UpdateBillIndexAtidAndCreate", new HashObject(new string[] {"billcode","atid","etypeid"}, new object[] {billcode,atid,etypeid}), onSuccess, null);
		}
        /// <summary>
        /// 提示相关信息
        /// </summary>
        /// <param name="nBillId"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
		public void GetTipMsg(int nBillId,int billtype,WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetTipMsg", new HashObject(new string[] {"nBillId","billtype"}, new object[] {nBillId,billtype}), onSuccess, null);
		}
        /// <summary>
        /// 提示相关信息
        /// </summary>
        /// <param name="nBillId"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
		public string GetTipMsg(int nBillId,int billtype)
		{
			return Invoke<string>("GetTipMsg", new HashObject(new string[] {"nBillId","billtype"}, new object[] {nBillId,billtype}));
		}
		/// <summary>
		/// 判断是否有微信或者支付宝收款单
		/// </summary>
		/// <param name="nBillId"></param>
		/// <param name="billtype"></param>
		/// <returns></returns>
		public void HasWxAliPayBill(int nBillId, int billtype, WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("HasWxAliPayBill", new HashObject(new string[] {"nBillId", "billtype"}, new object[] {nBillId, billtype}), onSuccess, null);
		}

		/// <summary>
		/// 判断是否有微信或者支付宝收款单
		/// </summary>
		/// <param name="nBillId"></param>
		/// <param name="billtype"></param>
		/// <returns></returns>
		public bool HasWxAliPayBill(int nBillId, int billtype) {
			return Invoke<bool>("HasWxAliPayBill", new HashObject(new string[] {"nBillId", "billtype"}, new object[] {nBillId, billtype}));
		}
		
		/// <summary>
		/// 获取提单出入门条
		/// </summary>
		public void GetStypeInOutCode(int billNumberId, int billtype ,WebServiceSucceedEventHandler<string> onSuccess) {
			// The key here is billNumberId, which differs in case from the billnumberID key used
			// by GetWlBillInfo. Each key string is sent exactly as written.
			Invoke<string>("GetStypeInOutCode", new HashObject(new string[] {"billNumberId","billtype"}, new object[] {billNumberId,billtype}), onSuccess, null);
		}

		/// <summary>
		/// 获取提单出入门条
		/// </summary>
		public string GetStypeInOutCode(int billNumberId, int billtype) {
			return Invoke<string>("GetStypeInOutCode", new HashObject(new string[] {"billNumberId","billtype"}, new object[] {billNumberId,billtype}));
		}
	}
}
