/*
 * Binds a client proxy to the CombinationQueryTypeSaleOrderBillInputService ajax path and adds no
 * methods, leaving every request to the base class.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationQueryTypeSaleOrderBillInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CombinationQueryTypeSaleOrderBillInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeSaleOrderBillInputService.ajax")
        {
        }
    }
}
