/*
 * Extends GoodsBillServiceProxy with this class's service path and adds calls to the same remote
 * service. Each call packs its arguments into a HashObject keyed by literal names. Most calls have
 * a handler form, which passes onSuccess and null to Invoke, and a form that returns the typed
 * result. LoadOrderBill, getLoadedData and GetKtypeInfo have only the handler form.
 */
using System.Collections.Generic;
using Carpa.Net;

using Carpa.Collections;
using CarpaServer.Vch.Proxy;
namespace CarpaServer.Vch.Proxy {
  public class AppraisalInStockBillServiceProxy : GoodsBillServiceProxy {
    public AppraisalInStockBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.AppraisalInStockBillService.ajax") { }
    /// <summary>
    /// Sends an empty HashObject because this remote call takes no arguments.
    /// </summary>
    public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
    }

    public bool IfValidateAccount() {
      return Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
    }

    public void LoadOrderBill(System.Collections.IList data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("LoadOrderBill", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
    }

    /// <summary>
    /// The whole bill object is sent under the single key "bill", and the call's result is typed as
    /// an IHashObject.
    /// </summary>
    public void BuyLoadOrderReGetBillCode(Carpa.Collections.IHashObject bill, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
      Invoke<Carpa.Collections.IHashObject>("BuyLoadOrderReGetBillCode", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess, null);
    }

    public Carpa.Collections.IHashObject BuyLoadOrderReGetBillCode(Carpa.Collections.IHashObject bill) {
      return Invoke<Carpa.Collections.IHashObject>("BuyLoadOrderReGetBillCode", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }));
    }

    /// <summary>
    /// orderids is passed as one string rather than a list, and the result is typed as a
    /// non-generic IList.
    /// </summary>
    public void GetOrderBillExistsId(string orderids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("GetOrderBillExistsId", new Carpa.Collections.HashObject(new string[] { "orderids" }, new object[] { orderids }), onSuccess, null);
    }

    public System.Collections.IList GetOrderBillExistsId(string orderids) {
      return Invoke<System.Collections.IList>("GetOrderBillExistsId", new Carpa.Collections.HashObject(new string[] { "orderids" }, new object[] { orderids }));
    }

    /// <summary>
    /// The result is typed as decimal, and param is nested whole under the key "param".
    /// </summary>
    public void GetBtypeArAp(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess) {
      Invoke<decimal>("GetBtypeArAp", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
    }

    public decimal GetBtypeArAp(Carpa.Collections.IHashObject param) {
      return Invoke<decimal>("GetBtypeArAp", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
    }

    /// <summary>
    /// Uses the untyped Invoke and handler, so no result type is declared; the lowercase first
    /// letter is part of the remote name that is sent.
    /// </summary>
    public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
      Invoke("getLoadedData", new Carpa.Collections.HashObject(), onSuccess, null);
    }

    public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<string> onSuccess) {
      Invoke<string>("GetBaseFullName", new Carpa.Collections.HashObject(new string[] { "dbName", "etypeid" }, new object[] { dbName, etypeid }), onSuccess, null);
    }

    public string GetBaseFullName(string dbName, string etypeid) {
      return Invoke<string>("GetBaseFullName", new Carpa.Collections.HashObject(new string[] { "dbName", "etypeid" }, new object[] { dbName, etypeid }));
    }

    /// <summary>
    /// billtype is boxed as an int in the object array alongside the two strings; the keys pair by
    /// position as typeid, billtype, contrlName.
    /// </summary>
    public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
      Invoke<Carpa.Collections.IHashObject>("GetKtypeInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "billtype", "contrlName" }, new object[] { typeid, billtype, contrlName }), onSuccess, null);
    }
  }
}
