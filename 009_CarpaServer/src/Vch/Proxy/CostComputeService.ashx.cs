/*
 * Proxy with two calls to a fixed remote service. Each is typed to an IHashObject result and takes
 * only an onSuccess handler.
 */
using Carpa.Net;

using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
  public class CostComputeServiceProxy : PageServiceProxy {
    public CostComputeServiceProxy() : base("CarpaServer/CarpaServer.Vch.CostComputeService.ajax") { }

    public void LoadPeriodNew(string stypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
      Invoke<Carpa.Collections.IHashObject>("LoadPeriodNew", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
    }
    /// <summary>
    /// sObj is nested whole under the key "sObj"; there is no overload that returns the result.
    /// </summary>
    public void HandleCostAccounting(Carpa.Collections.IHashObject sObj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
      Invoke<Carpa.Collections.IHashObject>("HandleCostAccounting", new Carpa.Collections.HashObject(new string[] { "sObj" }, new object[] { sObj }), onSuccess, null);
    }
  }
}
