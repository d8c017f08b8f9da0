/*
 * Proxy for the SMSTemplate page service. Both DeleteSMSTemplate overloads call the same remote
 * method name and differ only in whether a "hyyuntemplateid" entry joins "id".
 * doRefreshTemplateInfo sends an empty parameter object.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class SMSTemplateServiceProxy : Carpa.Net.PageServiceProxy {
		public SMSTemplateServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSTemplateService.ajax") { }
		/// <summary>
		/// The delete the template list page sends: the local id only.
		/// </summary>
		public void DeleteSMSTemplate(System.Int32 id,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id });
			Invoke<System.String>("DeleteSMSTemplate", data, onSuccess, null);
		}
		public void DeleteSMSTemplate(System.Int32 id,System.Int32 hyyuntemplateid,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// This overload has the same handler type and method name as the one-argument
			// overload; C# picks this one only when the second Int32 is supplied.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "id","hyyuntemplateid" }, new object[] { id,hyyuntemplateid });
			Invoke<System.String>("DeleteSMSTemplate", data, onSuccess, null);
		}
		public void doRefreshTemplateInfo(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
			Invoke("doRefreshTemplateInfo", data, onSuccess, null);
		}
	}
}
