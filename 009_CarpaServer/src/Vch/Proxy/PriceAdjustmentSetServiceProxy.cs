/*
 * Client proxy for two remote calls, each offered as a callback overload and a direct-return
 * overload. GetMinDisCount sends no arguments and yields a decimal. GetCustomItemAndUnitInfo sends
 * strPtypeid and yields a non-generic IList.
 */
namespace CarpaServer.Vch.Proxy
{
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class PriceAdjustmentSetServiceProxy : PageServiceProxy {
	public PriceAdjustmentSetServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceAdjustmentSetService.ajax") {}
	
	/// <summary>
	/// The HashObject is empty because nothing is sent. Both overloads repeat the remote name as a
	/// literal, so a rename must change both.
	/// </summary>
	public void GetMinDisCount(WebServiceSucceedEventHandler<decimal> onSuccess) {
		base.Invoke("GetMinDisCount", new HashObject(), onSuccess, null);
	}
	
	public System.Decimal GetMinDisCount() {
		return base.Invoke<System.Decimal>("GetMinDisCount", new HashObject());
	}
	
	public void GetCustomItemAndUnitInfo(String strPtypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
		base.Invoke("GetCustomItemAndUnitInfo", new HashObject(new String[]{"strPtypeid"}, new Object[]{strPtypeid}), onSuccess, null);
	}
	
	public System.Collections.IList GetCustomItemAndUnitInfo(String strPtypeid) {
		return base.Invoke<System.Collections.IList>("GetCustomItemAndUnitInfo", new HashObject(new String[]{"strPtypeid"}, new Object[]{strPtypeid}));
	}
}
}
