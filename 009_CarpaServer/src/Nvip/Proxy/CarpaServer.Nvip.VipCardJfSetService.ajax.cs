/*
 * Wraps two remote calls of VipCardJfSetService. Each call puts its arguments into a HashObject
 * under fixed keys and gives it, with the method name and the caller's handler, to the inherited
 * Invoke; results arrive only through that handler.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	public class VipCardJfSetServiceProxy : PageServiceProxy {
		public VipCardJfSetServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardJfSetService.ajax") { }

		/// <summary>
		/// All seven values are strings and are sent as given, with no check or conversion, so null
		/// or empty ones reach the service unchanged.
		/// </summary>
		public void DealJfSet(
			string ntype
			, string nid
			, string title
			, string total
			, string jf
			, string comment
			, string tvalue
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"DealJfSet"
				, new HashObject(
					new string[] {"ntype", "nid", "title", "total", "jf", "comment", "tvalue"}
					, new object[] {ntype, nid, title, total, jf, comment, tvalue})
				, onSuccess
				, null);
		}
		
		public void CountJf(
			WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// An empty HashObject is sent, so CountJf carries no arguments.
			this.Invoke<System.Int32>(
				"CountJf"
				, new HashObject()
				, onSuccess
				, null);
		}
	}
}
