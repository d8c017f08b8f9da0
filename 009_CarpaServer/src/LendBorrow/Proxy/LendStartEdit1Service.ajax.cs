/*
 * A client proxy for LendStartEdit1Service. Each method packs its arguments into a HashObject
 * keyed by parameter name and calls Invoke with the server method's name as a string. Add,
 * GetItemInfo and NqtyRate exist only as asynchronous calls. ItemProduct, GoodsNumProduct and
 * Account also have blocking overloads that return the bool directly. The methods share no
 * client-side state and need no particular call order.
 */
namespace CarpaServer.LendBorrow.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class LendStartEdit1ServiceProxy : PageServiceProxy {
		
		public LendStartEdit1ServiceProxy() : 
				base("CarpaServer/CarpaServer.LendBorrow.LendStartEdit1Service.ajax") {
		}
				
		/// <summary>
		/// Sends the whole bdata hash under a single key and hands the returned hash object to
		/// onSuccess. No failure handler is supplied.
		/// </summary>
		public void Add(IHashObject bdata, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("Add", new HashObject(new string[] {"bdata"}, new object[] {bdata}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		public void GetItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetItemInfo", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}

		/// <summary>
		/// The asynchronous and blocking forms send the same name and arguments, so the server
		/// method name must be kept identical in both overloads.
		/// </summary>
		public void ItemProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("ItemProduct", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public bool ItemProduct(string ptypeid) {
			return this.Invoke<bool>("ItemProduct", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}));
		}

		public void GoodsNumProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("GoodsNumProduct", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public bool GoodsNumProduct(string ptypeid) {
			return this.Invoke<bool>("GoodsNumProduct", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}));
		}

		/// <summary>
		/// Unlike its neighbours, this call is keyed by ktypeid rather than ptypeid.
		/// </summary>
		public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Account", new HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
		
		public bool Account(string ktypeid) {
			return this.Invoke<bool>("Account", new HashObject(new string[] {"ktypeid"}, new object[] {ktypeid}));
		}

		/// <summary>
		/// The decimal result reaches only the callback, because this call has no blocking
		/// overload.
		/// </summary>
		public void NqtyRate(string ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess) {
			this.Invoke<decimal>("NqtyRate", new HashObject(new string[] {"ptypeid"}, new object[] {ptypeid}), onSuccess, ((WebServiceFailedEventHandler)(null)));
		}
	}
}
