/*
 * Binds a client proxy to the CouponTrackService ajax path and declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Vch.Proxy
{
    public class CouponTrackServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponTrackServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.CouponTrackService.ajax")
        {
        }
    }
}
