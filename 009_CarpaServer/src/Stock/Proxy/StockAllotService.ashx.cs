/*
 * Extends GoodsBillServiceProxy, handing its constructor this class's service path. It adds two
 * calls that send a ktypeid to the remote service.
 */
using System.Collections.Generic;
using Carpa.Net;

using CarpaServer.Vch.Proxy;
namespace CarpaServer.Stock.Proxy {
  public class StockAllotServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
    public StockAllotServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAllotService.ajax") { }
    /// <summary>
    /// Sends the detail list and ktypeid together in one HashObject under two keys; only the
    /// handler form exists.
    /// </summary>
    public void StockInChangeQueryCargoSpace(System.Collections.IList detail, string ktypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("StockInChangeQueryCargoSpace", new Carpa.Collections.HashObject(new string[] { "detail", "ktypeid" }, new object[] { detail, ktypeid }), onSuccess, null);
    }

    public void GetRowInCargoSpace(string ktypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
      Invoke<Carpa.Collections.IHashObject>("GetRowInCargoSpace", new Carpa.Collections.HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
    }

    /// <summary>
    /// Makes the same remote call as the handler overload above, but returns the IHashObject result
    /// directly.
    /// </summary>
    public Carpa.Collections.IHashObject GetRowInCargoSpace(string ktypeid) {
      return Invoke<Carpa.Collections.IHashObject>("GetRowInCargoSpace", new Carpa.Collections.HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
    }
  }
}
