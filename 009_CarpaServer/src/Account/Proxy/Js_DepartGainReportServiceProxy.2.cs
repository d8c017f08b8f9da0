/*
 * Proxy for a single remote call, GetAllStype, offered both with a string callback and as a direct
 * string return. Both overloads send stypeid and operatorid under keys that match the parameter
 * names.
 */
namespace CarpaServer.Account.Proxy
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class Js_DepartGainReportServiceProxy : PageServiceProxy {
	public Js_DepartGainReportServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_DepartGainReportService.ajax") {}
	
	public void GetAllStype(String stypeid, String operatorid, WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke("GetAllStype", new HashObject(new String[]{"stypeid", "operatorid"}, new Object[]{stypeid, operatorid}), onSuccess, null);
	}
	
	/// <summary>
	/// Keeps the same remote name, keys and value order as the callback overload above.
	/// </summary>
	public System.String GetAllStype(String stypeid, String operatorid) {
		return base.Invoke<System.String>("GetAllStype", new HashObject(new String[]{"stypeid", "operatorid"}, new Object[]{stypeid, operatorid}));
	}
}
}
