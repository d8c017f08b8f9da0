/*
 * Binds PageServiceProxy to the remote CombinationSaleOrderBillInputService path and declares no
 * methods, leaving only inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationSaleOrderBillInputServiceProxy : PageServiceProxy
    {
    public CombinationSaleOrderBillInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderBillInputService.ajax"){}
    }
}
