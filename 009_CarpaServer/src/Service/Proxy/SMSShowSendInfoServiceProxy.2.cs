/*
 * Client proxy whose GetRes sends the pars hash as one nested value under the key "pars" and
 * passes the list reply to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
	public class SMSShowSendInfoServiceProxy : PageServiceProxy {

		public SMSShowSendInfoServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSShowSendInfoService.ajax") {
		}

		public void GetRes(IHashObject pars, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetRes", new HashObject(new string[] { "pars" }, pars), onSuccess, null);
		}

	}

}
