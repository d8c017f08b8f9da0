/*
 * Gives PageServiceProxy the remote BranchInfoSelectorService path; no methods are declared here,
 * so callers rely on inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class BranchInfoSelectorServiceProxy : PageServiceProxy
    {
    public BranchInfoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BranchInfoSelectorService.ajax"){}
    }
}
