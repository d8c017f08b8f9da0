/*
 * Carries only the service path for the remote BuyRequestProduceBillInputService and adds no
 * methods, so calls go through PageServiceProxy members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Buy.Proxy
{
    public class BuyRequestProduceBillInputServiceProxy : PageServiceProxy
    {
    public BuyRequestProduceBillInputServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyRequestProduceBillInputService.ajax"){}
    }
}
