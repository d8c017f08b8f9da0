/*
 * Points PageServiceProxy at the remote BankAccountSelectorService path and adds nothing else,
 * leaving calls to the inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class BankAccountSelectorServiceProxy : PageServiceProxy
    {
    public BankAccountSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BankAccountSelectorService.ajax"){}
    }
}
