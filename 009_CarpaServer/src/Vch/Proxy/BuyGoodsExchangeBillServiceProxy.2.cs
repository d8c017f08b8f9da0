/*
 * Exchange-bill proxy built on GoodsBillServiceProxy, whose constructor receives this service's
 * path. It adds an account-validation flag in callback and blocking forms, and a callback-only
 * LoadOldBuyBill.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Vch.BuyGoodsExchangeBillService.ajax
    /// </summary>
    public class BuyGoodsExchangeBillServiceProxy : GoodsBillServiceProxy {
        public BuyGoodsExchangeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyGoodsExchangeBillService.ajax") { }
        
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IfValidateAccount", new HashObject() , onSuccess, null);
		}
		public bool IfValidateAccount() {
			return this.Invoke<bool>("IfValidateAccount", new HashObject());
		}
		
		/// <summary>
        /// 加载原始单据的料号明细
        /// </summary>
		public void LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// billType is sent as an int and ids as one string, alongside the original bill id and
			// ktypeid. The IHashObject reply arrives only through onSuccess.
			this.Invoke<IHashObject>("LoadOldBuyBill", new HashObject(new []{"oldBillnumberid", "billType", "ktypeid", "ids"},new object[]{oldBillnumberid, billType, ktypeid, ids}) , onSuccess, null);
		}
    }
}
