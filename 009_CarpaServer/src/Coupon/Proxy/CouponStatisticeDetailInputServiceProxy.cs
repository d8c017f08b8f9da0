/*
 * Binds a proxy to the remote CouponStatisticeDetailInputService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
    using CarpaServer;

    public class CouponStatisticeDetailInputServiceProxy : PageServiceProxy
    {
        public CouponStatisticeDetailInputServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponStatisticeDetailInputService.ajax")
        {
        }
    }
}
