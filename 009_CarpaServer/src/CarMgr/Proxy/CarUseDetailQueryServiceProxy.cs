/*
 * Binds PageServiceProxy to the remote CarUseDetailQueryService path and declares no calls of its
 * own beyond the inherited ones.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    public class CarUseDetailQueryServiceProxy : PageServiceProxy
    {
    public CarUseDetailQueryServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarUseDetailQueryService.ajax"){}
    }
}
