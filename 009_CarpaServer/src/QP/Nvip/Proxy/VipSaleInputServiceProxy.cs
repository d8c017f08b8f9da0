/*
 * Client-side stub bound to the VipSaleInputService ajax address; it declares no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipSaleInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipSaleInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipSaleInputService.ajax")
        {
        }
    }
}
