/*
 * Client proxy for the SmsBtypeBatchSend service. getBtypelistForSms has both a callback form and
 * a direct-return form, while doSendSms exists only as a callback call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.TorlenorSms.Proxy {
	public class SmsBtypeBatchSendServiceProxy : PageServiceProxy {

		public SmsBtypeBatchSendServiceProxy() : base("CarpaServer/CarpaServer.TorlenorSms.SmsBtypeBatchSendService.ajax") {
		}

		/// <summary>
		/// phonelist is sent as one string, not a list, together with content, and the string reply
		/// arrives through onSuccess.
		/// </summary>
		public void doSendSms(String phonelist, String content, WebServiceSucceedEventHandler<String> onSuccess) {
			this.Invoke<String>("doSendSms", new HashObject(new string[] { "phonelist", "content" }, phonelist, content), onSuccess, null);
		}

		public void getBtypelistForSms(String typeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("getBtypelistForSms", new HashObject(new string[] { "typeid" }, typeid), onSuccess, null);
		}

		public IList getBtypelistForSms(String typeid) {
			return this.Invoke<IList>("getBtypelistForSms", new HashObject(new string[] { "typeid" }, typeid));
		}

	}

}
