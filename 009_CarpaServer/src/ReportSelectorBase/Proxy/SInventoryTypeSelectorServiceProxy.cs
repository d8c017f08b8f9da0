/*
 * Fixes the remote SInventoryTypeSelectorService path for PageServiceProxy and declares no
 * methods, so calls go through inherited members only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class SInventoryTypeSelectorServiceProxy : PageServiceProxy
    {
    public SInventoryTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.SInventoryTypeSelectorService.ajax"){}
    }
}
