using Carpa.Collections;
using Carpa.Collections.Specialized;
using Carpa.Data;
using Carpa.DataBase;
using Carpa.DataBase.SQLprovider;
using Carpa.Net;
using Carpa.UI;
using Carpa.Utility;
using CarpaServer.Common;
using CarpaServer.Common.BaseDataAPI;
using CarpaServer.Common.PurchaseAPI;
using CarpaServer.Common.VipAPI;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Coupon tracking page proxy; it adds nothing to the base PageServiceProxy, so all calls use
    /// that endpoint.
    /// </summary>
    public class CouponTrackServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponTrackServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.CouponTrackService.ajax")
        {
        }
    }
}
