/*
 * Proxy for a single remote call, SaveUserData, which sends eleven strings named d through d10 and
 * yields an int. One overload hands the int to onSuccess, and the other returns it directly from
 * the generic Invoke.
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

public class AccountTimeInputServiceProxy : PageServiceProxy {
	public AccountTimeInputServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTimeInputService.ajax") {}
	
	/// <summary>
	/// Keys and values are parallel arrays, so key i names value i. A new parameter must go in the
	/// same slot of both arrays.
	/// </summary>
	public void SaveUserData(String d, String d1, String d2, String d3, String d4, String d5, String d6, String d7, String d8, String d9, String d10, WebServiceSucceedEventHandler<int> onSuccess) {
		base.Invoke("SaveUserData", new HashObject(new String[]{"d", "d1", "d2", "d3", "d4", "d5", "d6", "d7", "d8", "d9", "d10"}, new Object[]{d, d1, d2, d3, d4, d5, d6, d7, d8, d9, d10}), onSuccess, null);
	}
	
	public System.Int32 SaveUserData(String d, String d1, String d2, String d3, String d4, String d5, String d6, String d7, String d8, String d9, String d10) {
		return base.Invoke<System.Int32>("SaveUserData", new HashObject(new String[]{"d", "d1", "d2", "d3", "d4", "d5", "d6", "d7", "d8", "d9", "d10"}, new Object[]{d, d1, d2, d3, d4, d5, d6, d7, d8, d9, d10}));
	}
}
}
