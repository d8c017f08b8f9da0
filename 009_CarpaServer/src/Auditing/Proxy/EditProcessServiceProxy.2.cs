/*
 * Client proxy for the Auditing EditProcessService endpoint. It offers Save and GetPriceSetName,
 * each in a callback form and a returning form. Every form puts its argument into a HashObject
 * keyed by the literal parameter name and passes that HashObject, with the remote method name, to
 * Invoke.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Auditing.Proxy {
	public class EditProcessServiceProxy : PageServiceProxy {
		public EditProcessServiceProxy() : base("CarpaServer/CarpaServer.Auditing.EditProcessService.ajax") { }
		/// <summary>
		/// Save yields a DateTime. The key string "obj" is what gets sent, so renaming only the C#
		/// parameter changes nothing in the request.
		/// </summary>
		public void Save(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.DateTime> onSuccess) {Invoke<System.DateTime>("Save", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);}
		public System.DateTime Save(Carpa.Collections.IHashObject obj) {return Invoke<System.DateTime>("Save", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));}
		public void GetPriceSetName(int id, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {Invoke<string>("GetPriceSetName", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess);}
		public string GetPriceSetName(int id) {return Invoke<string>("GetPriceSetName", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));}
	}
}
