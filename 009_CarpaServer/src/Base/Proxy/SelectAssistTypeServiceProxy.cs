/*
 * Holds two proxies: SelectAssistTypeServiceProxy only binds its service path, while
 * ColorServiceProxy wraps ColorService calls for a path lookup, a delete, saving an order, a
 * refresh and a branch check, each reporting through a success handler.
 */
namespace CarpaServer.Base.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class SelectAssistTypeServiceProxy : PageServiceProxy { 
		public SelectAssistTypeServiceProxy():
				base("CarpaServer/CarpaServer.Base.SelectAssistTypeService.ajax") {
		}
	}

	/// <summary>
	/// Declared in this file but bound to its own ColorService .ajax path, independent of the class
	/// above.
	/// </summary>
	public class ColorServiceProxy : PageServiceProxy { 
		public ColorServiceProxy():
				base("CarpaServer/CarpaServer.Base.ColorService.ajax") {
		}

		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("FzGetPath", new HashObject(new string[] { "mode", "typeid" }, new object[] { mode, typeid }), onSuccess);
		}

		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("Delete", new HashObject(new string[] { "obj", "pagerId" }, new object[] { obj, pagerId }), onSuccess);
		}

		/// <summary>
		/// The list and the mode string are sent as two separate named values.
		/// </summary>
		public void SaveOrder(IList data, string mode, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("SaveOrder", new HashObject(new string[] { "data", "mode" }, new object[] { data, mode }), onSuccess);
		}

		/// <summary>
		/// This uses the untyped handler, so the success callback gets no typed result.
		/// </summary>
		public void UpdateBaseInfo(WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("UpdateBaseInfo", new HashObject(), onSuccess);
		}

		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("BranchType", new HashObject(new string[] { "BaseType", "typeid" }, new object[] { BaseType, typeid }), onSuccess);
		}
	}
}
