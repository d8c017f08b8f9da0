/*
 * Supplies the remote SendGoodsStatPtypeLineService path to PageServiceProxy; with no methods of
 * its own, it exposes only inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class SendGoodsStatPtypeLineServiceProxy : PageServiceProxy
    {
    public SendGoodsStatPtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Stat.SendGoodsStatPtypeLineService.ajax"){}
    }
}
