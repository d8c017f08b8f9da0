/*
 * Fixes the remote AssetsCategorySelectorService path for PageServiceProxy; the class declares no
 * methods, so any call uses inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class AssetsCategorySelectorServiceProxy : PageServiceProxy
    {
    public AssetsCategorySelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AssetsCategorySelectorService.ajax"){}
    }
}
