/*
 * Proxy bound to the Sale OMBackBillQueryService path, with the constructor as its only member.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Sale;
using Carpa.ComponentModel.Opertion;

namespace CarpaServer.Sale.Proxy
{
    public class OMBackBillQueryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OMBackBillQueryServiceProxy() : base("CarpaServer/CarpaServer.Sale.OMBackBillQueryService.ajax") { }


	}
}
