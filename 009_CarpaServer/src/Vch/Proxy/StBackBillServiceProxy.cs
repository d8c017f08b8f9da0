/*
 * Proxy derived from GoodsBillServiceProxy for the StBackBill service. It adds one callback call
 * that sends four positional values under oldBillnumberid, billType, ktypeid and ids, and receives
 * a hash.
 */
namespace CarpaServer.Vch.Proxy {
  public class StBackBillServiceProxy : GoodsBillServiceProxy {
    public StBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.StBackBillService.ajax") {}
  public void LoadOldGaherBill(string oldBillnumberid, int billType, string ktypeid, string ids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
      base.Invoke<Carpa.Collections.IHashObject>("LoadOldGaherBill", new Carpa.Collections.HashObject(new []{"oldBillnumberid", "billType", "ktypeid", "ids"}, oldBillnumberid, billType, ktypeid, ids), onSuccess, null);

  }
  }
}
