/*
 * Gives PageServiceProxy the remote BusinessTypeSelectorService path and declares no methods, so
 * only inherited members can be called.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class BusinessTypeSelectorServiceProxy : PageServiceProxy
    {
    public BusinessTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.BusinessTypeSelectorService.ajax"){}
    }
}
