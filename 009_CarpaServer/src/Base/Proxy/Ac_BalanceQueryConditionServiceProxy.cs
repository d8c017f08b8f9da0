/*
 * Proxy for the Ac_BalanceQueryConditionService endpoint offering two calls, GetFyearOrFperiod and
 * IsSelfVerify, each in a handler-based form and a blocking form that returns its result.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class Ac_BalanceQueryConditionServiceProxy : Carpa.Net.PageServiceProxy
    {
		public Ac_BalanceQueryConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_BalanceQueryConditionService.ajax") { }
		
        /// <summary>
        /// par is sent whole as one nested IHashObject under the key "par" rather than being spread
        /// into separate arguments.
        /// </summary>
        public void GetFyearOrFperiod(IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("GetFyearOrFperiod",new HashObject( new string[]{ "par" }, new object[]{ par }), onSuccess, null);
		}
    
		public IHashObject GetFyearOrFperiod(IHashObject par){
				return this.Invoke<IHashObject>("GetFyearOrFperiod",new HashObject( new string[]{ "par" }, new object[]{ par }));
		}
		

        public void IsSelfVerify(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("IsSelfVerify",new HashObject( new string[]{ "stypeid" }, new object[]{ stypeid }), onSuccess, null);
		}
    
		/// <summary>
		/// Blocking form: it waits on Invoke and returns the bool itself, so the caller gets the
		/// answer without a callback.
		/// </summary>
		public bool IsSelfVerify(string stypeid){
				return this.Invoke<bool>("IsSelfVerify",new HashObject( new string[]{ "stypeid" }, new object[]{ stypeid }));
		}
    }
}
