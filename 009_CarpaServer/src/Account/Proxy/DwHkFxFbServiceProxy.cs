/*
 * Declares only a constructor, which gives the base class the DwHkFxFbService .ajax address and
 * adds no calls.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class DwHkFxFbServiceProxy : PageServiceProxy {
	public DwHkFxFbServiceProxy() : base("CarpaServer/CarpaServer.Account.DwHkFxFbService.ajax") {}
}
}
