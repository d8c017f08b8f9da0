/*
 * Proxy for the ExchangeDealService endpoint with one handler-only call, CalData, which forwards a
 * single IHashObject under the key "data" and expects a string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class ExchangeDealServiceProxy : Carpa.Net.PageServiceProxy
    {
		public ExchangeDealServiceProxy() : base("CarpaServer/CarpaServer.Account.ExchangeDealService.ajax") { }
		
        public void CalData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("CalData",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    }
}
