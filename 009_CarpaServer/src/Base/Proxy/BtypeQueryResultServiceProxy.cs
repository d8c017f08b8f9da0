/*
 * Wraps calls to one .ajax service address in typed methods. Each method puts its arguments into a
 * HashObject keyed by fixed name strings, then calls the inherited Invoke with the operation name.
 * GetPath, UpdateCache and BtypeBatchRevise also have an overload without a callback, which
 * returns the result, or nothing, directly to the caller.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy {
	public class BtypeQueryResultServiceProxy : PageServiceProxy {
		public BtypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.BtypeQueryResultService.ajax") { }
		/// <summary>
		/// Save's boolean result reaches only onSuccess. The fourth Invoke argument is null here
		/// and in every other callback overload.
		/// </summary>
		public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			// Names and values are matched by position, so the two arrays must keep the same
			// length and order. The string "obj", not the C# parameter name, is the key placed in
			// the HashObject.
			string strServiceName = "Save"; string[] arrParamNames = new string[] { "obj", }; object[] arrParamValues = new object[] { obj };
			Invoke<bool>(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		public void GetPath(string typeId, WebServiceSucceedEventHandler<string> onSuccess) {
			string strServiceName = "GetPath"; string[] arrParamNames = new string[] { "typeId", }; object[] arrParamValues = new object[] { typeId };
			Invoke<string>(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		/// <summary>
		/// Makes the same call as the overload above, but the string result comes back as the
		/// return value instead of through a callback.
		/// </summary>
		public string GetPath(string typeId) {
			string strServiceName = "GetPath"; string[] arrParamNames = new string[] { "typeId", }; object[] arrParamValues = new object[] { typeId };
			return Invoke<string>(strServiceName, new HashObject(arrParamNames, arrParamValues));
		}
		public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
			// For example, Delete(o, "p1", h) builds a HashObject with "obj" mapped to o and
			// "pagerId" mapped to "p1" before invoking "Delete".
			string strServiceName = "Delete"; string[] arrParamNames = new string[] { "obj", "pagerId", }; object[] arrParamValues = new object[] { obj, pagerId };
			Invoke<bool>(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		public void Stop(IHashObject obj, string pagerId, bool stop, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The bool stop is boxed into the object array alongside obj and pagerId, under the
			// key "stop".
			string strServiceName = "Stop"; string[] arrParamNames = new string[] { "obj", "pagerId", "stop", }; object[] arrParamValues = new object[] { obj, pagerId, stop };
			Invoke<bool>(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		public void Start(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
			string strServiceName = "Start"; string[] arrParamNames = new string[] { "obj", "pagerId", }; object[] arrParamValues = new object[] { obj, pagerId };
			Invoke<bool>(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		public void UpdateCache(WebServiceSucceedEventHandler onSuccess) {
			// UpdateCache takes no arguments, so an empty HashObject is passed. Unlike the bool
			// and string calls above, it uses the non-generic handler and the non-generic Invoke.
			Invoke("UpdateCache", new HashObject(), onSuccess, null);
		}
		public void UpdateCache() {
			Invoke("UpdateCache", new HashObject());
		}
		public void BtypeBatchRevise(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
			string strServiceName = "BtypeBatchRevise"; string[] arrParamNames = new string[] { "obj", }; object[] arrParamValues = new object[] { obj };
			Invoke(strServiceName, new HashObject(arrParamNames, arrParamValues), onSuccess, null);
		}
		/// <summary>
		/// Sends the same request as the overload above with no callback and returns nothing.
		/// </summary>
		public void BtypeBatchRevise(IHashObject obj) {
			string strServiceName = "BtypeBatchRevise"; string[] arrParamNames = new string[] { "obj", }; object[] arrParamValues = new object[] { obj };
			Invoke(strServiceName, new HashObject(arrParamNames, arrParamValues));
		}
	}
}
