/*
 * Proxy derived from GoodsBillServiceProxy for the RepairGetBackBill service. It adds
 * LoadReceiveReGetBillCode and IfValidateAccount, each in a callback form and a direct-return
 * form. LoadReceiveReGetBillCode sends the bill hash under 'bill' and yields a hash;
 * IfValidateAccount sends no arguments and yields a bool.
 */
namespace CarpaServer.Vch.Proxy {
  public class RepairGetBackBillServiceProxy : GoodsBillServiceProxy {
    public RepairGetBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairGetBackBillService.ajax") {}
      public void LoadReceiveReGetBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess){
    base.Invoke<Carpa.Collections.IHashObject>("LoadReceiveReGetBillCode", new Carpa.Collections.HashObject(new []{"bill"}, bill), onSuccess, null);
  }
  /// <summary>
  /// Direct-return form of the call above, using the same 'bill' key.
  /// </summary>
  public Carpa.Collections.IHashObject LoadReceiveReGetBillCode(Carpa.Collections.IHashObject bill){
    return base.Invoke<Carpa.Collections.IHashObject>("LoadReceiveReGetBillCode", new Carpa.Collections.HashObject(new []{"bill"}, bill));
  }
    		public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
			base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		public bool IfValidateAccount(){
			return base.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
		}
  }

}
