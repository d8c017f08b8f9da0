/*
 * A client proxy for TEBankStatementEditService with one asynchronous call, doEdit, which sends a
 * data hash and delivers an int to onSuccess. The lowercase name is passed verbatim as the server
 * method name.
 */
namespace CarpaServer.Teller.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class TEBankStatementEditServiceProxy : PageServiceProxy {
		
		public TEBankStatementEditServiceProxy() : 
				base("CarpaServer/CarpaServer.Teller.TEBankStatementEditService.ajax") {
		}
				
		public void doEdit(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("doEdit", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
	}
}
