/*
 * A client proxy for SMSEditTemplateService with SaveSMSTemplate and UpdateSMSTemplate. Both are
 * asynchronous only, both send one data hash, and both deliver a string result to the callback.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class SMSEditTemplateServiceProxy : PageServiceProxy {
		
		public SMSEditTemplateServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.SMSEditTemplateService.ajax") {
		}
				
		public void SaveSMSTemplate(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("SaveSMSTemplate", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		/// <summary>
		/// This has the same shape as SaveSMSTemplate and differs only in the server method name,
		/// so the two name strings must not be swapped.
		/// </summary>
		public void UpdateSMSTemplate(IHashObject data, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("UpdateSMSTemplate", new HashObject(new string[] {"data"}, new object[] {data}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
	}
}
