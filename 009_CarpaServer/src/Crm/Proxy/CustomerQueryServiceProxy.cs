/*
 * No calls are declared here; the constructor only passes the CustomerQueryService .ajax address,
 * under the Crm path, to the base.
 */
namespace CarpaServer.Crm.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class CustomerQueryServiceProxy : PageServiceProxy {
	public CustomerQueryServiceProxy() : base("CarpaServer/CarpaServer.Crm.CustomerQueryService.ajax") {}
}
}
