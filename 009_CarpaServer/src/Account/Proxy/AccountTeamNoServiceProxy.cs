/*
 * Proxy with no calls of its own; it only gives PageServiceProxy an .ajax address that matches its
 * own name without Proxy.
 */
namespace CarpaServer.Account.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class AccountTeamNoServiceProxy : PageServiceProxy {
	public AccountTeamNoServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTeamNoService.ajax") {}
}
}
