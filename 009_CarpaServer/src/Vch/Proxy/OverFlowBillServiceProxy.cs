/*
 * Proxy derived from GoodsBillServiceProxy for the OverFlowBill service that adds price calls.
 * LoadPrice sends one hash under 'data', LoadListPrice sends a list under 'list', and
 * RefreshPriceTotal sends a list together with a refreshAll flag. Each comes in a callback form
 * and a direct-return form that use the same key names.
 */
using System.Collections;
using System.Collections.Generic;
namespace CarpaServer.Vch.Proxy {
  public class OverFlowBillServiceProxy : GoodsBillServiceProxy {
    public OverFlowBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.OverFlowBillService.ajax") {}
  public void LoadPrice(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("LoadPrice", new Carpa.Collections.HashObject(new []{"data"}, data), onSuccess, null);
  }
  public Carpa.Collections.IHashObject LoadPrice(Carpa.Collections.IHashObject data){
    return base.Invoke<Carpa.Collections.IHashObject>("LoadPrice", new Carpa.Collections.HashObject(new []{"data"}, data));
  }
  /// <summary>
  /// Takes and returns an IList rather than a single hash.
  /// </summary>
  public void LoadListPrice(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
    base.Invoke<System.Collections.IList>("LoadListPrice", new Carpa.Collections.HashObject(new []{"list"}, list), onSuccess, null);
  }
  public System.Collections.IList LoadListPrice(System.Collections.IList list){
    return base.Invoke<System.Collections.IList>("LoadListPrice", new Carpa.Collections.HashObject(new []{"list"}, list));
  }
  /// <summary>
  /// datas and refreshAll are matched to their keys by position. Here the list result reaches
  /// onSuccess; the overload below returns it directly.
  /// </summary>
  public void RefreshPriceTotal(System.Collections.IList datas, bool refreshAll, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
    base.Invoke<System.Collections.IList>("RefreshPriceTotal", new Carpa.Collections.HashObject(new []{"datas", "refreshAll"}, datas, refreshAll), onSuccess, null);
  }
  public System.Collections.IList RefreshPriceTotal(System.Collections.IList datas, bool refreshAll){
    return base.Invoke<System.Collections.IList>("RefreshPriceTotal", new Carpa.Collections.HashObject(new []{"datas", "refreshAll"}, datas, refreshAll));
  }
  }
}
