/*
 * Proxy bound to the SelectSaleBillService path under Common, declaring only the constructor that
 * sets it.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
    public class SelectSaleBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SelectSaleBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectSaleBillService.ajax") { }


	}
}
