/*
 * Reuses MoneyBillServiceProxy, passing it the MoneyChangeBillService ajax path and adding no
 * members.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class MoneyChangeBillServiceProxy : MoneyBillServiceProxy
    {
		public MoneyChangeBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.MoneyChangeBillService.ajax") { }
		
    }
}
