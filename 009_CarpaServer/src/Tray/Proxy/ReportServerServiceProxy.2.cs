/*
 * Client proxy for the Tray ReportServerService endpoint, offering only callback-style calls.
 * Servers sends curdb and passes the string result to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Tray.Proxy {
	public class ReportServerServiceProxy : PageServiceProxy {
		public ReportServerServiceProxy() : base("CarpaServer/CarpaServer.Tray.ReportServerService.ajax") { }
		public void Servers(string curdb, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {Invoke<string>("Servers", new Carpa.Collections.HashObject(new string[] { "curdb" }, new object[] { curdb }), onSuccess);}
		/// <summary>
		/// SetReport packs curdb, rid and sid into one HashObject, with keys paired by position
		/// with the values. The bool result arrives through onSuccess.
		/// </summary>
		public void SetReport(string curdb, int rid, int sid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {Invoke<bool>("SetReport", new Carpa.Collections.HashObject(new string[] { "curdb", "rid", "sid" }, new object[] { curdb, rid, sid }), onSuccess);}
	}
}
