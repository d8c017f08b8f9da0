/*
 * Binds a client proxy to the CombinationSaleOrderCollectInputService ajax path and adds no
 * methods, leaving every request to the base class.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationSaleOrderCollectInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CombinationSaleOrderCollectInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderCollectInputService.ajax")
        {
        }
    }
}
