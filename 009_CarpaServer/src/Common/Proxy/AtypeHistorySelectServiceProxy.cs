/*
 * Proxy with one callback-only call, GetRadioDataSource, which sends stypeid and delivers a
 * non-generic IList to onSuccess.
 */
namespace CarpaServer.Common.Proxy
{
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class AtypeHistorySelectServiceProxy : PageServiceProxy {
	public AtypeHistorySelectServiceProxy() : base("CarpaServer/CarpaServer.Common.AtypeHistorySelectService.ajax") {}
	
	/// <summary>
	/// There is no return-value overload, so callers can only get this list through the callback.
	/// </summary>
	public void GetRadioDataSource(String stypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
		base.Invoke("GetRadioDataSource", new HashObject(new String[]{"stypeid"}, new Object[]{stypeid}), onSuccess, null);
	}
}
}
