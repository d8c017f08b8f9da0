/*
 * Empty proxy whose only code hands the BillJsInputService .ajax address to PageServiceProxy, so
 * any calls come from that base.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class BillJsInputServiceProxy : PageServiceProxy {
	public BillJsInputServiceProxy() : base("CarpaServer/CarpaServer.Account.BillJsInputService.ajax") {}
}
}
