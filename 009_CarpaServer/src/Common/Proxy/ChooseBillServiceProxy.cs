/*
 * Supplies the remote ChooseBillService path to PageServiceProxy and declares no methods, so only
 * inherited members are available.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class ChooseBillServiceProxy : PageServiceProxy
    {
    public ChooseBillServiceProxy() : base("CarpaServer/CarpaServer.Common.ChooseBillService.ajax"){}
    }
}
