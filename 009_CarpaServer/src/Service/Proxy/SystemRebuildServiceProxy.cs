/*
 * Client proxy for the SystemRebuildService endpoint. It saves rebuild data, queries
 * IsWebHostSepre, backs up data and runs a pre-rebuild check for an stypeid. Except for Save, each
 * call has a callback form and a blocking form, and both forms send the same method name and
 * arguments.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
	public class SystemRebuildServiceProxy : PageServiceProxy {
		public SystemRebuildServiceProxy() : base("CarpaServer/CarpaServer.Service.SystemRebuildService.ajax") { }
		public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("Save", new HashObject(new string[] {"data"}, data), onSuccess);
		}
		public void IsWebHostSepre(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("IsWebHostSepre", new HashObject(), onSuccess);
		}
		public bool IsWebHostSepre() {
			return this.Invoke<bool>("IsWebHostSepre", new HashObject());
		}
		public void backupData(WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("backupData", new HashObject(), onSuccess);
		}
		/// <summary>
		/// Blocking form returns the string result of backupData; like the other parameterless
		/// calls, it sends an empty HashObject.
		/// </summary>
		public string backupData() {
			return this.Invoke<string>("backupData", new HashObject());
		}
		public void beforeRebuildCheck(string stypeid, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("beforeRebuildCheck", new HashObject(new string[] {"stypeid"}, stypeid), onSuccess);
		}
		public int beforeRebuildCheck(string stypeid) {
			return this.Invoke<int>("beforeRebuildCheck", new HashObject(new string[] {"stypeid"}, stypeid));
		}
	}
}
