/*
 * Adds nothing beyond its constructor, which passes PageServiceProxy the .ajax address for
 * EmpIncQueryDetailBaseService under the Account path.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class EmpIncQueryDetailBaseServiceProxy : PageServiceProxy {
	public EmpIncQueryDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.EmpIncQueryDetailBaseService.ajax") {}
}
}
