/*
 * Client proxy for one remote service path, offering GetAllStype in two forms: the first passes
 * the string reply to a callback, the second returns it to the caller. Both send the same two
 * keys.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class Js_GainReportBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The base constructor receives the service path; each call below names its remote method
		/// by a string, so that string, not the C# method name, selects what runs.
		/// </summary>
		public Js_GainReportBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_GainReportBaseService.ajax") { }
    
        public void GetAllStype(string stypeid, string operatorid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("GetAllStype", new HashObject(new String[]{"stypeid", "operatorid"}, new Object[]{stypeid, operatorid}), onSuccess, null);
		}
		public string GetAllStype(string stypeid, string operatorid)
		{
			return Invoke<string>("GetAllStype", new HashObject(new String[]{"stypeid", "operatorid"}, new Object[]{stypeid, operatorid}));
		}
    }
}
