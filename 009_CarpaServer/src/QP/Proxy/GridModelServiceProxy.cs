/*
 * Abstract base for grid-model proxies. A subclass passes only its service path to the protected
 * constructor, and the calls defined here then use that path. BillQueryBaseInfo and QueryBaseInfo
 * each come in a callback form and a returning form. Save has only the callback form.
 */
namespace CarpaServer.QP.Proxy {
	using Carpa.Collections;
	using System.Collections;
	using Carpa.Net;
	
	public abstract class GridModelServiceProxy : Carpa.Net.PageServiceProxy {
		
		protected GridModelServiceProxy(string servicePath) : 
				base(servicePath) {
		}
		
		public void BillQueryBaseInfo(string dbtype, string queryCode, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("BillQueryBaseInfo", new HashObject(new string[] {
							"dbtype",
							"queryCode"}, 
					new object[] {
							dbtype,
							queryCode}), onSuccess, null);
		}
		
		/// <summary>
		/// Builds the same two-key HashObject as the callback overload, so both forms send
		/// identical arguments.
		/// </summary>
		public IHashObject BillQueryBaseInfo(string dbtype, string queryCode) {
			return this.Invoke<IHashObject>("BillQueryBaseInfo", new HashObject(new string[] {
							"dbtype",
							"queryCode"}, 
					new object[] {
							dbtype,
							queryCode}));
		}
		
		public void QueryBaseInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("QueryBaseInfo", new HashObject(new string[] {
							"param"}, 
					new object[] {
							param}), onSuccess, null);
		}
		
		public IHashObject QueryBaseInfo(IHashObject param) {
			return this.Invoke<IHashObject>("QueryBaseInfo", new HashObject(new string[] {
							"param"}, 
					new object[] {
							param}));
		}
		
		/// <summary>
		/// The callback for Save receives an IList rather than a single IHashObject.
		/// </summary>
		public void Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("Save", new HashObject(new string[] {
							"bill"}, 
					new object[] {
							bill}), onSuccess, null);
		}
	}
}
