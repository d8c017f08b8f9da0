/*
 * Constructor-only proxy bound to the OrderByService .ajax address; it declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class OrderByServiceProxy : PageServiceProxy {
	public OrderByServiceProxy() : base("CarpaServer/CarpaServer.Account.OrderByService.ajax") {}
}
}
