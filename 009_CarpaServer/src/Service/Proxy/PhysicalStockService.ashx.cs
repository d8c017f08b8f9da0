/*
 * Client-side wrapper that forwards each call to the remote service at the path fixed in the
 * constructor. Each call wraps its arguments in a HashObject keyed by literal names. Most
 * operations come in two forms that share one remote method name. One is a void form that passes
 * an onSuccess handler and null to Invoke. The other returns Invoke's typed result directly.
 * GetSerial has only the handler form.
 */
using System.Collections.Generic;
using Carpa.Net;

using Carpa.Collections;
using System.Collections;
namespace CarpaServer.Service.Proxy {
  public class PhysicalStockServiceProxy : PageServiceProxy {
    /// <summary>
    /// The service path is set once here, so every call in this class goes to this same endpoint.
    /// </summary>
    public PhysicalStockServiceProxy() : base("CarpaServer/CarpaServer.Service.PhysicalStockService.ajax") { }
    public void GetSerial(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // The key "obj" is a literal, so renaming the C# parameter does not change what is sent.
      Invoke<IHashObject>("GetSerial", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
    }

    public void GetStypeid(string ktypeid, WebServiceSucceedEventHandler<string> onSuccess) {
      Invoke<string>("GetStypeid", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
    }

    public string GetStypeid(string ktypeid) {
      return Invoke<string>("GetStypeid", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
    }

    /// <summary>
    /// IList is non-generic, so callers must cast each element of the result themselves.
    /// </summary>
    public void GetIfSerial(string typeid, WebServiceSucceedEventHandler<IList> onSuccess) {
      Invoke<IList>("GetIfSerial", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
    }

    public IList GetIfSerial(string typeid) {
      return Invoke<IList>("GetIfSerial", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
    }

    public void UpdateData(string ktypeid, WebServiceSucceedEventHandler<int> onSuccess) {
      Invoke<int>("UpdateData", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
    }

    public int UpdateData(string ktypeid) {
      return Invoke<int>("UpdateData", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
    }

    /// <summary>
    /// The key here is spelled "typeId", with a capital I, unlike the "typeid" key used by
    /// GetIfSerial and GetItemGoodsNumber.
    /// </summary>
    public void GetIsItemId(string typeId, WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("GetIsItemId", new HashObject(new string[] { "typeId" }, new object[] { typeId }), onSuccess, null);
    }

    public bool GetIsItemId(string typeId) {
      return Invoke<bool>("GetIsItemId", new HashObject(new string[] { "typeId" }, new object[] { typeId }));
    }

    public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("Account", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
    }

    public bool Account(string ktypeid) {
      return Invoke<bool>("Account", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
    }

    public void GetItemGoodsNumber(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      Invoke<IHashObject>("GetItemGoodsNumber", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
    }

    public IHashObject GetItemGoodsNumber(string typeid) {
      return Invoke<IHashObject>("GetItemGoodsNumber", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
    }
  }
}
