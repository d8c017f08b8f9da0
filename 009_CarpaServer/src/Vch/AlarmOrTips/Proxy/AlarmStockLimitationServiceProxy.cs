/*
 * Declares no calls; its address sits two levels deep, under Vch.AlarmOrTips, matching this
 * class's namespace without Proxy.
 */
namespace CarpaServer.Vch.AlarmOrTips.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class AlarmStockLimitationServiceProxy : PageServiceProxy {
	public AlarmStockLimitationServiceProxy() : base("CarpaServer/CarpaServer.Vch.AlarmOrTips.AlarmStockLimitationService.ajax") {}
}
}
