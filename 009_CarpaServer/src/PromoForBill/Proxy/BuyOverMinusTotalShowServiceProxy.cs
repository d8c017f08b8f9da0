/*
 * Exposes GetRuleData in two forms that both send the caller's param under the key "param". One
 * passes the hash-object reply to onSuccess, and the other returns it.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PromoForBill.Proxy
{
    public class BuyOverMinusTotalShowServiceProxy:PageServiceProxy
    {
    	public BuyOverMinusTotalShowServiceProxy() : base("CarpaServer/CarpaServer.PromoForBill.BuyOverMinusTotalShowService.ajax") {}
		
		public void GetRuleData(Carpa.Collections.IHashObject param,
			Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Invoke<Carpa.Collections.IHashObject>("GetRuleData",
				new Carpa.Collections.HashObject(new string[]{"param"},new object[]{param}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returns Invoke's hash object straight to the caller instead of using a callback.
		/// </summary>
		public Carpa.Collections.IHashObject GetRuleData(Carpa.Collections.IHashObject param) {
			return Invoke<Carpa.Collections.IHashObject>("GetRuleData",
				new Carpa.Collections.HashObject(new string[]{"param"},new object[]{param}));
		}
        
    }
}
