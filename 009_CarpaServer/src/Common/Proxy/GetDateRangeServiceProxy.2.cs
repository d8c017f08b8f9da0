/*
 * Declares no calls; its constructor binds the base to the GetDateRangeService address under the
 * Common path.
 */
namespace CarpaServer.Common.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class GetDateRangeServiceProxy : PageServiceProxy {
	public GetDateRangeServiceProxy() : base("CarpaServer/CarpaServer.Common.GetDateRangeService.ajax") {}
}
}
