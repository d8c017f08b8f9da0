/*
 * Binds PageServiceProxy to the remote PtypeCombinSelectorService path; the class adds no calls
 * and relies entirely on inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class PtypeCombinSelectorServiceProxy : PageServiceProxy
    {
    public PtypeCombinSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.PtypeCombinSelectorService.ajax"){}
    }
}
