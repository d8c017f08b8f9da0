/*
 * Proxy for IniGoodsService offering a path lookup, a save of one goods record together with a
 * detail list, and an IniOver call keyed by ktypeid that reports an int.
 */
namespace CarpaServer.Ini.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class IniGoodsServiceProxy : PageServiceProxy { 
		public IniGoodsServiceProxy():
				base("CarpaServer/CarpaServer.Ini.IniGoodsService.ajax") {
		}

		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess) {
			base.Invoke<string>("FzGetPath", new HashObject(new string[] { "mode", "typeid" }, new object[] { mode, typeid }), onSuccess);
		}

		/// <summary>
		/// price, total and qty are decimals boxed into the value array; each of the six keys pairs
		/// with the value at the same index.
		/// </summary>
		public void Save(string ptypeid, string ktypeid, decimal price, decimal total, decimal qty, IList list, WebServiceSucceedEventHandler<bool> onSuccess) {
			base.Invoke<bool>("Save", new HashObject(new string[] { "ptypeid", "ktypeid", "price", "total", "qty", "list" }, new object[] { ptypeid, ktypeid, price, total, qty, list }), onSuccess);
		}

		public void IniOver(string ktypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("IniOver", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess);
		}
	}
}
