/*
 * Proxy derived from GoodsBillServiceProxy with the same two calls and keys as
 * RepairGetBackBillServiceProxy, bound to the RepairGoToBill service path.
 * LoadReceiveReGetBillCode passes the bill hash under 'bill'; IfValidateAccount sends an empty
 * argument set.
 */
namespace CarpaServer.Vch.Proxy {
  public class RepairGoToBillServiceProxy : GoodsBillServiceProxy {
    public RepairGoToBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairGoToBillService.ajax") {}
  public void LoadReceiveReGetBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("LoadReceiveReGetBillCode", new Carpa.Collections.HashObject(new []{"bill"}, bill), onSuccess, null);
  }
  public Carpa.Collections.IHashObject LoadReceiveReGetBillCode(Carpa.Collections.IHashObject bill){
    return base.Invoke<Carpa.Collections.IHashObject>("LoadReceiveReGetBillCode", new Carpa.Collections.HashObject(new []{"bill"}, bill));
  }
  /// <summary>
  /// The bool result reaches onSuccess; the next overload returns it directly.
  /// </summary>
  public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
    base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
  }
  public bool IfValidateAccount(){
    return base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
  }
  }
}
