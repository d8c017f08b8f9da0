/*
 * Client proxy for the BillAuditingTemplateCopyService endpoint. It loads a data list for an
 * stypeid, checks an atypeid and runs a template copy, each by passing named arguments to Invoke.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.Account.Proxy {
	public class BillAuditingTemplateCopyServiceProxy : PageServiceProxy {
		public BillAuditingTemplateCopyServiceProxy() : base("CarpaServer/CarpaServer.Account.BillAuditingTemplateCopyService.ajax") { }
		public void getDataSource(string stypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList >("getDataSource", new HashObject(new string[] {"stypeid"}, stypeid), onSuccess);
		}
		public void checkAtypeid(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("checkAtypeid", new HashObject(new string[] {"obj"}, obj), onSuccess);
		}
		/// <summary>
		/// Blocking overload of checkAtypeid: it returns the string result directly instead of
		/// passing it to a callback, and uses the same method name and argument key.
		/// </summary>
		public string checkAtypeid(IHashObject obj) {
			return this.Invoke<string>("checkAtypeid", new HashObject(new string[] {"obj"}, obj));
		}
		public void doCopyTemplate(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("doCopyTemplate", new HashObject(new string[] {"obj"}, obj), onSuccess);
		}
	}
}
