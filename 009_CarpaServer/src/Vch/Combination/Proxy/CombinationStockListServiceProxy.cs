/*
 * Supplies the remote CombinationStockListService path to PageServiceProxy; no methods are added,
 * so callers use inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationStockListServiceProxy : PageServiceProxy
    {
    public CombinationStockListServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationStockListService.ajax"){}
    }
}
