/*
 * Proxy derived from GoodsBillServiceProxy for the BuyGoodsExchangeBill service. It adds an
 * IfValidateAccount query in callback and direct forms, and a callback loader for an earlier buy
 * bill.
 */
namespace CarpaServer.Vch.Proxy {
  public class BuyGoodsExchangeBillServiceProxy : GoodsBillServiceProxy {
    public BuyGoodsExchangeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyGoodsExchangeBillService.ajax") {}
    		public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
			base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		public bool IfValidateAccount(){
			return base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
		}
		public void LoadOldBuyBill(string oldBillnumberid, int billType, string ktypeid, string ids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
      // The four values follow the key array in the same order, so oldBillnumberid, billType,
      // ktypeid and ids must stay aligned with their keys.
      base.Invoke<Carpa.Collections.IHashObject>("LoadOldBuyBill", new Carpa.Collections.HashObject(new []{"oldBillnumberid", "billType", "ktypeid", "ids"}, oldBillnumberid, billType, ktypeid, ids), onSuccess, null);

    }
  }
}
