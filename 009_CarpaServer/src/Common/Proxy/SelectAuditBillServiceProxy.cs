/*
 * Proxy with one call, SaveUserConfigData, which forwards five strings and reports completion
 * through the non-generic handler, with no typed result.
 */
namespace CarpaServer.Common.Proxy
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class SelectAuditBillServiceProxy : PageServiceProxy {
	public SelectAuditBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectAuditBillService.ajax") {}
	
	/// <summary>
	/// begindate and nflag travel as strings, so the caller does any date or number formatting
	/// before the call.
	/// </summary>
	public void SaveUserConfigData(String url, String loadbilltype, String begindate, String loadbillstate, String nflag, WebServiceSucceedEventHandler onSuccess) {
		base.Invoke("SaveUserConfigData", new HashObject(new String[]{"url", "loadbilltype", "begindate", "loadbillstate", "nflag"}, new Object[]{url, loadbilltype, begindate, loadbillstate, nflag}), onSuccess, null);
	}
}
}
