/*
 * Client proxy for the StopWatchLogService endpoint. Its SaveData call sends obj, billTypeID,
 * billCode and time under matching keys, and neither form yields a result value.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.NewVch.Utils.Proxy {
	public class StopWatchLogServiceProxy : PageServiceProxy {
		public StopWatchLogServiceProxy() : base("CarpaServer/CarpaServer.Vch.NewVch.Utils.StopWatchLogService.ajax") { }
		public void SaveData(object obj, int billTypeID, string billCode, System.DateTime time, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {Invoke("SaveData", new Carpa.Collections.HashObject(new string[] { "obj", "billTypeID", "billCode", "time" }, new object[] { obj, billTypeID, billCode, time }), onSuccess);}
		/// <summary>
		/// This overload has neither a callback nor a return value, so the caller gets nothing back
		/// from the call.
		/// </summary>
		public void SaveData(object obj, int billTypeID, string billCode, System.DateTime time) {Invoke("SaveData", new Carpa.Collections.HashObject(new string[] { "obj", "billTypeID", "billCode", "time" }, new object[] { obj, billTypeID, billCode, time }));}
	}
}
