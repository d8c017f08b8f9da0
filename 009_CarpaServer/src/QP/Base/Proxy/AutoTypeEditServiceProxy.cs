/*
 * Client-side proxy for the auto-type edit service. Each method wraps its map under the key "obj"
 * and calls base.Invoke with a remote method name. ExistsFullName has both a callback form and a
 * returning form; Add and Save are callback-only and report a bool.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
	public class AutoTypeEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public AutoTypeEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.AutoTypeEditService.ajax")
		{
		}
		/// <summary>
		/// Callback form: the string result goes to onSuccess, and this method returns nothing
		/// itself.
		/// </summary>
		public void ExistsFullName(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		/// <summary>
		/// Returning form of the same call: it passes no handler and returns Invoke's string
		/// directly.
		/// </summary>
		public string ExistsFullName(Carpa.Collections.IHashObject obj) {
		return base.Invoke<string>("ExistsFullName", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}));}
		/// <summary>
		/// Add and Save send the same single "obj" key and differ only in the remote method name.
		/// </summary>
		public void Add(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("Add", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
		public void Save(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
		base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[] {"obj"},new object[] {obj}), onSuccess, null);}
	}
}
