/*
 * Holds no methods; constructing it just points PageServiceProxy at the DepYfCxDwDetailService
 * .ajax address.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class DepYfCxDwDetailServiceProxy : PageServiceProxy {
	public DepYfCxDwDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYfCxDwDetailService.ajax") {}
}
}
