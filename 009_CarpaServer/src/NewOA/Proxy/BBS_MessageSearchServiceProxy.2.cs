/*
 * Client proxy with one call, IniMsgPerson, which sends the message level under the key
 * "szMessageLevel" and reports back to a callback that gets no result.
 */
namespace CarpaServer.NewOA.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class BBS_MessageSearchServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BBS_MessageSearchServiceProxy() : 
				base("CarpaServer/CarpaServer.NewOA.BBS_MessageSearchService.ajax") {
		}
		
		public void IniMsgPerson(string szMessageLevel, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("IniMsgPerson", new HashObject(new string[] {
							"szMessageLevel"}, 
					new object[] {
							szMessageLevel}), onSuccess, null);
		}
	}
}
