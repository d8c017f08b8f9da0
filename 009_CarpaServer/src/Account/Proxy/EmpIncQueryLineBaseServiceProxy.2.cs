/*
 * Proxy with one call, GetTypeName, which sends the string nid and delivers a string result to
 * onSuccess.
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

public class EmpIncQueryLineBaseServiceProxy : PageServiceProxy {
	public EmpIncQueryLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.EmpIncQueryLineBaseService.ajax") {}
	
	/// <summary>
	/// No direct-return overload exists, so the name is only available through the callback.
	/// </summary>
	public void GetTypeName(String nid, WebServiceSucceedEventHandler<string> onSuccess) {
		base.Invoke("GetTypeName", new HashObject(new String[]{"nid"}, new Object[]{nid}), onSuccess, null);
	}
}
}
