/*
 * Client proxy for the MonthEndService endpoint. All four calls are asynchronous, and each
 * delivers its result to the callback as an IHashObject. It fetches month processing state for an
 * stypeid, runs or deletes a month end from a parameter object, and fetches general info.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
	public class MonthEndServiceProxy : PageServiceProxy {
		public MonthEndServiceProxy() : base("CarpaServer/CarpaServer.Service.MonthEndService.ajax") { }
		public void GetMonthProc(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetMonthProc", new HashObject(new string[] {"stypeid"}, stypeid), onSuccess);
		}
		public void DoMonthEnd(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("DoMonthEnd", new HashObject(new string[] {"obj"}, obj), onSuccess);
		}
		public void DeleteMonthEnd(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("DeleteMonthEnd", new HashObject(new string[] {"obj"}, obj), onSuccess);
		}
		/// <summary>
		/// Takes no arguments, so an empty HashObject is sent.
		/// </summary>
		public void GetInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetInfo", new HashObject(), onSuccess);
		}
	}
}
