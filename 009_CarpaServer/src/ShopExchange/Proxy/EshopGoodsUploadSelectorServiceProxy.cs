/*
 * Binds PageServiceProxy to the remote EshopGoodsUploadSelectorService path and declares no
 * methods, so callers use inherited members only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopGoodsUploadSelectorServiceProxy : PageServiceProxy
    {
    public EshopGoodsUploadSelectorServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopGoodsUploadSelectorService.ajax"){}
    }
}
