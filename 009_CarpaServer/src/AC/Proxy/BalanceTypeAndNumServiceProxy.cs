/*
 * Points a page service proxy at the BalanceTypeAndNumService ajax path and adds no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class BalanceTypeAndNumServiceProxy : Carpa.Net.PageServiceProxy
    {
		public BalanceTypeAndNumServiceProxy() : base("CarpaServer/CarpaServer.AC.BalanceTypeAndNumService.ajax") { }
		
    }
}
