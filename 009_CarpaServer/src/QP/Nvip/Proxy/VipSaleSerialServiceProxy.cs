/*
 * Client-side stub bound to the VipSaleSerialService ajax address; it declares no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipSaleSerialServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipSaleSerialServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipSaleSerialService.ajax")
        {
        }
    }
}
