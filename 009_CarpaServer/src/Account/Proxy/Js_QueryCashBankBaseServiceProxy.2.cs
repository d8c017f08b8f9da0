/*
 * Holds no calls of its own and only hands PageServiceProxy the Js_QueryCashBankBaseService .ajax
 * address.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class Js_QueryCashBankBaseServiceProxy : PageServiceProxy {
	public Js_QueryCashBankBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_QueryCashBankBaseService.ajax") {}
}
}
