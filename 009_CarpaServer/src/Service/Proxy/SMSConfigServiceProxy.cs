/*
 * Proxy for the SMSConfig page service, forwarding lookups and a save through the inherited Invoke
 * with arguments keyed by the strings shown. GetSMSCompanyConfig and GetSMSUserInfo exist only in
 * the onSuccess-handler form. GetSMSRecharge and SaveSMSConfig also have a form without a handler,
 * which returns the string result or, for the save, nothing.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class SMSConfigServiceProxy : Carpa.Net.PageServiceProxy {
		public SMSConfigServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSConfigService.ajax") { }
		public void GetSMSCompanyConfig(System.String phone,System.String password,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// phone and password are placed in the parameter object exactly as given; the proxy
			// performs no checking or transformation on either.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "phone","password" }, new object[] { phone,password });
			Invoke<System.String>("GetSMSCompanyConfig", data, onSuccess, null);
		}
		public void GetSMSRecharge(System.String apikey,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "apikey" }, new object[] { apikey });
			Invoke<System.String>("GetSMSRecharge", data, onSuccess, null);
		}
		public System.String GetSMSRecharge(System.String apikey) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "apikey" }, new object[] { apikey });
			return Invoke<System.String>("GetSMSRecharge", data);
		}
		public void GetSMSUserInfo(System.String apikey,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "apikey" }, new object[] { apikey });
			Invoke<Carpa.Collections.IHashObject>("GetSMSUserInfo", data, onSuccess, null);
		}
		public void SaveSMSConfig(System.String SMSUserCode,System.String SMSUserPassword,System.String SMSCompany,System.String SMSCompanyname,System.String apikey,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Five keys pair with five values by position, and each key is sent as spelled, so
			// "SMSCompany" and "SMSCompanyname" stay two separate entries.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "SMSUserCode","SMSUserPassword","SMSCompany","SMSCompanyname","apikey" }, new object[] { SMSUserCode,SMSUserPassword,SMSCompany,SMSCompanyname,apikey });
			Invoke("SaveSMSConfig", data, onSuccess, null);
		}
		public void SaveSMSConfig(System.String SMSUserCode,System.String SMSUserPassword,System.String SMSCompany,System.String SMSCompanyname,System.String apikey) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "SMSUserCode","SMSUserPassword","SMSCompany","SMSCompanyname","apikey" }, new object[] { SMSUserCode,SMSUserPassword,SMSCompany,SMSCompanyname,apikey });
			Invoke("SaveSMSConfig", data);
		}
	}
}
