/*
 * Proxy for a remote service with a grid fetch, a visibility check, a check call and a save. Each
 * is forwarded by name, with its arguments in a HashObject.
 */
using System.Collections.Generic;
using Carpa.Net;

using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
  public class Sys_FPeriodStartSetServiceProxy : PageServiceProxy {
    public Sys_FPeriodStartSetServiceProxy() : base("CarpaServer/CarpaServer.Service.Sys_FPeriodStartSetService.ajax") { }
    /// <summary>
    /// Calls that take no arguments still send an empty HashObject rather than null.
    /// </summary>
    public void GetGridList(WebServiceSucceedEventHandler<IList> onSuccess) {
      Invoke<IList>("GetGridList", new HashObject(), onSuccess, null);
    }
    public IList GetGridList() {
      return Invoke<IList>("GetGridList", new HashObject());
    }

    public void ClearBtnIsVisible(WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("ClearBtnIsVisible", new HashObject(), onSuccess, null);
    }
    public bool ClearBtnIsVisible() {
      return Invoke<bool>("ClearBtnIsVisible", new HashObject());
    }
    /// <summary>
    /// The whole par object is nested under the single key "par", not spread into separate keys.
    /// </summary>
    public void GetCheckResult(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess) {
      Invoke<int>("GetCheckResult", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
    }

    public int GetCheckResult(IHashObject par) {
      return Invoke<int>("GetCheckResult", new HashObject(new string[] { "par" }, new object[] { par }));
    }

    /// <summary>
    /// Save has only the handler form, so its string result cannot be obtained as a return value.
    /// </summary>
    public void Save(IList data, WebServiceSucceedEventHandler<string> onSuccess) {
      Invoke<string>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
    }
  }
}
