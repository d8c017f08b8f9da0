/*
 * Points PageServiceProxy at the remote CouponManageService path and declares nothing else, so
 * calls use inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class CouponManageServiceProxy : PageServiceProxy
    {
    public CouponManageServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponManageService.ajax"){}
    }
}
