/*
 * Proxy with no declared calls; the address it passes to the base matches the class name's
 * upper-case BASE suffix letter for letter.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class Js_DepartmentSaleListReportBASEServiceProxy : PageServiceProxy {
	public Js_DepartmentSaleListReportBASEServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_DepartmentSaleListReportBASEService.ajax") {}
}
}
