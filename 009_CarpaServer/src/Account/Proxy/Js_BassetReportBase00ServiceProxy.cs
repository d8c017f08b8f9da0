/*
 * Has only a constructor, which fixes the base proxy's address to the Js_BassetReportBase00Service
 * .ajax path, and declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class Js_BassetReportBase00ServiceProxy : PageServiceProxy {
	public Js_BassetReportBase00ServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_BassetReportBase00Service.ajax") {}
}
}
