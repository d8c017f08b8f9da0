/*
 * Constructor-only proxy whose address string points PageServiceProxy at GiveBillGlCxInputService
 * under the GiveBill path.
 */
namespace CarpaServer.GiveBill.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class GiveBillGlCxInputServiceProxy : PageServiceProxy {
	public GiveBillGlCxInputServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.GiveBillGlCxInputService.ajax") {}
}
}
