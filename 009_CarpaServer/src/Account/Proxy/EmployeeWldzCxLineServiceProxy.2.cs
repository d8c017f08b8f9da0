/*
 * Bare proxy whose constructor supplies the EmployeeWldzCxLineService .ajax address and which
 * declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class EmployeeWldzCxLineServiceProxy : PageServiceProxy {
	public EmployeeWldzCxLineServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeWldzCxLineService.ajax") {}
}
}
