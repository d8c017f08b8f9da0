/*
 * Proxy for the PriceInfo PriceTrackBtypeSelectorService with three callback-only calls. Each
 * packs its string arguments into a HashObject under literal keys and forwards it to the inherited
 * Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy {
  [IgnoreServiceProxy]
  public class PriceTrackBtypeSelectorServiceProxy : PageServiceProxy {
    public PriceTrackBtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.PriceTrackBtypeSelectorService.ajax") { }
    public void CheckStockCount(string strStockList, string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // Both strings are sent under their own names, strStockList first, and the IHashObject reply
      // goes to onSuccess.
      Invoke<IHashObject>("CheckStockCount", ((IHashObject)new HashObject(new string[]{"strStockList", "etypeid"}, new object[]{strStockList, etypeid})), onSuccess, null);
    }
    public void GetPtypeAll(string typeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      // GetPtypeAll and GetEtypeAll send the same "typeid" key and read an IList, so only the
      // operation name separates them.
      Invoke<System.Collections.IList>("GetPtypeAll", ((IHashObject)new HashObject(new string[]{"typeid"}, new object[]{typeid})), onSuccess, null);
    }
    public void GetEtypeAll(string typeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("GetEtypeAll", ((IHashObject)new HashObject(new string[]{"typeid"}, new object[]{typeid})), onSuccess, null);
    }
  }
}
