/*
 * Client-side proxy that passes one string to the remote GetSingleOne operation and gets an
 * IHashObject back, either through a success callback or as a direct return value.
 */
using Carpa.Collections;
using CarpaServer.Proxy;

namespace CarpaServer.Base.Proxy {
	/// <summary>
	/// 商品选择 PtypeSelectorByCustomService WEB服务代理
	/// </summary>
	public class PtypeSelectorByCustomServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// The path string names the server service by its namespace and class, followed by .ajax.
		/// </summary>
		public PtypeSelectorByCustomServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeSelectorByCustomService.ajax") {
		}
		
		/// <summary>
		/// 扫码枪直接带出信息
		/// </summary>
		/// <param name="str"></param>
		/// <param name="onSuccess"></param>
		public void GetSingleOne(string str, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The result goes to onSuccess instead of being returned, and the last argument is
			// left null.
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetSingleOne", new Carpa.Collections.HashObject(new string[]{"str"}, new object[]{str}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 扫码枪直接带出信息
		/// </summary>
		/// <param name="str"></param>
		public Carpa.Collections.IHashObject GetSingleOne(string str) {
			// Blocking form with the same operation and key; the IHashObject comes back to the
			// caller.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetSingleOne", new Carpa.Collections.HashObject(new string[]{"str"}, new object[]{str})
			);
		}
	}
}
