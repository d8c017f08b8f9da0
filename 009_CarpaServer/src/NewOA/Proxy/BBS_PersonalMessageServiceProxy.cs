/*
 * Wraps two delete calls on one fixed service path. Each call packs its single argument into a
 * one-key HashObject and reports back to a callback that gets no result.
 */
namespace CarpaServer.NewOA.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class BBS_PersonalMessageServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BBS_PersonalMessageServiceProxy() : 
				base("CarpaServer/CarpaServer.NewOA.BBS_PersonalMessageService.ajax") {
		}
		
		public void DachDel(string checkBox, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("DachDel", new HashObject(new string[] {
							"checkBox"}, 
					new object[] {
							checkBox}), onSuccess, null);
		}
		
		/// <summary>
		/// The int id goes into an object array, so it is sent under the key "id" as a boxed value.
		/// </summary>
		public void Del(int id, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("Del", new HashObject(new string[] {
							"id"}, 
					new object[] {
							id}), onSuccess, null);
		}
	}
}
