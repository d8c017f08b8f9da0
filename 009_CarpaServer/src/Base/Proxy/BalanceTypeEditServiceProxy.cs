/*
 * Proxy for the BalanceTypeEditService endpoint with one handler-only Save call that sends data
 * under the key "data" and reports a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class BalanceTypeEditServiceProxy : Carpa.Net.PageServiceProxy
    {
		public BalanceTypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.BalanceTypeEditService.ajax") { }
		
        public void Save(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Save",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    }
}
